using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro.Helper;

namespace garnotro.Misc
{
    /// <summary>
    /// A message with an OK button and a link to help.
    /// </summary>
    public class OkHelpDialog : XtraForm
    {
        readonly string helpUrl;

        public OkHelpDialog(string title, string message, string helpText, string helpUrl, bool showCancel, bool topMost, bool isError)
        {
            this.helpUrl = helpUrl;
            Text = title;
            TopMost = topMost;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(520, 300);

            var icon = new PictureBox { Image = (isError ? SystemIcons.Error : SystemIcons.Information).ToBitmap(), Location = new Point(16, 16), Size = new Size(32, 32) };
            var messageBox = new TextBox { Name = "messageTextBox", Text = message, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BorderStyle = BorderStyle.None, Location = new Point(60, 16), Size = new Size(444, 210), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
            var helpLink = new HyperlinkLabelControl { Name = "helpLink", Text = helpText, Location = new Point(60, 240), Anchor = AnchorStyles.Left | AnchorStyles.Bottom };
            helpLink.Click += (s, e) => UrlHelper.OpenUrl(this.helpUrl);
            var okButton = new SimpleButton { Name = "okButton", Text = Resources.strings.OK, DialogResult = DialogResult.OK, Location = new Point(showCancel ? 336 : 424, 262), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Controls.AddRange(new Control[] { icon, messageBox, helpLink, okButton });
            AcceptButton = okButton;
            if (showCancel)
            {
                var cancelButton = new SimpleButton { Name = "cancelButton", Text = Resources.strings.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(424, 262), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
                Controls.Add(cancelButton);
                CancelButton = cancelButton;
            }
        }
    }
}
