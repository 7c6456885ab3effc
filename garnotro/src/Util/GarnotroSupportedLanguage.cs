/*
 * Lists the nine UI languages; English is zero and so the default.
 */
using garnotro.Properties;

namespace garnotro.Util
{
    public enum GarnotroSupportedLanguage
    {
        English, German, French, Spanish, Italian, Czech, Polish, Japanese, Norwegian
    }
}
