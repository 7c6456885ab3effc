/*
 * A DevExpress SimpleButton that supplies a custom view info object in place of the default one.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

using System.Drawing.Text;

namespace garnotro.Controls
{
    public class BorderlessButton : SimpleButton
    {
        /// <summary>
        /// The base control calls this factory to get the view info it uses for its appearance.
        /// </summary>
        protected override BaseStyleControlViewInfo CreateViewInfo() {
            return new MySimpleButtonViewInfo(this);
        }
    }
}
