namespace GarviMex.ComModel
{
    /// <summary>
    /// The other spellings of channels the parts of the program use (ChannelId.Cha, ChannelId.XScope...),
    /// each the channel it stands for. They are not members of <see cref="ChannelId"/>: Enum.ToString
    /// prints a value with several names as any one of them (CH1 as "F1", D0 as "XScope").
    /// </summary>
    public static class ChannelIdAliases
    {
        extension(ChannelId)
        {
            public static ChannelId C1 => ChannelId.CH1;
            public static ChannelId CHANNEL1 => ChannelId.CH1;
            public static ChannelId Analog1 => ChannelId.CH1;
            public static ChannelId Cha => ChannelId.CH1;
            public static ChannelId Chb => ChannelId.CH2;
            public static ChannelId CHAN_1 => ChannelId.CH1;
            public static ChannelId CHAN_2 => ChannelId.CH2;
            public static ChannelId CHAN_3 => ChannelId.CH3;
            public static ChannelId CHAN_4 => ChannelId.CH4;
            /// <summary>First and last of the analog colour/indicator range.</summary>
            public static ChannelId M1 => ChannelId.CH1;
            public static ChannelId M8 => ChannelId.CH1 + 7;
            /// <summary>Last analog channel (end of the analog indicator range).</summary>
            public static ChannelId PreC1 => ChannelId.CH4;
            /// <summary>Channel of the cursor indicators.</summary>
            public static ChannelId F1 => ChannelId.CH1;
            /// <summary>Y source of the XY display (end of the XY indicator range).</summary>
            public static ChannelId Y1Waveform => ChannelId.CH2;
            public static ChannelId REF_1 => ChannelId.Ref1;
            public static ChannelId REF_2 => ChannelId.Ref2;
            public static ChannelId REF_3 => ChannelId.Ref3;
            public static ChannelId REF_4 => ChannelId.Ref4;
            public static ChannelId REF_5 => ChannelId.Ref5;
            public static ChannelId REF_6 => ChannelId.Ref6;
            public static ChannelId REF_7 => ChannelId.Ref7;
            public static ChannelId REF_8 => ChannelId.Ref8;
            public static ChannelId XScope => ChannelId.D0;
            public static ChannelId __XScope => ChannelId.D1;
            public static ChannelId Dx => ChannelId.C500;
        }
    }
}
