/*
 * Converts pixel sizes between the 96 DPI baseline and Globals.Dpi, rounding to whole pixels.
 */
using System;
using System.Security.Cryptography;

namespace garnotro
{
    namespace Util
    {
        class DpiUtils
        {
            #region DPI Helper Functions
            /// <summary>
            /// At 120 DPI, 10 gives 12.5, which Math.Round takes to the even value 12.
            /// </summary>
            public static int GetScaledDpiValue(float nonDpiValue)
            {
                return (int)Math.Round((nonDpiValue * Globals.Dpi) / 96d);
            }

            public static int GetNonScaledDpiValue(float dpiValue)
            {
                return (int)Math.Round((dpiValue * 96d) / Globals.Dpi);
            }
            #endregion
        }
    }
}
