using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using garnotro.Controls;
using garnotro.Data;
using garnotro.Helper;
using garnotro.Lic;
using garnotro.Util;

namespace garnotro.Forms
{
    /// <summary>
    /// The main window: an MDI container that opens each file in a child window, and shows the home
    /// screen while no file is open.
    /// </summary>
    public partial class MainForm : RibbonForm, IHomeOperations, IFileOpenedCallbacks, IExplorerOperations
    {
        readonly string startupFilePath;
        readonly HomeControl2 homeControl;
        bool fullScreen;
        FormWindowState windowStateBeforeFullScreen;

        public MainForm(string startupFilePath = null)
        {
            this.startupFilePath = startupFilePath;
            Text = "garnotro";
            IsMdiContainer = true;
            ClientSize = new Size(1024, 640);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;

            Ribbon = new RibbonControl { Name = "ribbonControl" };
            homeControl = new HomeControl2(this) { Dock = DockStyle.Fill };
            Controls.Add(homeControl);
            Controls.Add(Ribbon);
            AcceptDrops(this);
        }

        /// <summary>Files and folders dropped anywhere on the window open as from the Open and Browse tiles.</summary>
        void AcceptDrops(Control control)
        {
            control.AllowDrop = true;
            control.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
            control.DragDrop += (s, e) =>
            {
                foreach (string path in (string[])e.Data.GetData(DataFormats.FileDrop) ?? new string[0])
                {
                    if (Directory.Exists(path))
                        DoOpenFileExplorer(path);
                    else
                        DoOpenFile(path);
                }
            };
            foreach (Control child in control.Controls)
                AcceptDrops(child);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!string.IsNullOrEmpty(startupFilePath))
                DoOpenFile(startupFilePath);
        }

        public void DoOpenFile()
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    DoOpenFile(dialog.FileName);
            }
        }

        public void DoOpenFile(string filePath)
        {
            DoOpenFile(filePath, FileType.FromExtension(Path.GetExtension(filePath)));
        }

        /// <summary>
        /// Opens the file in the viewer of its category, or in RegisterToViewForm while the licence
        /// does not allow viewing.
        /// </summary>
        public void DoOpenFile(string filePath, FileType fileType)
        {
            RecentDocumentsHelper.AddRecentDocument(filePath);
            ReportingUtils.AddFileOpen(filePath, fileType);
            if (LicenseManager.AllowsViewing)
                OpenInViewer(filePath, fileType);
            else
                OpenInChild(new RegisterToViewForm(), filePath, fileType);
        }

        /// <summary>Opens the file in the viewer of its category; a category with no viewer opens in the inspector.</summary>
        internal void OpenInViewer(string filePath, FileType fileType)
        {
            Form viewer = CreateViewer(fileType);
            if (viewer == null)
                ShowInspector(filePath);
            else
                OpenInChild(viewer, filePath, fileType);
        }

        /// <summary>The viewer form of a file type's category; null where the category has none.</summary>
        Form CreateViewer(FileType fileType)
        {
            switch (fileType.Category)
            {
                case FileTypeCategory.Text:
                    return new RichEditForm2(Ribbon);
                case FileTypeCategory.Spreadsheet:
                    return new SpreadsheetForm2(Ribbon);
                case FileTypeCategory.Source:
                    return new SourceCodeForm();
                case FileTypeCategory.MsProject:
                    return new MsProjectForm();
                case FileTypeCategory.Audio:
                case FileTypeCategory.Video:
                    return new AVForm2();
                default:
                    return null;
            }
        }

        internal void OpenInChild(Form form, string filePath, FileType fileType)
        {
            var opener = (IFileTypeOpener)form;
            form.MdiParent = this;
            form.GetType().GetMethod("SetFileOpenCallbacks")?.Invoke(form, new object[] { this });
            form.FormClosing += (s, e) => e.Cancel = (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing) && !opener.CloseFile();
            form.FormClosed += (s, e) =>
            {
                opener.TearDown();
                homeControl.Visible = MdiChildren.All(child => child == form);
            };
            if (opener.OpenFile(filePath, fileType) != Forms.FileOpenResult.True)
            {
                form.Dispose();
                homeControl.Visible = MdiChildren.Length == 0;
                return;
            }
            homeControl.Visible = false;
            form.WindowState = FormWindowState.Maximized;
            form.Show();
        }

        public void FileOpenedCallback(Form form, string filePath, FileType fileType, bool error)
        {
            if (!error)
                return;
            XtraMessageBox.Show(string.Format(Resources.strings.FileOpenError, Path.GetFileName(filePath)), Resources.strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Closed once the open has returned, which may still be showing the form.
            BeginInvoke(new Action(form.Close));
        }

        /// <summary>
        /// Activation: a dialog takes a key and activates it. After an activation the licence is decided
        /// again, and with reopenActiveFile the active file opens again in its viewer.
        /// </summary>
        public void DoUpgradeFlow(bool showActivation, bool reopenActiveFile)
        {
            if (!showActivation)
                return;
            using (var activationForm = new ActivationForm())
            {
                if (activationForm.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            LicenseManager.Decide().Wait();
            if (reopenActiveFile && ActiveMdiChild is IFileTypeOpener opener)
            {
                string filePath = opener.GetCurrentFilePath();
                ActiveMdiChild.Close();
                DoOpenFile(filePath);
            }
        }

        /// <summary>Shows the file's bytes in the inspector.</summary>
        public void ShowInspector(string filePath)
        {
            OpenInChild(new InspectorForm(), filePath, FileType.FromExtension(Path.GetExtension(filePath)));
        }

        public bool IsMdiChildFullScreen()
        {
            return fullScreen;
        }

        /// <summary>Shows the active file alone on the whole screen, or goes back; Esc goes back too.</summary>
        public void ToggleFullScreen()
        {
            fullScreen = !fullScreen;
            Ribbon.Visible = !fullScreen;
            // A child's own ribbon is not merged into this one, so it is hidden too.
            if (ActiveMdiChild is RibbonForm child && child.Ribbon != null)
                child.Ribbon.Visible = !fullScreen;
            if (fullScreen)
            {
                windowStateBeforeFullScreen = WindowState;
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
                if (ActiveMdiChild != null)
                    ActiveMdiChild.WindowState = FormWindowState.Maximized;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = windowStateBeforeFullScreen;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape && fullScreen)
                ToggleFullScreen();
        }

        public void DoConvertFile()
        {
            string filePath = (ActiveMdiChild as IFileTypeOpener)?.GetCurrentFilePath();
            using (var form = new Batch.BatchConvertForm(null, filePath == null ? null : new[] { filePath }))
                form.ShowDialog(this);
        }

        public void DoConvertMultipleFiles(string presetsFilePath)
        {
            using (var form = new Batch.BatchConvertForm(presetsFilePath))
                form.ShowDialog(this);
        }

        public void DoOpenFileExplorer(string initialPath = null)
        {
            new FileExplorerForm(this, initialPath).Show(this);
        }

        /// <summary>Opens the file; in split view it is shown beside the files already open.</summary>
        public void DoExplorerOpenFile(string filePath, bool openInSplitView)
        {
            DoOpenFile(filePath);
            if (openInSplitView)
            {
                foreach (Form child in MdiChildren)
                    child.WindowState = FormWindowState.Normal;
                LayoutMdi(MdiLayout.TileVertical);
            }
        }

        public void DoShowHelpMeDecide()
        {
            UrlHelper.OpenUrl(UrlHelper.GetTrackingUrl("https://vendor.example/rd/garnotro4/links.php?l=help_me_decide"));
        }
    }
}
