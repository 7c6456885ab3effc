/*
 * Replaces only the button painter in the ultra-flat look-and-feel painter set: everything else is
 * built by the base class for its owner, and buttons are drawn by MyUltraFlatButtonObjectPainter.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.LookAndFeel;

namespace garnotro.Controls
{
    internal class MyUltraFlatLookAndFeelPainters :UltraFlatLookAndFeelPainters
    {
        public MyUltraFlatLookAndFeelPainters(UserLookAndFeel owner) : base(owner)
        {
        }

        protected override ObjectPainter CreateButtonPainter()
        {
            return new MyUltraFlatButtonObjectPainter();
        }
    }
}
