// Stand-in for DevExpress.XtraSpellChecker of the DevExpress WinForms suite: a plain spell checker that holds its
// dictionaries (Hunspell word lists read from their .dic files), its culture and its checking mode.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { AsYouType, OnDemand }

    public class SpellChecker : System.ComponentModel.Component
    {
        public List<SpellCheckerDictionaryBase> Dictionaries { get; } = new List<SpellCheckerDictionaryBase>();
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public SpellCheckMode SpellCheckMode { get; set; }
    }

    public abstract class SpellCheckerDictionaryBase
    {
        public string DictionaryPath { get; set; }
        public CultureInfo Culture { get; set; }
    }

    public class HunspellDictionary : SpellCheckerDictionaryBase
    {
        public string GrammarPath { get; set; }
        internal HashSet<string> Words { get; private set; }

        /// <summary>The .dic file: a count line, then one word a line with its affix flags after '/'.</summary>
        public void Load() => Words = new HashSet<string>(File.ReadLines(DictionaryPath).Skip(1).Select(line => line.Split('/')[0]));
    }

    /// <summary>OpenOffice dictionaries are Hunspell files.</summary>
    public class SpellCheckerOpenOfficeDictionary : HunspellDictionary { }

    public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        public string AlphabetPath { get; set; }
    }
}
