using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace garnotro.Controls
{
    /// <summary>
    /// Draws the button without a border; its background still follows the button's state.
    /// </summary>
    public class MySimpleButtonViewInfo : SimpleButtonViewInfo
    {
        public MySimpleButtonViewInfo(SimpleButton owner) : base(owner)
        {
        }

        public override bool DrawBorder => false;
    }
}
