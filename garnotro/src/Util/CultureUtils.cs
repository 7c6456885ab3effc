/*
 * Maps the calling thread's UI culture onto the fixed list of languages the program supports, and
 * formats dates for display in that culture. Culture checks compare the parent (neutral) culture
 * name, so the region does not matter, and Norwegian Nynorsk is treated as Bokmål. English gets
 * explicit month-name patterns, and other languages get the culture's standard full-date patterns.
 * Lookups that find no match fall back to the first list entry, English.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Threading;

namespace garnotro
{
    namespace Util
    {
        /// <summary>
        /// Pairs an enum value with the neutral culture code used for matching, a specific culture
        /// code and the name shown to users.
        /// </summary>
        public class GarnotroLanguage
        {
            public GarnotroSupportedLanguage Language;
            public String NeutralCulture;
            public string Culture;
            public string Name;

            public GarnotroLanguage(GarnotroSupportedLanguage language, string neutralCulture, string culture, string name)
            {
                Language = language;
                Culture = culture;
                NeutralCulture = neutralCulture;
                Name = name;
            }
        }

        public class CultureUtils
        {
            private const string EN_DATE_FORMAT = "MMMM d, yyyy h:mm tt";
            private const string EN_DATE_FORMAT_WITH_SECONDS = "MMMM d, yyyy h:mm:ss tt";

            /// <summary>
            /// Order matters: both lookup methods return index 0 as their fallback, so English must
            /// stay first.
            /// </summary>
            public static List<GarnotroLanguage> SupportedLanguages = new List<GarnotroLanguage>()
            {
                new GarnotroLanguage(GarnotroSupportedLanguage.English, "en", "en-US", "English"),
                new GarnotroLanguage(GarnotroSupportedLanguage.Czech, "cs", "cs-CZ", @"Čeština (Czech)"),
                new GarnotroLanguage(GarnotroSupportedLanguage.German, "de", "de-DE", @"Deutsch (German)"),
                new GarnotroLanguage(GarnotroSupportedLanguage.Spanish, "es", "es-ES", @"Español (Spanish)"),
                new GarnotroLanguage(GarnotroSupportedLanguage.French, "fr", "fr-FR", @"Français (French)"),
                new GarnotroLanguage(GarnotroSupportedLanguage.Italian, "it", "it-IT", @"Italiano (Italian)"),
                new GarnotroLanguage(GarnotroSupportedLanguage.Norwegian, "nb", "nb-NO", @"Norsk Bokmål (Norwegian)"),
                new GarnotroLanguage(GarnotroSupportedLanguage.Polish, "pl", "pl-PL", @"Polski (Polish)"),
                new GarnotroLanguage(GarnotroSupportedLanguage.Japanese, "ja", "ja-JP", @"日本語 (Japanese)")
            };

            /// <summary>
            /// Reads CurrentUICulture of the current thread, so results depend on which thread
            /// calls and on what that thread's UI culture was set to.
            /// </summary>
            public static System.Globalization.CultureInfo GetCurrentCulture()
            {
                return System.Threading.Thread.CurrentThread.CurrentUICulture;
            }            

            public static string GetCurrentCultureCode()
            {
                return (CultureUtils.GetCurrentCulture().Name);
            }

            /// <summary>
            /// Matches on the parent name, so "en-US" and "en-GB" both count; the neutral culture
            /// "en" has the invariant culture as its parent, whose name is empty, so it does not.
            /// </summary>
            public static bool CurrentCultureIsEnglish()
            {
                return CultureUtils.GetCurrentCulture().Parent.Name.Equals("en", StringComparison.OrdinalIgnoreCase);
            }

            public static bool CurrentCultureIsSpanish()
            {
                return CultureUtils.GetCurrentCulture().Parent.Name.Equals("es", StringComparison.OrdinalIgnoreCase);
            }

            public static bool CurrentCultureIsNorwegian()
            {
                var configCultureName = CultureUtils.GetCurrentCulture().Parent.Name;
                return (configCultureName.Equals("nb", StringComparison.OrdinalIgnoreCase) ||
                    configCultureName.Equals("nn", StringComparison.OrdinalIgnoreCase));
            }

            /// <summary>
            /// English uses the caller's custom pattern with the thread's CurrentCulture, since no
            /// provider is passed. Every other language gets the standard "f" pattern (long date,
            /// short time) in the UI culture.
            /// </summary>
            public static string GetDateString(DateTime dateTime, string englishFormat)
            {
                if (CultureUtils.CurrentCultureIsEnglish())
                {
                    return dateTime.ToString(englishFormat);
                }

                return dateTime.ToString(@"f", CultureUtils.GetCurrentCulture());
            }

            public static string GetFullDateString(DateTime dateTime)
            {
                if (CultureUtils.CurrentCultureIsEnglish())
                {
                    return dateTime.ToString(EN_DATE_FORMAT);
                }

                return dateTime.ToString(@"f", CultureUtils.GetCurrentCulture());
            }
            /// <summary>
            /// Follows the same split as GetFullDateString but adds seconds: the English pattern
            /// includes :ss, and other cultures use "F" (long date, long time).
            /// </summary>
            public static string GetFullDateStringWithSeconds(DateTime dateTime)
            {
                if (CultureUtils.CurrentCultureIsEnglish())
                {
                    return dateTime.ToString(EN_DATE_FORMAT_WITH_SECONDS);
                }

                return dateTime.ToString(@"F", CultureUtils.GetCurrentCulture());
            }

            /// <summary>
            /// Compares each entry's enum value as an integer and returns the first match; an
            /// unknown code gives English rather than null.
            /// </summary>
            public static GarnotroLanguage GetLanguageForCode(int langCode)
            {
                foreach (var lang in SupportedLanguages)
                {
                    if ((int)lang.Language == langCode)
                    {
                        return lang;
                    }
                }

                return SupportedLanguages[0];
            }

            /// <summary>
            /// A UI culture of "nn-NO" has parent "nn", which is rewritten to "nb" and then matches
            /// the Norwegian entry. "pt-BR" gives "pt", matches nothing and falls back to English.
            /// </summary>
            public static GarnotroLanguage GetMatchingGarnotroCulture()
            {
                var systemCulture = CultureUtils.GetCurrentCulture().Parent.Name;
                if (CultureUtils.CurrentCultureIsNorwegian() &&
                    "nn".Equals(systemCulture, StringComparison.OrdinalIgnoreCase))
                {
                    // convert Nynorsk language culture to Bokmål
                    systemCulture = "nb";
                }
                foreach (var lang in SupportedLanguages)
                {
                    if (lang.NeutralCulture.Equals(systemCulture, StringComparison.OrdinalIgnoreCase))
                    {
                        return lang;
                    }
                }

                return SupportedLanguages[0]; // default to English if culture not supported
            }
        }
    }
}
