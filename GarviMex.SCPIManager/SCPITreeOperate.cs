/*
 * Builds and searches a tree of colon-separated command words. InitSCPICmdTree walks each
 * element's short and long paths level by level. It reuses children matched by short form and
 * attaches handlers and command kind at the last level. IsInTree resolves one word of an incoming
 * command under a given node, trying the long form and then the short form through CompareCmd, and
 * falls back into an optional child when nothing matches. SCPICmdTree exposes the root of the last
 * successful build and is null until InitSCPICmdTree succeeds.
 */
using System.Text.RegularExpressions;

namespace GarviMex.SCPIManager
{

    internal class SCPITreeOperate
    {

        //列写一般指令树
        static SCPITreeNode<SCPISection> _SCPICmdTree = null;
        internal static SCPITreeNode<SCPISection> SCPICmdTree { get => _SCPICmdTree; }



        //判断输入指令是否在此子树中，并返回相符子指令名称
        private static byte CompareCmd(string nodeCmdStr, bool hasNumericSuffix, string currCmd, out int channelIdx, bool isLongCmd = false)
        {
            // Returns 0 for a match, 1 to abandon the whole level, and 2 to try the next form or
            // child. Placeholders such as <n> are stripped first, then the node word must equal
            // the leading characters of the command. Long forms are compared upper-cased and short
            // forms exactly as given.
            channelIdx = -1;
            Regex GetNone = new Regex(@"<[a-z]+>");
            nodeCmdStr = GetNone.Replace(nodeCmdStr, "");
            int l_s = nodeCmdStr.Length;
            int l_c = currCmd.Length;
            if (l_s > l_c) return 2;
            nodeCmdStr = isLongCmd ? nodeCmdStr.ToUpper() : nodeCmdStr;
            currCmd = isLongCmd ? currCmd.ToUpper() : currCmd;
            if (nodeCmdStr == currCmd.Substring(0, l_s))
            {
                if (!hasNumericSuffix)
                {
                    if (l_s == l_c) return 0;//Got
                    else return 2;//Continue
                }
                else//hasNumericSuffix，为通道选择指令
                {

                    // The text after the node word must parse as an integer. With node CHANNEL,
                    // channel2 gives 0 with channelIdx 2; CHANNEL alone gives 0 with channelIdx
                    // still -1; CHANNELX gives 1, with channelIdx set to 0 by the failed TryParse.
                    if (hasNumericSuffix)
                    {
                        //A space between channel keyword and number is rejected.
                        if (l_s < l_c && int.TryParse((currCmd[l_s..l_c]).Replace(' ', 's'), out channelIdx)) { return 0; }
                        else if (l_s == l_c) { return 0; }
                    }
                    return 1;
                }

            }
            else return 2;
        }
        //浏览指定节点的指令
        internal static SCPITreeNode<SCPISection> IsInTree(SCPITreeNode<SCPISection> root, string currCmd, out int channelIdx)
        {
            // A result of 1 from either form ends the search at once with null, even if a later
            // child would match. channelIdx keeps whatever the last comparison wrote.
            channelIdx = -1;
            SCPITreeNode<SCPISection> optionalNode = null;
            foreach (SCPITreeNode<SCPISection> childNode in root.Nodes)
            {
                bool bLongest = true;
                // The last optional child seen is remembered so that a command omitting that
                // optional word can still be matched one level down.
                if (childNode.Data.bOptional) optionalNode = childNode;
                byte rst = CompareCmd(childNode.Data.LongForm, childNode.WithNumber, currCmd, out channelIdx, true);
                if (rst == 0) return childNode;
                else if (rst == 1) return null;
                //切换短指令组
                else
                {
                    bLongest = false;
                    rst = CompareCmd(childNode.Data.ShortForm, childNode.WithNumber, currCmd, out channelIdx, bLongest);
                    if (rst == 0) return childNode;
                    else if (rst == 1) return null;
                }
            }
            // For example, with an optional child SOURce holding FREQuency, the word FREQ matches
            // no direct child, so the search continues among SOURce's children.
            if (optionalNode != null)
                return IsInTree(optionalNode, currCmd, out channelIdx);
            return null;
    }
    //寻找一个指令集中是否存在相关的节点
    private static SCPITreeNode<SCPISection> IsNewNode(SCPITreeNode<SCPISection> root, string currCmd)
    {
        // Exact, case-sensitive match on the short form, which for optional levels is stored
        // without its brackets.
        foreach (SCPITreeNode<SCPISection> childNode in root.Nodes)
        {
            if (childNode.Data.ShortForm == currCmd)
                return childNode;
        }
        return null;
    }


        //创建所有子树
        public static bool InitSCPICmdTree(System.Collections.Generic.SortedDictionary<string, ScpiCmdElement> allElements)
        {
            // The tree is built aside and published only at the end, so a false return leaves
            // SCPICmdTree as it was.
            SCPITreeNode<SCPISection> root = new();
            //开始创建树
            foreach (var node in allElements)
            {
                string[] shortFormCmd, longFormCmd;
                // Keys are short-form paths and CmdStr is the matching long-form path. A leading
                // colon is dropped before splitting, so :CHAN:SCAL and :CHANnel:SCALe each give
                // two levels.
                if (!node.Key.StartsWith(":"))
                {
                    shortFormCmd = node.Key.Split(':');
                    longFormCmd = node.Value.CmdStr.Split(':');
                }
                else
                {
                    shortFormCmd = node.Key[1..].Split(':');
                    longFormCmd = node.Value.CmdStr[1..].Split(':');
                }
                if (shortFormCmd.Length != longFormCmd.Length) { return false; }//长短指令层级不同
                var currNode = root;
                for (int lv = 0; lv < shortFormCmd.Length; ++lv)
                {
                    bool isOptional = false;
                    // A bracketed word marks an optional level. The brackets are cut from both
                    // forms so that lookups and IsNewNode see the bare word.
                    if (shortFormCmd[lv].StartsWith("[") && shortFormCmd[lv].EndsWith("]"))
                    {
                        shortFormCmd[lv] = shortFormCmd[lv][1..(shortFormCmd[lv].Length - 1)];
                        longFormCmd[lv] = longFormCmd[lv][1..(longFormCmd[lv].Length - 1)];
                        isOptional = true;
                    }
                    var newNode = IsNewNode(currNode, shortFormCmd[lv]);
                    // ChannelMarkAtLevelNo counts levels from 1, hence lv + 1.
                    var cmdHasBeenChannelized = node.Value.ChannelMarkAtLevelNo != null && node.Value.ChannelMarkAtLevelNo.Contains(lv + 1);
                    if (newNode == null)
                    {
                        var data = new SCPISection(longFormCmd[lv], shortFormCmd[lv]);
                        data.Tag = node.Value.Tag;
                        // Only the last level receives the command kind and handlers; intermediate
                        // nodes carry names and Tag only.
                        if (lv == shortFormCmd.Length - 1)
                        {
                            data.CmdType = node.Value.CmdType;
                            data.QueryFunction = node.Value.QueryFunction;
                            data.SettingFunction = node.Value.SettingFunction;
                            // When the last word is optional, the parent also gets the handlers,
                            // so the command still resolves without that word.
                            if (isOptional)
                            {
                                currNode.Data.QueryFunction = node.Value.QueryFunction;
                                currNode.Data.SettingFunction = node.Value.SettingFunction;
                            }
                        }
                        data.bOptional = isOptional;
                        newNode = new SCPITreeNode<SCPISection>(data, cmdHasBeenChannelized);
                        currNode.AddNode(newNode);
                        currNode = newNode;
                    }
                    else
                    {
                        // A reused node keeps the data from its first creation. Only its numbering
                        // is refreshed, and only when this element channelizes the level.
                        if (cmdHasBeenChannelized)
                        {
                            newNode.RefreshWidthNumber();
                        }
                        currNode = newNode;
                    }
                }
            }
            _SCPICmdTree = root;
            return true;
        }


    }
}
