/*
 * Holds process-wide values that the rest of the app reads: the screen DPI, measured once when the
 * type is first initialized, a shared settings object, a load flag for the rich-text editor, fixed
 * skin colours and the app icon.
 */
using System.Drawing;
using garnotro.Helper;

namespace garnotro
{
    /// <summary>
    /// Process-wide state: the screen DPI, the skin colours, the user's settings.
    /// </summary>
    public static class Globals
    {
        public static float Dpi = GetScreenDpi();

        /// <summary>
        /// Starts from the defaults of LocalSettings; nothing here reads the saved settings file.
        /// </summary>
        public static LocalSettings LocalSettings = new LocalSettings();

        public static bool RichEditHasLoaded;

        public static readonly Color BlueBackgroundLight = Color.FromArgb(227, 239, 252);
        public static readonly Color Grey1 = Color.FromArgb(120, 120, 120);
        public static readonly Color DarkSkinBackgroundDark = Color.FromArgb(37, 37, 38);
        public static readonly Color BlueSkinButtonMouseOver = Color.FromArgb(204, 228, 247);
        public static readonly Color BlueSkinButtonMouseDown = Color.FromArgb(153, 201, 239);
        public static readonly Color DarkSkinButtonMouseOver = Color.FromArgb(62, 62, 64);
        public static readonly Color DarkSkinButtonMouseDown = Color.FromArgb(80, 80, 84);

        public static Image GetAppIcon256()
        {
            return Properties.Resources.app_icon_256;
        }

        /// <summary>
        /// Reads the horizontal DPI from the Graphics of a throwaway 1x1 bitmap; if creating either
        /// one throws, 96 is assumed.
        /// </summary>
        static float GetScreenDpi()
        {
            try
            {
                using (var bitmap = new Bitmap(1, 1))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    return graphics.DpiX;
                }
            }
            catch (System.Exception)
            {
                return 96;
            }
        }
    }
}
