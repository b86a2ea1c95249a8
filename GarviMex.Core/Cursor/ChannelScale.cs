namespace GarviMex.Core
{
    /// <summary>
    /// The vertical scale of a channel (its unit per division, in the channel's prefix).
    /// </summary>
    public static class ChannelScale
    {
        public static double Of(IChnlPrsnt chnl) => chnl switch
        {
            AnalogPrsnt analog => analog.ScaleBymV,
            ReferencePrsnt reference => reference.Scale,
            _ => 1,
        };
    }
}
