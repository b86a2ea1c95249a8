/*
 * Static bridge between the transports and the command processor. ResponseWrite copies an incoming
 * native buffer and passes it to ScpiCmdProcessor.Process, first translating it through the
 * adapter's command table when an adapter is set. Handlers' replies arrive through Write into
 * writeBackContentQueue, and ResponseRead hands them out in chunks no larger than the package
 * size, waiting up to 500 ms for one to appear. All state is static, so every transport and
 * SCPIManager instance shares one pending reply.
 */
using GarviMex.ScpiAdapter;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GarviMex.SCPIManager
{
    internal class ScpiCore
    {
        public static bool SetAllCmdElement(SortedDictionary<string, ScpiCmdElement> allElements)
        {
            return SCPITreeOperate.InitSCPICmdTree(allElements);
        }
        /// <summary>
        /// Write clears it before enqueuing, so it holds at most the latest reply.
        /// </summary>
        static Queue<List<byte>> writeBackContentQueue = new Queue<List<byte>>();
        /// <summary>
        /// The reply being read out; ResponseRead removes sent bytes from its front and
        /// ResponseWrite clears it, dropping any unread rest when a new command arrives.
        /// </summary>
        static List<byte> currWriteContent = new List<byte>();
        public static ScpiAdapter.ScpiAdapter Adapter=null;

        /// <summary>
        /// Returns false only for a zero length. Otherwise it returns true even when processing
        /// threw, in which case the command text and error go to SysLogger as Info; Process's own
        /// result is ignored.
        /// </summary>
        public static bool ResponseWrite(IntPtr pContent, int length)
        {
            if (length == 0)
                return false;

            byte[] cmdData = new byte[length];
            try
            {
                currWriteContent.Clear();

                Marshal.Copy(pContent, cmdData, 0, length);
                if (Adapter == null)
                {
                    ScpiCmdProcessor.Process(cmdData, length);
                }
                else
                {
                    var cmdMsg = Encoding.UTF8.GetString(cmdData).Replace('\n', ' ').Replace('\r', ' ').Trim();

                    // Each translated command is processed on its own, and each reply written
                    // replaces the one queued before it.
                    var cmdMsgList = AdapterCmd(cmdMsg);
                    cmdMsgList.ForEach(cmdmsg => {
                        ScpiCmdProcessor.Process(cmdmsg, cmdmsg.Length);
                    });


                }
            }
            catch (Exception err)
            {
                var msg = Encoding.UTF8.GetString(cmdData);
                SCPIManager.Default.SysLogger?.Invoke(msg + ":" +err.Message,"Info");
            }

            return true;
        }

        /// <summary>
        /// The separator is '?' if the text has one, else a space; digits are stripped from the
        /// header and the first table entry whose Cmd contains the rest is used, and with no match
        /// the text goes on unchanged. With no parameter the result is the rebuilt header plus the
        /// separator. A single parameter passes through when the entry has no Params, otherwise it
        /// is matched case-insensitively against Params and replaced by the GarviMexParams entry at
        /// that index, index 0 standing in for no match or an index out of range.
        /// </summary>
        public static List<byte[]> AdapterCmd(string cmd)
        {
            List<byte[]> muticontent = new List<byte[]>();
            var isQuery = (cmd.IndexOf('?') >= 0);
            string s = isQuery ? "?" : " ";
            var cmdlist = cmd.Split(s, StringSplitOptions.None);
            var CmdToFind = Regex.Replace(cmdlist[0], @"\d", "");

            var foundMap = Adapter.CmdTable.FirstOrDefault(map => map.Cmd.Contains(CmdToFind.Trim()));
            if(foundMap==null)
            {
                muticontent.Add(Encoding.UTF8.GetBytes(cmd));
                return muticontent;
            }
            var cmdHead = GetCmdHead(cmdlist[0], foundMap);
            string garviMexCmd = string.Empty;
            string garviMexParam = string.Empty;
            if(cmdlist.Length<2||cmdlist[1]==string.Empty)
            {
                garviMexCmd = cmdHead + s + garviMexParam;
                muticontent.Add(Encoding.UTF8.GetBytes(garviMexCmd));
                return muticontent;
            }
            if (foundMap.IsMultiParams == false)
            {
                if(foundMap.Params == null)
                {
                    garviMexParam = cmdlist[1];
                }
                else
                {
                    var Idx = foundMap.Params.ToList().FindIndex(p => p.ToUpper() == cmdlist[1].ToUpper());
                    Idx = Idx == -1 ? 0 : Idx;
                    Idx = Idx >= foundMap.GarviMexParams.Count ? 0 : Idx;
                    garviMexParam = foundMap.GarviMexParams[Idx];
                }
             
                garviMexCmd = cmdHead + s + garviMexParam;
                
                muticontent.Add(Encoding.UTF8.GetBytes(garviMexCmd));
            }
            else
            {
                var garviMexCmds = ProcessMutiParams(foundMap, cmdlist, isQuery);
                muticontent.AddRange(garviMexCmds);
            }
            return muticontent;
        }
        /// <summary>
        /// Numbers from the input header are appended in order to the second and later segments of
        /// ScopxCmd, which line up with its keywords when it starts with ':'. With ":MEAS:SOUR" and
        /// an input holding 3 then 1 the head is ":MEAS3:SOUR1"; extra numbers are dropped and
        /// missing ones leave segments bare.
        /// </summary>
        private static string GetCmdHead(string inputeCmd,CmdMapTable cmdMap)
        {
            var numbers= Regex.Matches(inputeCmd, @"\d+");
            var cmd=cmdMap.ScopxCmd.Split(':');
            for (int idx = 0; (idx < numbers.Count)&&(idx + 1 < cmd.Length); idx++)
            {
                cmd[idx + 1] += numbers[idx].Value;
            }
            return string.Join(":", cmd);
        }
        /// <summary>
        /// Comma-separated parameters are mode, source and destination, with sources defaulting to
        /// C1 and C2 and CHANnel or CHAN shortened to C. The source digit, clamped to 1..4, gets 4
        /// added unless the mode equals Params[0] exactly, so a second mode with CHAN3 uses ITEM7.
        /// A source without any digit makes int.Parse throw, which ResponseWrite catches.
        /// </summary>
        private static List<byte[]> ProcessMutiParams(CmdMapTable cmdMap, string[] inputParams,bool isQuery)
        {
            List<byte[]> muticontent = new List<byte[]>();
            var inputMutiParam = inputParams[1].Split(',');
            string srcChannel = "C1";
            if (inputMutiParam.Length >= 2)
                srcChannel = inputMutiParam[1].Replace("CHANnel","C").Replace("CHAN","C");
            int target_index = int.Parse(new string(srcChannel.Where(char.IsDigit).ToArray()));
            target_index = Math.Clamp(target_index, 1, 4);
            target_index = (inputMutiParam[0] == cmdMap.Params[0]) ? target_index : target_index + 4;
            string setWorkModeCmd = cmdMap.GarvimexMutiCmd[1].Replace("ITEM", $"ITEM{target_index}");
            string setSourceChannelCmd = cmdMap.GarvimexMutiCmd[2].Replace("ITEM", $"ITEM{target_index}");
            var modeIndex = cmdMap.Params.ToList().IndexOf(inputMutiParam[0]);
            modeIndex = modeIndex == -1 ? 0 : modeIndex;
            modeIndex = modeIndex >= cmdMap.GarviMexParams.Count ? 0 : modeIndex;
            var workMode = cmdMap.GarviMexParams[modeIndex];
            string dstChannel = "C2";
            if (inputMutiParam.Length >= 3)
                dstChannel = inputMutiParam[2].Replace("CHANnel", "C").Replace("CHAN", "C");
            var setTargetChannelCmd = cmdMap.GarvimexMutiCmd[3].Replace("ITEM", $"ITEM{target_index}"); ;
            string bringMaskDonwCmd = string.Empty;
            // GarvimexMutiCmd[0] is the setting template, sent first with 1; a query instead ends
            // with the last template followed by ?.
            if (isQuery==false)
            {
                bringMaskDonwCmd = cmdMap.GarvimexMutiCmd[0].Replace("ITEM", $"ITEM{target_index}");
            }
            else
            {
                bringMaskDonwCmd = cmdMap.GarvimexMutiCmd[cmdMap.GarvimexMutiCmd.Count-1].Replace("ITEM", $"ITEM{target_index}");
            }
            List<string> cmds = new List<string>();
            if(isQuery == false)
            {
                cmds.Add($"{bringMaskDonwCmd} 1");
            }
            cmds.Add($"{setWorkModeCmd} {workMode}");
            cmds.Add($"{setSourceChannelCmd} {srcChannel}");
            cmds.Add($"{setTargetChannelCmd} {dstChannel}");
            if(isQuery == true)
            {
                cmds.Add($"{bringMaskDonwCmd} ?");
            }
            cmds.ForEach(cmd => {
                muticontent.Add(Encoding.UTF8.GetBytes(cmd)); });
                return muticontent;
        }

        /// <summary>
        /// Returns 0 bytes when no reply arrives within 500 ms. Otherwise sends at most
        /// hardwarePerPackageMaxBytes and keeps the rest, so a 10000-byte reply with 4096 goes out
        /// as 4096, 4096 and 1808, with isLastPackage false until the third. A failed copy is
        /// logged, but the bytes are already removed and the count is still returned.
        /// </summary>
        public static int ResponseRead(IntPtr resultContent, ref bool isLastPackage, int hardwarePerPackageMaxBytes = 4096)
        {
            
            int  writeCount = 0;

            isLastPackage = true;
            if (currWriteContent.Count == 0)
            {
                if (writeBackContentQueue.Count > 0)
                {
                    currWriteContent = writeBackContentQueue.Dequeue();
                }
                else
                {
                    var readBufferMaxMilliSeconds = 500;
                    var readStartedTime = DateTime.Now;
                    while ((DateTime.Now - readStartedTime).TotalMilliseconds < readBufferMaxMilliSeconds)
                    {
                        if (writeBackContentQueue.Count == 0)
                        {
                            Thread.Sleep(1);
                            continue;
                        }
                        currWriteContent = writeBackContentQueue.Dequeue();
                        break;
                    }
                }

            }
            
            if (currWriteContent.Count > 0)
            {
                var datas = currWriteContent.ToArray();
              
                if (currWriteContent.Count > hardwarePerPackageMaxBytes)
                {
                    writeCount = hardwarePerPackageMaxBytes;
                    isLastPackage = false;
                    currWriteContent.RemoveRange(0, hardwarePerPackageMaxBytes);
                }
                else
                {
                    writeCount = currWriteContent.Count;
                    isLastPackage = true;
                    currWriteContent.Clear();
                }
                try
                {
                    Marshal.Copy(datas, 0, resultContent, writeCount);
                }
                catch (Exception err)
                {
                    SCPIManager.Default.SysLogger?.Invoke(err.Message, "Info");
                }
            }
            return writeCount;
        }

        public static void Reset()
        {
            currWriteContent.Clear();
            writeBackContentQueue.Clear();
            
        }

        public  static void SetAdapter(ScpiAdapter.ScpiAdapter adapter)
        {
            Adapter = adapter;
        }


        /// <summary>
        /// Copies the first length bytes; currWriteContent is left alone, so a reply already being
        /// read is finished first.
        /// </summary>
        public static bool Write(byte[] content, int length)
        {
            List<byte> returndata = new List<byte>();
            for(int i = 0; i < length; i++) returndata.Add(content[i]);

            writeBackContentQueue.Clear();
            writeBackContentQueue.Enqueue(returndata);


            return true;
        }
    }
}
