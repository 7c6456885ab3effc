using System.Drawing;
using System.Windows.Forms;

namespace garnotro.Util
{
    public static class WindowUtils
    {
        /// <summary>
        /// Shows the form modally over a dark translucent sheet that covers the owner, so the owner reads as
        /// inactive while the form is up. Without an owner the form is shown plainly.
        /// </summary>
        public static DialogResult ShowModalFormWithShadow(Form owner, Form form)
        {
            if (owner == null) return form.ShowDialog();
            using (var shadow = new Form { FormBorderStyle = FormBorderStyle.None, BackColor = Color.Black, Opacity = 0.4, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Bounds = owner.Bounds })
            {
                shadow.Show(owner);
                form.StartPosition = FormStartPosition.CenterParent;
                return form.ShowDialog(shadow);
            }
        }
    }
}
