/*
 * Gives colours that depend on the active DevExpress skin: a named SVG palette colour looked up in
 * one of two fixed tables, a colour as a hex string, and a fixed green scheme for buttons.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace garnotro.Helper
{
    /// <summary>
    /// The current skin and the colours of its SVG palette.
    /// </summary>
    public static class SkinHelper
    {
        /// <summary>
        /// Both tables hold the same seven keys, so a name found in one is also found in the other.
        /// </summary>
        static readonly Dictionary<string, Color> lightPalette = new Dictionary<string, Color>
        {
            { "Accent Paint", Color.FromArgb(30, 136, 229) },
            { "Accent Paint Dark", Color.FromArgb(21, 101, 192) },
            { "Accent Paint Light", Color.FromArgb(144, 202, 249) },
            { "Accent Paint Lighter", Color.FromArgb(227, 242, 253) },
            { "Paint", Color.FromArgb(255, 255, 255) },
            { "Paint High", Color.FromArgb(240, 240, 240) },
            { "Paint Dark", Color.FromArgb(225, 225, 225) },
        };

        static readonly Dictionary<string, Color> darkPalette = new Dictionary<string, Color>
        {
            { "Accent Paint", Color.FromArgb(66, 165, 245) },
            { "Accent Paint Dark", Color.FromArgb(30, 136, 229) },
            { "Accent Paint Light", Color.FromArgb(21, 101, 192) },
            { "Accent Paint Lighter", Color.FromArgb(100, 181, 246) },
            { "Paint", Color.FromArgb(45, 45, 48) },
            { "Paint High", Color.FromArgb(62, 62, 66) },
            { "Paint Dark", Color.FromArgb(30, 30, 30) },
        };

        public static string CurrentSkinName()
        {
            return UserLookAndFeel.Default.SkinName;
        }

        public static Color GetSvgPaletteColor(string name)
        {
            // Only the skin named exactly "Dark" selects the dark table; every other skin uses the
            // light one.
            var palette = CurrentSkinName() == "Dark" ? darkPalette : lightPalette;
            // A name missing from the table yields Color.Empty rather than throwing.
            return palette.TryGetValue(name, out Color color) ? color : Color.Empty;
        }

        public static string HexConverter(Color color)
        {
            // Alpha is dropped, and each channel becomes two uppercase hex digits, so (30, 136,
            // 229) gives "#1E88E5".
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        public static void SetGreenButtonColors(SimpleButton button)
        {
            // Pressing keeps the normal background, and only hovering lightens it.
            button.Appearance.BackColor = Color.FromArgb(67, 160, 71);
            button.Appearance.ForeColor = Color.White;
            button.AppearanceHovered.BackColor = Color.FromArgb(76, 175, 80);
            button.AppearancePressed.BackColor = Color.FromArgb(67, 160, 71);
        }
    }
}
