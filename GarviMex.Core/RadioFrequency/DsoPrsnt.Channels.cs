namespace GarviMex.Core
{
    public partial class DsoPrsnt
    {
        /// <summary>
        /// Adds a channel presenter besides the analog inputs (analysis results, math, reference...),
        /// so that <see cref="TryGetChannel"/> finds it; false when its id is taken.
        /// </summary>
        public bool TryAddChannel(IChnlPrsnt chnl) => chnl != null && _Channels.TryAdd(chnl.Id, chnl);
    }
}
