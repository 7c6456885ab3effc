/*
 * Shows a modal dialog with the audio or video format list and an output folder. The folder
 * defaults to the user's Music or Videos folder. After an OK result, the caller reads
 * GetSelectedOption and GetOutputDirectory.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro.Data;
using garnotro.Util;

namespace garnotro.Forms
{
    /// <summary>
    /// Asks for the target format of an audio or video conversion and the folder to write it to.
    /// </summary>
    public class AVConvertOptionsForm : XtraForm
    {
        private readonly ComboBox formatComboBox;
        private readonly TextBox outputDirectoryTextBox;

        public AVConvertOptionsForm(bool isAudio)
        {
            Text = isAudio ? Resources.strings.AVConvertAudio : Resources.strings.AVConvertVideo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 130);

            var formatLabel = new LabelControl { Text = "Format:", Location = new Point(12, 18) };
            formatComboBox = new ComboBox { Name = "formatComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 14), Size = new Size(338, 21) };
            // ToArray turns the read-only list into the object array that AddRange needs. The
            // combo shows each option's Name through ToString.
            formatComboBox.Items.AddRange((isAudio ? AVConvertOption.AudioOptions : AVConvertOption.VideoOptions).ToArray());
            // Preselecting the first entry, MP3 or MP4, keeps GetSelectedOption from returning
            // null, since the drop-down list style only lets the user pick another item.
            formatComboBox.SelectedIndex = 0;
            var folderLabel = new LabelControl { Text = "Save to:", Location = new Point(12, 54) };
            outputDirectoryTextBox = new TextBox { Name = "outputDirectoryTextBox", Location = new Point(90, 50), Size = new Size(302, 21), Text = getDefaultOutputDirectory(isAudio) };
            var browseButton = new SimpleButton { Name = "browseButton", Text = "...", Location = new Point(398, 49), Size = new Size(30, 23) };
            browseButton.Click += browseButton_Click;
            var okButton = new SimpleButton { Name = "okButton", Text = Resources.strings.OK, DialogResult = DialogResult.OK, Location = new Point(272, 94) };
            // The folder is created when OK is clicked, before the dialog closes, so the chosen
            // path exists by the time the caller writes to it.
            okButton.Click += (s, e) => FileUtils.CreateDirectory(GetOutputDirectory());
            var cancelButton = new SimpleButton { Name = "cancelButton", Text = Resources.strings.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(353, 94) };
            Controls.AddRange(new Control[] { formatLabel, formatComboBox, folderLabel, outputDirectoryTextBox, browseButton, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public AVConvertOption GetSelectedOption()
        {
            return (AVConvertOption)formatComboBox.SelectedItem;
        }

        /// <summary>
        /// The chosen folder, without a trailing separator.
        /// </summary>
        public string GetOutputDirectory()
        {
            // Removes surrounding spaces and trailing slashes of either kind, so " D:\Out\ "
            // becomes "D:\Out".
            return outputDirectoryTextBox.Text.Trim().TrimEnd('\\', '/');
        }

        private static string getDefaultOutputDirectory(bool isAudio)
        {
            string directory = isAudio ? FileUtils.GetMusicSpecialFolder() : FileUtils.GetVideosSpecialFolder();
            // Falls back to Documents when the Music or Videos folder does not exist.
            return FileUtils.DirectoryExists(directory) ? directory : FileUtils.GetDocumentsSpecialFolder();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // The folder browser opens at the folder currently typed, and the text changes only on
            // OK.
            using (var dialog = new FolderBrowserDialog { SelectedPath = GetOutputDirectory() })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    outputDirectoryTextBox.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
