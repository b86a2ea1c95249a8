/*
 * Describes one registered SCPI command: its cleaned command text, its type, its query and setting
 * handlers and an optional tag. The constructor removes lowercase angle-bracket placeholders from
 * the text. It also records which colon-separated levels held a channel placeholder, so parsing
 * can find where channel numbers appear.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GarviMex.SCPIManager
{
    /// <summary>
    /// SCPI命令结构体
    /// </summary>
    public class ScpiCmdElement
    {
        /// <summary>
        /// The key is never set to anything but the empty string.
        /// </summary>
        private string _key = "";
        //命令字符串
        private string _cmdStr = "";

        /// <summary>
        /// Holds zero-based level indices of channel placeholders; the constructor always fills it,
        /// possibly with no entries.
        /// </summary>
        private List<int> _channelMarkAtLevelNo = null;
        private object _tag = null;
        //命令类型
        private ScpiCmdType _cmdType = ScpiCmdType.OnlyQuery;
        //该命令查询时响应函数
        private SCPICMD_QueryFunction _queryFunction = null;
        //该命令的赋值函数（有参数）
        private SCPICMD_SettingFunction _settingFunction = null;
        #region 构造函数
        public ScpiCmdElement(string cmdStr, ScpiCmdType cmdType, SCPICMD_QueryFunction queryFunction, SCPICMD_SettingFunction settingFunction, object tag = null)
        {
            _key = "";
            // Whitespace is trimmed from the stored text, but setChannelMark reads the untrimmed
            // argument.
            _cmdStr = cmdStr.Trim();
            // Only lowercase placeholders match, so "CHANnel<n>:SCALe" becomes "CHANnel:SCALe",
            // while "<N>" would stay in the text.
            Regex regex = new Regex("<[a-z]+>");
            _cmdStr = regex.Replace(_cmdStr, "");

            // Any lowercase placeholder is removed from the text, but only <n>, <ch> and <nn> are
            // recorded as channel levels.
            setChannelMark(cmdStr);

            _cmdType = cmdType;
            _queryFunction = queryFunction;
            _settingFunction = settingFunction;

            _tag = tag;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 命令关键字
        /// </summary>
        public string Key
        {
            get { return _key; }
        }
        /// <summary>
        /// 命令具体字符串
        /// </summary>
        public string CmdStr
        {
            get { return _cmdStr; }
        }

        public List<int> ChannelMarkAtLevelNo { get=>_channelMarkAtLevelNo;  }

        public object Tag
        {
            get { return _tag; }
        }
        //命令类型
        public ScpiCmdType CmdType
        {
            get { return _cmdType; }
        }
        //命令查询时函数
        public SCPICMD_QueryFunction QueryFunction
        {
            get { return _queryFunction; }
        }
        public SCPICMD_SettingFunction SettingFunction
        {
            get { return _settingFunction; }
        }
        #endregion

        #region 私有方法
        private void setChannelMarkAtLevelNo(string markAtLevels)
        {
            // Blank input leaves the existing list untouched.
            if (string.IsNullOrWhiteSpace(markAtLevels))
                return;

            _channelMarkAtLevelNo = new List<int>();
            string[] markAtLevelList = markAtLevels.Split(',');
            foreach (string s in markAtLevelList)
            {
                int index;
                if (int.TryParse(s, out index))
                {
                    // Entries that are not numbers, and numbers that are zero or negative, are
                    // skipped: "1,x,0,3" gives [1, 3].
                    if (index > 0)
                    {
                        _channelMarkAtLevelNo.Add(index);
                    }
                }
            }
        }

        private void setChannelMark(string cmdStr)
        {
            // A new list replaces any earlier marks.
            _channelMarkAtLevelNo = new List<int>();
            // A leading colon makes an empty first level, so ":CHANnel<n>:SCALe" records level 1,
            // not 0.
            string[] levels = cmdStr.Split(':');
            for (int i = 0; i < levels.Length; ++i)
            {
                // The check is case-sensitive and looks for the placeholder anywhere within the
                // level.
                if (levels[i].Contains("<n>") || levels[i].Contains("<ch>") || levels[i].Contains("<nn>"))
                {
                    _channelMarkAtLevelNo.Add(i);
                }
            }
        }
        #endregion
    }
}
