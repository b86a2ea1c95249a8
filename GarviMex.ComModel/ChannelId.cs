namespace GarviMex.ComModel
{
    /// <summary>
    /// Identifies every channel the oscilloscope shows: analog inputs (0..), the external trigger
    /// input (100..), math (200..), reference (300..), decode (400..), digital (500..) and the
    /// analysis result channels (1000..). The other spellings of a channel the parts of the program
    /// use are in <see cref="ChannelIdAliases"/>: one name per value, so a channel prints as its own.
    /// </summary>
    public enum ChannelId
    {
        Invalid = -1,

        // Analog inputs.
        CH1 = 0,
        CH2 = 1,
        CH3 = 2,
        CH4 = 3,

        // External trigger input.
        CHAN_EXT = 100,

        // Math channels, then the jitter-analysis result channels.
        Math1 = 200,
        Math2,
        Math3,
        Math4,
        Math5,
        Math6,
        Math7,
        Math8,
        Result1 = 208,
        Result2,
        Result3,
        Result4,

        // Reference channels.
        Ref1 = 300,
        Ref2,
        Ref3,
        Ref4,
        Ref5,
        Ref6,
        Ref7,
        Ref8,
        Ref9,
        Ref10,
        Ref11,
        Ref12,
        Ref13,
        Ref14,
        Ref15,
        Ref16,

        // Protocol decode channels.
        D0 = 400,
        D1,
        D2,
        D3,

        // Digital (logic) channel: bit n is keyed C500 + n.
        C500 = 500,

        // Analysis results: RF spectrum traces, amplitude/phase/frequency vs time, spectrogram,
        // power analysis.
        HORZ_RBW = 1000,
        HORZ_SPAN,
        HORZ_CENTER,
        MAXIMUM_TIME,
        AmpVSTime1 = 1100,
        AmpVSTime2,
        AmpVSTime3,
        AmpVSTime4,
        AmpVSTime5,
        AmpVSTime6,
        AmpVSTime7,
        AmpVSTime8,
        HORZ_PHASE_VS_TIME = 1200,
        HORZ_FREQUENCY_VS_TIME,
        HORZ_PERIOD_VS_TIME,
        MAXIMUM_PERIOD_VS_TIME,
        PhaseVSFrequency_01 = 1300,
        PhaseVSFrequency_02,
        PhaseVSFrequency_03,
        PhaseVSFrequency_04,
        PhaseVSFrequency_05,
        PhaseVSFrequency_06,
        PhaseVSFrequency_07,
        PhaseVSFrequency_08,
        PhaseVSFrequency_09,
        FrequencyVSTime_01 = 1400,
        FrequencyVSTime_02,
        FrequencyVSTime_03,
        FrequencyVSTime_04,
        FrequencyVSTime_05,
        FrequencyVSTime_06,
        FrequencyVSTime_07,
        FrequencyVSTime_08,
        FrequencyVSTime_09,
        TimeVSFrequency_01 = 1800,
        TimeVSFrequency_02,
        TimeVSFrequency_03,
        TimeVSFrequency_04,
        TimeVSFrequency_05,
        TimeVSFrequency_06,
        TimeVSFrequency_07,
        TimeVSFrequency_08,
        TimeVSFrequency_09,
        Harmonic = 1900,
        TA = 2000,
    }
}
