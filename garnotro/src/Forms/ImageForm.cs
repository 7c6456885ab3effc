using System.Collections.Generic;
using System.Globalization;

namespace garnotro.Forms
{
    /// <summary>
    /// Of the image viewer form, only the language lookup other forms share is in this program.
    /// </summary>
    public partial class ImageForm
    {
        /// <summary>
        /// The image module's numbers for its interface languages, by ISO language name; 0 leaves
        /// the module on the system language.
        /// </summary>
        private static readonly Dictionary<string, int> imageEnLanguageCodes = new Dictionary<string, int>
        {
            { "en", 1 }, { "it", 2 }, { "de", 3 }, { "es", 4 }, { "fr", 5 }, { "pl", 11 }, { "ja", 12 }, { "cs", 13 },
            { "nb", 24 }, { "nn", 24 }, { "no", 24 }
        };

        public static int GetImageEnCodeForUiCulture(CultureInfo culture)
        {
            int code;
            return imageEnLanguageCodes.TryGetValue(culture.TwoLetterISOLanguageName, out code) ? code : 0;
        }
    }
}
