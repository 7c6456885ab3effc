using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace garnotro.Misc
{
    /// <summary>
    /// A warning that offers two ways on. Either option button closes it with OK; GetWarningOption tells which.
    /// </summary>
    public class WarningForm : XtraForm
    {
        public enum WarningOption { First, Second }

        WarningOption warningOption;

        public WarningForm(string title, string message, string firstOption, string secondOption)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(460, 220);

            var icon = new PictureBox { Image = SystemIcons.Warning.ToBitmap(), Location = new Point(16, 16), Size = new Size(32, 32) };
            var messageLabel = new LabelControl { Name = "messageLabel", AutoSize = false, Text = message, Location = new Point(60, 16), Size = new Size(384, 90) };
            var firstButton = new SimpleButton { Name = "firstOptionButton", Text = firstOption, DialogResult = DialogResult.OK, Location = new Point(60, 116), Size = new Size(384, 28) };
            var secondButton = new SimpleButton { Name = "secondOptionButton", Text = secondOption, DialogResult = DialogResult.OK, Location = new Point(60, 150), Size = new Size(384, 28) };
            var cancelButton = new SimpleButton { Name = "cancelButton", Text = Resources.strings.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(369, 188) };
            firstButton.Click += (s, e) => warningOption = WarningOption.First;
            secondButton.Click += (s, e) => warningOption = WarningOption.Second;
            Controls.AddRange(new Control[] { icon, messageLabel, firstButton, secondButton, cancelButton });
            CancelButton = cancelButton;
        }

        public WarningOption GetWarningOption()
        {
            return warningOption;
        }
    }
}
