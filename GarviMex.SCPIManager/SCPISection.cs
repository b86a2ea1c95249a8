/*
 * SCPISendMessage carries a handler's reply and how GetSendBackData should format it; SCPISection
 * is the data held at each node of the command tree, with the keyword's long and short spelling,
 * whether it may be omitted, which command kinds it accepts and the delegates that run them.
 */
namespace GarviMex.SCPIManager
{
    public class SCPISendMessage
    {
        public byte[] SendData { get; set; }
        /// <summary>
        /// Chooses short over long scientific form and only matters while UsingScientificNotation
        /// is true; both apply only to replies that parse as a number.
        /// </summary>
        public bool UseShortScientificNotation { get; set; } = true;
        public bool UsingScientificNotation { get; set; } = true;

        public bool IsDataBlock { get => isDataBlock; set => isDataBlock = value; }

        bool isDataBlock = false;
    }
    public class SCPISection
    {
        string longForm;
        string shortForm;

        /// <summary>
        /// The processor refuses a setting sent to an OnlyQuery section and a query sent to an
        /// OnlySetting section.
        /// </summary>
        ScpiCmdType _cmdType = ScpiCmdType.OnlyQuery;
        SCPICMD_QueryFunction _queryFunction = null;
        SCPICMD_SettingFunction _settingFunction = null;

        internal SCPISection(string lForm, string sForm)
        {
            longForm = lForm;
            shortForm = sForm;
        }

        internal bool bOptional { get; set; }



        internal string LongForm
        {
            get
            {
                return longForm;
            }
        }
        internal string ShortForm
        {

            get
            {
                return shortForm;
            }
        }

        public object Tag { get; set; }

        internal ScpiCmdType CmdType
        {
            get
            {
                return _cmdType;
            }
            set
            {
                _cmdType = value;
            }
        }

        internal SCPICMD_QueryFunction QueryFunction
        {
            get
            {
                return _queryFunction;
            }
            set
            {
                _queryFunction = value;
            }
        }

        internal SCPICMD_SettingFunction SettingFunction
        {
            get
            {
                return _settingFunction;
            }
            set
            {
                _settingFunction = value;
            }
        }


    }
}
