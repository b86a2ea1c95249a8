/*
 * Bundles what a command handler receives for one parsed SCPI unit: the parameter byte arrays, the
 * channel numbers gathered from numbered header keywords in header order, whether it arrived as a
 * query or a setting, the matched section's Tag and the unit's text. ScpiCmdProcessor builds one
 * per unit and hands it to the section's query or setting delegate.
 */
using System.Collections.Generic;

namespace GarviMex.SCPIManager
{
    public class SCPICommandProcessFuncParam
    {
        List<byte[]> _paramList = new List<byte[]>();
        List<int> _channelIndex = null;
        /// <summary>
        /// Set only by the constructor: the first channel number, or 0 when none was parsed.
        /// </summary>
        public int ChannelIndex = 0;
        private ScpiCmdType _cmdType = ScpiCmdType.OnlyQuery;
        private object _tag;

        public SCPICommandProcessFuncParam(List<byte[]> paramList, List<int> channelIndex, ScpiCmdType cmdType, object tag = null)
        {
            _paramList = paramList;
            _channelIndex = channelIndex;

            if (channelIndex != null && channelIndex.Count > 0)
            {
                this.ChannelIndex = _channelIndex[0];
            }
            _cmdType = cmdType;
            _tag = tag;
        }


        public List<byte[]> Params {
            get {
                return _paramList;
            }
            set
            {
                _paramList = value;
            }
        }




        /// <summary>
        /// Reads the same first entry as ChannelIndex but falls back to 1, not 0, when the list is
        /// null or empty.
        /// </summary>
        public int FirstChannelIndex
        {
            get
            {
                if (_channelIndex != null && _channelIndex.Count > 0)
                {
                    return _channelIndex[0];
                }
                return 1;
            }
        }

        public List<int> ChannelIndexs
        {
            get
            {
                return _channelIndex;
            }
        }

        public ScpiCmdType CmdType
        {
            get
            {
                return _cmdType;
            }
        }

        public string CmdPath { get; set; }

        public object Tag
        {
            get
            {
                return _tag;
            }
        }

    }


}
