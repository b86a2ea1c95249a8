using GarviMex.Controls.Language;

namespace GarviMex.U2.LanguageSupoort
{
    /// <summary>
    /// Texts of the waveform area in the current language.
    /// </summary>
    public static class LanguageHelper
    {
        /// <summary>The text of the power-analysis key <paramref name="key"/> (the key itself without an entry).</summary>
        public static string GetPowerAnalysisString(string key) => LanguageManger.Instance.GetIDMessage(key);
    }
}
