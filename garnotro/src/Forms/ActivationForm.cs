/*
 * Collects a licence key in a small dialog and activates it online. On success, the key is stored
 * through LicenseManager and the dialog closes with OK. A refusal or an empty key shows a message
 * and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro.Lic;
using garnotro.Resources;

namespace garnotro.Forms
{
    /// <summary>
    /// Takes a licence key and activates it with the licence server; an activated key is saved as the
    /// registered licence.
    /// </summary>
    public class ActivationForm : XtraForm
    {
        readonly TextEdit keyEdit;
        readonly SimpleButton activateButton;
        readonly LabelControl statusLabel;

        public ActivationForm()
        {
            Text = strings.ActivationTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 140);

            var promptLabel = new LabelControl { Text = strings.ActivationEnterKey, Location = new Point(16, 16) };
            keyEdit = new TextEdit { Name = "keyEdit", Location = new Point(16, 40), Width = 388 };
            statusLabel = new LabelControl { Name = "statusLabel", Location = new Point(16, 72), AutoSizeMode = LabelAutoSizeMode.None, Size = new Size(388, 20), AutoEllipsis = true };
            activateButton = new SimpleButton { Name = "activateButton", Text = strings.ActivationActivate, Location = new Point(238, 104) };
            var cancelButton = new SimpleButton { Name = "cancelButton", Text = strings.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(324, 104) };
            // The handler is async so the form stays responsive while the server call runs.
            activateButton.Click += async (s, e) => await ActivateAsync();
            Controls.AddRange(new Control[] { promptLabel, keyEdit, statusLabel, activateButton, cancelButton });
            AcceptButton = activateButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Activates the typed key; true when the server accepted it and the licence was saved.
        /// </summary>
        internal async Task<bool> ActivateAsync()
        {
            // Normalises the input, so " abcd-1234 " is sent as "ABCD-1234".
            string key = keyEdit.Text.Trim().ToUpper();
            if (key.Length == 0)
            {
                statusLabel.Text = strings.ActivationEmptyKey;
                return false;
            }
            // The button is disabled during the request so that a second click cannot start
            // another activation at the same time.
            activateButton.Enabled = false;
            int result = await OnlineLicUtils.ActivateRegLicense(key);
            activateButton.Enabled = true;
            if (result != OnlineLicUtils.AL_REG_ACTIVATION_SUCCESSFUL)
            {
                // The message includes the numeric result code of the activation call.
                statusLabel.Text = string.Format(strings.ActivationRefused, result);
                return false;
            }
            // Runs only after the server accepted the key. The saved licence is built from the
            // key, the current UTC time and a false flag.
            LicenseManager.SaveLicense(LicUtils.EncryptRegLicense(key, DateTime.UtcNow, false));
            statusLabel.Text = strings.ActivationSuccessful;
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
