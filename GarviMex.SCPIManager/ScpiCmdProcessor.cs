/*
 * Parses and runs SCPI text handed over by ScpiCore. Process sends the buffer down the block-data
 * path when any '#' byte appears in it, otherwise splits it on ';' into units. Each unit first
 * goes through OldUnitSoftCMDConvert, which moves legacy factory commands under :FACT:AWGCalib:,
 * then CmdMsgUnitParser walks the SCPITreeOperate tree from the root to find its section. The
 * section's query or setting delegate runs with a SCPICommandProcessFuncParam, and query replies
 * are formatted by GetSendBackData and queued with ScpiCore.Write. The static WFILE flag links a
 * WFILE command to the following Process call.
 */
using GarviMex.ScpiAdapter;
using GarviMex.SCPIManager.WebSocket;
using GarviMex.USBBridge;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace GarviMex.SCPIManager
{
    internal class ScpiCmdProcessor
    {
        static List<string> _SpecialFactoryCMDStart = new List<string>()
        {
            "idn","RP", "WP", "SYNC","WFILE"
        };

        /// <summary>
        /// Set when a WFILE command is rewritten; the next Process call reads and clears it.
        /// </summary>
        static bool bUnitAWG_CaliWriteFile = false;
        /// <summary>
        /// A '?' anywhere makes the unit a query split at its first '?'; otherwise it is a setting
        /// split at its first space. Returns null when any header keyword is missing from the tree,
        /// and parentNode is left at the deepest matched keyword, so callers reset it to the root
        /// for every unit.
        /// </summary>
        private static SCPIAnalyResult CmdMsgUnitParser(string cmdMsgUnit, ref SCPITreeNode<SCPISection> parentNode)
        {
            SCPIAnalyResult result = null;
            string cmdMsg;

            List<byte[]> Params = null;
            ScpiCmdType cmdType;
            char separator;
            if (cmdMsgUnit.IndexOf('?') >= 0)
            {
                separator = '?';
                cmdType = ScpiCmdType.OnlyQuery;
            }
            else
            {
                separator = ' ';
                cmdType = ScpiCmdType.OnlySetting;
            }

            string[] cmd;
            var separatorIndex = cmdMsgUnit.IndexOf(separator);
            if (separatorIndex == -1)
            {
                cmd = cmdMsgUnit.Split(separator);
            }
            else
            {
                cmd = new string[2];
                cmd[0] = cmdMsgUnit.Substring(0, separatorIndex);
                cmd[1] = cmdMsgUnit.Substring(separatorIndex + 1);
            }
            cmdMsg = cmd[0].Trim();

            if (cmd.Length > 1)
            {
                var paramText = cmd[1].Trim();
                if (paramText != "")
                {
                    // Splits on commas followed by an even number of double quotes, that is,
                    // commas outside quotes; quotes are then stripped. For 1000,"a,b" the
                    // parameters are 1000 and a,b.
                    var spliter = ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)";
                    var cmdParams = Regex.Split(paramText, spliter);
                    Params = new List<byte[]>();

                    for (int i = 0; i < cmdParams.Length; i++)
                    {
                        var content = cmdParams[i].Replace("\"", "");
                        // Parameters are encoded with Encoding.Default, while headers and replies
                        // elsewhere in this file use UTF-8.
                        Params.Add(Encoding.Default.GetBytes(content));
                    }
                }
            }

            string[] cmdNodes;
            // The leading-colon check uses the trimmed header, so a unit starting with a space
            // and then a colon has that colon removed before the lookup.
            if (cmdMsg.IndexOf(':') == 0)
            {
                cmdNodes = cmdMsg.Substring(1).Split(':');
            }
            else
            {
                cmdNodes = cmdMsg.Split(':');
            }
            var channelIndexs = new List<int>();
            for (int i = 0; i < cmdNodes.Length; i++)
            {
                int channelIndex;
                var node = SCPITreeOperate.IsInTree(parentNode, cmdNodes[i], out channelIndex);
                if (node != null)
                {
                    // Only keywords that report a channel number of 0 or more add to the list, in
                    // header order.
                    if(channelIndex >= 0)
                        channelIndexs.Add(channelIndex);

                    if (i == cmdNodes.Length - 1)
                    {
                        
                        result =new SCPIAnalyResult(node, Params, channelIndexs, cmdType);
                        // CmdPath keeps the whole unit, parameters included.
                        result.CmdPath = cmdMsgUnit;
                        break;
                    }
                    else
                    {
                        parentNode = node;
                    }
                }
                else
                {
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Non-block replies that parse as a double are rewritten in short or long scientific form
        /// unless UsingScientificNotation is false; other text, and null or empty data, pass
        /// through. Block replies get a '#9' header with the length in nine digits, so 10 bytes
        /// become "#9000000010" followed by the data.
        /// </summary>
        static byte[] GetSendBackData(SCPISendMessage sendMessage)
        {
            if (!sendMessage.IsDataBlock)
            {
                if(sendMessage.SendData!=null&&sendMessage.SendData.Length>0)
                {
                    var dataStr = Encoding.UTF8.GetString(sendMessage.SendData);

                    double value;
                    if (double.TryParse(dataStr, out value))
                    {
                        dataStr = sendMessage.UsingScientificNotation ? (
                            sendMessage.UseShortScientificNotation ? ScientificNotation.ToShortScientNum(value)
                            : ScientificNotation.ToLongScientNum(value)) : dataStr;
                        sendMessage.SendData = Encoding.UTF8.GetBytes(dataStr);
                    }
                }
                return sendMessage.SendData;
            }
            else
            {
                var tag = Encoding.UTF8.GetBytes("#9" + sendMessage.SendData.Length.ToString().PadLeft(9, '0'));
                var data = new byte[sendMessage.SendData.Length + tag.Length];
                tag.CopyTo(data, 0);
                sendMessage.SendData.CopyTo(data, tag.Length);
                return data;
            }
        }

        //有效数据块 "#14095" 没有0，开始的时候必须要删掉前面多余的字符

        public static bool Process(byte[] content, int length)
        {
            // Second half of a WFILE exchange: a payload containing "[CH:" gets a "WFILE #dnnn"
            // header, where nnn is its length padded to at least three digits and d is the digit
            // count, so it is handled as block data below.
            if (bUnitAWG_CaliWriteFile)
            {
                var text = Encoding.UTF8.GetString(content);
                if (text.Contains("[CH:"))
                {
                    var digits = length.ToString("d3");
                    var head = Encoding.UTF8.GetBytes($"WFILE #{digits.Length}{digits}");
                    var fileData = new byte[length + head.Length];
                    Array.Copy(head, fileData, head.Length);
                    Array.Copy(content, 0, fileData, head.Length, content.Length);
                    content = fileData;
                    length = content.Length;
                }
                // Cleared after one call whether or not the buffer held "[CH:", so only the buffer
                // right after WFILE is wrapped.
                bUnitAWG_CaliWriteFile = false;
            }

            //示例返回10,AAAAAAAAAA(10个A)，10次A
            //#210AAAAAAAAAA
            //#占位 1位长度长度表示长度 2位长度 结果内容

            bool isNonDataBlock = true;
            // Scans the whole array, not just the first length bytes, so a '#' anywhere, even
            // inside a quoted parameter, selects the block path.
            foreach (var item in content)
            {
                if (item == '#')
                {
                    isNonDataBlock = false;
                    break;
                }
            }

            if (isNonDataBlock)
                return ProcessNonblockData(content, length);

            return ProcessBlockData(content, length);
        }


        /// <summary>
        /// Bytes before the first '#' are the header, the digit after '#' says how many length
        /// digits follow, and the payload is everything after those digits up to length; the length
        /// digits only have to parse as an integer. For "WP #14ABCD" with length 10 the header is
        /// "WP ", one digit "4" is read and the payload is "ABCD". A tag digit below 1, such as
        /// "#0", returns false.
        /// </summary>
        static bool ProcessBlockData(byte[] content, int length)
        {
            var cmdDataIndex = 0;
            while (cmdDataIndex < length - 1)
            {
                if (content[cmdDataIndex] == '#') break;
                cmdDataIndex++;
            }
            byte[] cmdMsg = new byte[cmdDataIndex];
            Array.Copy(content, 0, cmdMsg, 0, cmdDataIndex);

            var tagLen = content[cmdDataIndex + 1] - '0';
            if (tagLen < 1) return false;

            //解析数据
            var dataStartIndex = 2 + tagLen;

            var remainingLen = length - cmdDataIndex + 1;
            byte[] tail = new byte[remainingLen];
            Array.Copy(content, cmdDataIndex, tail, 0, remainingLen - 1);

            var str = Encoding.UTF8.GetString(tail);
            var match = str.Substring(2, tagLen);
            int datalength;
            if (!int.TryParse(match, out datalength)) return false;
            if (cmdDataIndex + dataStartIndex > length)
                return false;

            if (dataStartIndex == 2)
                datalength = length - cmdDataIndex - dataStartIndex - 1;
            else
            {
                datalength = remainingLen - dataStartIndex - 1;
                if ((cmdDataIndex + dataStartIndex + datalength) > length)
                    return false;
            }

            var listParams = new List<byte[]>(1);
            byte[] data = new byte[datalength];
            Array.Copy(content, cmdDataIndex + dataStartIndex, data, 0, datalength);
            listParams.Add(data);

            var searchNode = SCPITreeOperate.SCPICmdTree;

            var cmdMsgUnit = Encoding.UTF8.GetString(cmdMsg);
            OldUnitSoftCMDConvert(ref cmdMsgUnit);
            var unitParams = CmdMsgUnitParser(cmdMsgUnit, ref searchNode);
            if (unitParams == null) return false;
            // Only the header was parsed, so its Params are replaced by the single block payload.
            unitParams.Params = listParams;

            var tag = new SCPICommandProcessFuncParam(unitParams.Params, unitParams.ChannelIndexs, unitParams.CmdType, unitParams.Element.Data.Tag);
            tag.CmdPath = unitParams.CmdPath;
            byte[] backTempUnitContent = null;

            // Same dispatch as the non-block path, for one unit: a query runs the query delegate
            // unless the section is OnlySetting; anything else is refused while the keyboard is
            // locked and runs the setting delegate only if the section is not OnlyQuery. A missing
            // delegate gives null, which is not false, so the unit still counts as handled.
            if (unitParams.CmdType == ScpiCmdType.OnlyQuery && unitParams.Element.Data.CmdType != ScpiCmdType.OnlySetting)
            {
                var msg = new SCPISendMessage();
                if (unitParams.Element.Data.QueryFunction?.Invoke(tag, ref msg) == false) return false;
                backTempUnitContent = GetSendBackData(msg);
            }
            else
            {
                if (SCPIManager.GetKeyBoardLocked != null && SCPIManager.GetKeyBoardLocked()) return false;

                if (unitParams.CmdType == ScpiCmdType.OnlySetting && unitParams.Element.Data.CmdType != ScpiCmdType.OnlyQuery)
                {
                    if (unitParams.Element.Data.SettingFunction?.Invoke(tag) == false) return false;
                }
                else
                {
                    return false;
                }
            }

            if(backTempUnitContent != null)
            {
                ScpiCore.Write(backTempUnitContent, backTempUnitContent.Length);
            }

            return true;
        }
        //修正旧单元软件指令 "WP #80000000" 
        static bool OldUnitSoftCMDConvert(ref string cmd)
        {
            // Leaves the text unchanged and returns false when it is empty or already starts with
            // ':' or '*'; otherwise it returns true whether or not a prefix matched.
            if (cmd.Length == 0 || cmd[0] == ':' || cmd[0] == '*') return false;

            foreach (var cm in _SpecialFactoryCMDStart)
            {
                // The first matching prefix wins and the text is moved under :FACT:AWGCalib:, so
                // "RP 5" becomes ":FACT:AWGCalib:RP 5"; only the exact "idn?" is replaced by the
                // upper-case IDN query.
                if (cmd.StartsWith(cm))
                {
                    if (cmd == "idn?")
                    {
                        cmd = ":FACT:AWGCalib:IDN?";
                        break;
                    }
                    if (cmd.StartsWith("WFILE")) bUnitAWG_CaliWriteFile = true;
                    cmd = ":FACT:AWGCalib:" + cmd;
                    Debug.WriteLine("cmd:" + cmd);
                    break;
                }
            }
            return true;
        }

        static bool ProcessNonblockData(byte[] content, int length)
        {
            // Line breaks become spaces and every "FACTORY" is shortened to "FACT", parameters
            // included, before the split on ';'.
            var cmds = Encoding.UTF8.GetString(content).Replace('\n', ' ').Replace('\r', ' ').Trim();
            cmds = cmds.Replace("FACTORY", "FACT");

            var websocketCmds = cmds.Split(';');
            var cmdsCount = websocketCmds.Length;

            var cmdParams = new List<SCPIAnalyResult>();
            SCPITreeNode<SCPISection> _SearchNode;

            for (int i = 0; i < cmdsCount; i++)
            {
                var cmdMsgUnit = websocketCmds[i];
                // A unit after ';' keeps its leading space, so it does not match the legacy
                // prefixes.
                OldUnitSoftCMDConvert(ref cmdMsgUnit);
                _SearchNode = SCPITreeOperate.SCPICmdTree;
                var unitParam = CmdMsgUnitParser(cmdMsgUnit, ref _SearchNode);
                if (unitParam != null)
                    cmdParams.Add(unitParam);
            }

            // Every unit is parsed before any runs; one unknown header rejects the whole buffer
            // and nothing executes.
            if (cmdParams.Count != cmdsCount) return false;


            var backTempContents = new List<byte>();
            // Units run in order and the first refused one returns false at once: earlier setting
            // delegates have already run and the collected replies are not written.
            for (int i = 0; i < cmdsCount; i++)
            {
                byte[] backTempUnitContent = null;
                var unitParams = cmdParams[i];

                var tag = new SCPICommandProcessFuncParam(unitParams.Params, unitParams.ChannelIndexs, unitParams.CmdType, unitParams.Element.Data.Tag);
                tag.CmdPath = unitParams.CmdPath;

                if (unitParams.CmdType == ScpiCmdType.OnlyQuery && unitParams.Element.Data.CmdType != ScpiCmdType.OnlySetting)
                {
                    var msg = new SCPISendMessage();
                    if (unitParams.Element.Data.QueryFunction?.Invoke(tag, ref msg) == false) return false;
                    backTempUnitContent = GetSendBackData(msg);

                }
                else
                {
                    if (SCPIManager.GetKeyBoardLocked != null && SCPIManager.GetKeyBoardLocked()) return false;

                    if (unitParams.CmdType == ScpiCmdType.OnlySetting && unitParams.Element.Data.CmdType != ScpiCmdType.OnlyQuery)
                    {
                        if (unitParams.Element.Data.SettingFunction?.Invoke(tag) == false) return false;
                    }
                    else
                    {
                        return false;
                    }
                }

                if (backTempUnitContent != null)
                {
                    // Replies are joined with ';' (0x3B) and written once, so queries answering 1
                    // and 2 produce "1;2".
                    if (backTempContents.Count >0) backTempContents.Add(0x3B);
                    backTempContents.AddRange(new List<byte>(backTempUnitContent));
                }
            }
            if(backTempContents.Count > 0) ScpiCore.Write(backTempContents.ToArray(), backTempContents.Count);



            return true;
        }

    }
}
