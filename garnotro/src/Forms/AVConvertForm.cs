/*
 * Runs one audio or video conversion through a native module loaded with Hydra's ModuleManager and
 * shows its progress. When the form is shown, it loads the module, creates the plugin, sets its
 * library folder, registers itself as host and starts Convert. The module then reports through
 * OnConvertProgress and OnConvertComplete, which may arrive off the UI thread and are marshalled
 * by runOnUiThread. Every failure goes through fail, which closes the dialog with OK, so callers
 * must check WasConversionError after OK. Closing detaches the host and unloads the modules.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using garnotro.Data;
using garnotro.Hydra;
using garnotro.Util;

namespace garnotro.Forms
{
    /// <summary>
    /// Runs one conversion in the native avmod module and shows its progress. OK: the conversion finished, or failed
    /// (WasConversionError, GetLastError); Cancel: the user stopped it.
    /// </summary>
    public class AVConvertForm : XtraForm, IAvmodHost, IHYCrossPlatformInterface
    {
        private readonly AVConvertJob job;
        private readonly ProgressBar progressBar;
        private readonly LabelControl statusLabel;
        private readonly SimpleButton pauseButton;
        private readonly SimpleButton cancelButton;
        private ModuleManager moduleManager;
        private IAvmod plugin;
        private bool conversionError;
        private string lastError = "";
        private bool paused;

        public AVConvertForm(AVConvertJob job)
        {
            this.job = job;
            // The title follows the category of the target type. The video list's "MP3 (audio
            // only)" entry targets mp3, so it gets the audio title.
            Text = job.Option.TargetFileType.Category == FileTypeCategory.Audio ? Resources.strings.AVConvertAudio : Resources.strings.AVConvertVideo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 120);

            statusLabel = new LabelControl { Name = "statusLabel", AutoSize = false, Location = new Point(12, 12), Size = new Size(416, 32),
                Text = $"{FileUtils.GetFileName(job.InputPath)} \u2192 {FileUtils.GetFileName(job.OutputPath)}" };
            progressBar = new ProgressBar { Name = "progressBar", Location = new Point(12, 50), Size = new Size(416, 20) };
            pauseButton = new SimpleButton { Name = "pauseButton", Text = "Pause", Location = new Point(272, 84) };
            pauseButton.Click += pauseButton_Click;
            cancelButton = new SimpleButton { Name = "cancelButton", Text = Resources.strings.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(353, 84) };
            Controls.AddRange(new Control[] { statusLabel, progressBar, pauseButton, cancelButton });
            CancelButton = cancelButton;
            // Loading waits for Shown so the handle already exists when the first module callback
            // reaches runOnUiThread.
            Shown += AVConvertForm_Shown;
            FormClosing += AVConvertForm_FormClosing;
        }

        public bool WasConversionError()
        {
            return conversionError;
        }

        public string GetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// Loads the conversion module from lib next to the executable and starts the conversion.
        /// </summary>
        private void AVConvertForm_Shown(object sender, EventArgs e)
        {
            string libDirectory = FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + "lib\\";
            try
            {
                moduleManager = new ModuleManager();
                moduleManager.LoadUnmanagedModule(libDirectory + "avmod.dll");
                plugin = moduleManager.CreateInstance("AvmodPlugin") as IAvmod;
            }
            catch (Exception ex)
            {
                // A module that cannot be loaded or instantiated ends the dialog at once with the
                // exception message.
                fail(ex.Message);
                return;
            }
            // The as cast yields null when the instance is not IAvmod. Both that case and a
            // refused library path end in fail.
            if (plugin == null || !plugin.SetLibPath(libDirectory + "av"))
            {
                fail("The conversion module could not be loaded.");
                return;
            }
            plugin.SetHost(this);
            // A non-zero return from Convert counts as failure, and the module's own last error
            // becomes the message.
            if (plugin.Convert(job.InputPath, job.OutputPath, job.Option.FfmpegOptions) != 0)
            {
                fail(plugin.GetLastError());
            }
        }

        public void OnConvertProgress(int percent)
        {
            // Clamps to the bar's 0–100 range, since ProgressBar.Value throws outside
            // Minimum..Maximum. A report of 120 shows 100, and -5 shows 0.
            runOnUiThread(() => progressBar.Value = Math.Max(0, Math.Min(100, percent)));
        }

        /// <summary>
        /// An empty errorMsg means the file was written; the dialog then shows where and waits for OK.
        /// </summary>
        public void OnConvertComplete(string errorMsg)
        {
            // Success does not close the form. Instead, the Cancel button becomes an OK button
            // below the output path, and the user closes the dialog with it.
            runOnUiThread(() =>
            {
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    fail(errorMsg);
                    return;
                }
                progressBar.Value = 100;
                statusLabel.Text = job.OutputPath;
                pauseButton.Visible = false;
                cancelButton.Text = Resources.strings.OK;
                cancelButton.DialogResult = DialogResult.OK;
            });
        }

        private void runOnUiThread(Action action)
        {
            // Callbacks that arrive after disposal, or before the handle exists, are dropped,
            // since BeginInvoke needs a created handle.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void fail(string error)
        {
            conversionError = true;
            lastError = error;
            // Setting DialogResult on a modal form closes it, which runs FormClosing and unloads
            // the module.
            DialogResult = DialogResult.OK;
        }

        private void pauseButton_Click(object sender, EventArgs e)
        {
            if (plugin == null)
            {
                return;
            }
            // The button toggles only when Pause or Resume reports success, so its text keeps
            // matching the module's state.
            if (paused ? plugin.Resume() : plugin.Pause())
            {
                paused = !paused;
                pauseButton.Text = paused ? "Resume" : "Pause";
            }
        }

        /// <summary>
        /// Closing while the conversion runs cancels it (the module removes the partial file).
        /// </summary>
        private void AVConvertForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (plugin != null)
            {
                // Only a running conversion is cancelled, and only then is the result forced to
                // Cancel, replacing any result set earlier.
                if (plugin.IsConverting())
                {
                    plugin.CancelConversion();
                    DialogResult = DialogResult.Cancel;
                }
                plugin.SetHost(null);
                plugin = null;
            }
            if (moduleManager != null)
            {
                // Unloads over a copied array because UnloadModule changes the Modules collection.
                foreach (var module in moduleManager.Modules.ToArray())
                {
                    moduleManager.UnloadModule(module);
                }
            }
        }
    }
}
