namespace GarviMex.Core.PowerAnalysis
{
    public partial class PowerAnalysisPrsnt
    {
        private Lazy<PwrHarmonicPrsnt> _HarmonicPrsnt;

        /// <summary>The harmonics of the first current source (made on first use).</summary>
        public Lazy<PwrHarmonicPrsnt> HarmonicPrsnt => _HarmonicPrsnt ??= new Lazy<PwrHarmonicPrsnt>(() => new PwrHarmonicPrsnt(Dso, () => CurrentSrc1));
    }
}
