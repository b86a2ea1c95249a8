/*
 * Holds the result of matching one SCPI command: the tree node it reached, the raw parameter
 * bytes, any channel numbers taken from the command path, and the command type. CmdPath is set
 * apart from the constructor.
 */
using System.Collections.Generic;


namespace GarviMex.SCPIManager
{
    internal class SCPIAnalyResult
    {
        private SCPITreeNode<SCPISection> _treeNode;
        /// <summary>
        /// The constructor replaces this empty list with its argument, which may be null.
        /// </summary>
        private List<byte[]> _paramList = new List<byte[]>();
        List<int> _channelIndex = null;

        /// <summary>
        /// Gives the first channel number found, or stays 0 when no channel list was supplied or
        /// the list is empty.
        /// </summary>
        public int ChannelIndex = 0;
        private ScpiCmdType _cmdType = ScpiCmdType.OnlyQuery;
        public SCPIAnalyResult(SCPITreeNode<SCPISection> treeNode, List<byte[]> paramList, List<int> channelIndex, ScpiCmdType cmdType)
        {
            _treeNode = treeNode;
            _paramList = paramList;
            _channelIndex = channelIndex;
            if (channelIndex != null && channelIndex.Count > 0)
            {
                ChannelIndex = _channelIndex[0];
            }
            _cmdType = cmdType;
        }

        public SCPITreeNode<SCPISection> Element
        {
            get { return _treeNode; }
        }

        /// <summary>
        /// The setter lets callers replace the parameters after parsing.
        /// </summary>
        public List<byte[]> Params
        {
            get { return _paramList; }
            set { _paramList = value; }
        }

        public List<int> ChannelIndexs
        {
            get { return _channelIndex; }
        }

        public ScpiCmdType CmdType
        {
            get { return _cmdType; }
        }

        public string CmdPath { get; set; }

    }
}
