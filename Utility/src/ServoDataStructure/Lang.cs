using System.Collections.Generic;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// UI language. Texts are keyed by their Chinese wording; config/LanguagePack.xml gives the
    /// English of each key.
    /// </summary>
    public class Lang
    {
        /// <summary>
        /// "zh-CHS" or "en".
        /// </summary>
        public static string Nation = "zh-CHS";

        private static readonly Dictionary<string, string> English = new Dictionary<string, string>();

        /// <summary>
        /// Loads config/LanguagePack.xml from the startup folder; a missing file leaves no pairs.
        /// </summary>
        public static void Init()
        {
            new LanguagePackage().ReadLanguagePackXML();
        }

        /// <summary>
        /// pairs holds Chinese at even and English at odd positions. A later pair replaces an
        /// earlier one with the same key.
        /// </summary>
        public static void Add(List<string> pairs)
        {
            for (int i = 0; i + 1 < pairs.Count; i += 2)
            {
                if (pairs[i] != null && !string.IsNullOrEmpty(pairs[i + 1]))
                {
                    English[pairs[i]] = pairs[i + 1];
                }
            }
        }

        /// <summary>
        /// The English of a Chinese key when Nation is "en"; otherwise, or for an unknown key,
        /// the key itself.
        /// </summary>
        public static string Tr(string text)
        {
            string english;
            if (Nation == "en" && text != null && English.TryGetValue(text, out english))
            {
                return english;
            }
            return text;
        }
    }
}
