namespace GarviMex.ComModel
{
    /// <summary>
    /// Identifies every channel the oscilloscope shows: analog inputs (0..), the external trigger
    /// input (100..), math (200..), reference (300..), decode (400..), digital (500..) and the
    /// analysis result channels (1000..). The parts of the program name the same channel in more
    /// than one spelling; each alias has the value of the channel it stands for.
    /// </summary>
    public enum ChannelId
    {
        Invalid = -1,

        // Analog inputs.
        CH1 = 0,
        CH2 = 1,
        CH3 = 2,
        CH4 = 3,
        C1 = CH1,
        CHANNEL1 = CH1,
        Analog1 = CH1,
        Cha = CH1,
        Chb = CH2,
        CHAN_1 = CH1,
        CHAN_2 = CH2,
        CHAN_3 = CH3,
        CHAN_4 = CH4,
        /// <summary>Inputs 1 and 2 as trigger sources.</summary>
        RSRC_CH1 = CH1,
        RSRC_CH2 = CH2,
        /// <summary>First and last of the analog colour/indicator range.</summary>
        M1 = CH1,
        M8 = CH1 + 7,
        /// <summary>Last analog channel (end of the analog indicator range).</summary>
        PreC1 = CH4,
        /// <summary>Channel of the cursor indicators.</summary>
        F1 = CH1,
        /// <summary>Y source of the XY display (end of the XY indicator range).</summary>
        Y1Waveform = CH2,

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
        REF_1 = Ref1,
        REF_2 = Ref2,
        REF_3 = Ref3,
        REF_4 = Ref4,
        REF_5 = Ref5,
        REF_6 = Ref6,
        REF_7 = Ref7,
        REF_8 = Ref8,

        // Protocol decode channels.
        D0 = 400,
        D1,
        D2,
        D3,
        XScope = D0,
        __XScope = D1,

        // Digital (logic) channel: bit n is keyed C500 + n.
        C500 = 500,
        Dx = C500,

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
