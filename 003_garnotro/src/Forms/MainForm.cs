using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using garnotro.Controls;
using garnotro.Data;

namespace garnotro.Forms
{
    /// <summary>
    /// The main window: an MDI container that shows the home screen while no file is open.
    /// </summary>
    public partial class MainForm : RibbonForm, IHomeOperations
    {
        readonly string startupFilePath;
        readonly HomeControl2 homeControl;

        public MainForm(string startupFilePath = null)
        {
            this.startupFilePath = startupFilePath;
            Text = "garnotro";
            IsMdiContainer = true;
            ClientSize = new Size(1024, 640);
            StartPosition = FormStartPosition.CenterScreen;

            Ribbon = new RibbonControl { Name = "ribbonControl" };
            homeControl = new HomeControl2(this) { Dock = DockStyle.Fill };
            Controls.Add(homeControl);
            Controls.Add(Ribbon);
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
            DoOpenFile(filePath, FileType.FromExtension(System.IO.Path.GetExtension(filePath)));
        }

        public void DoOpenFile(string filePath, FileType fileType)
        {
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
        }

        public void DoShowHelpMeDecide()
        {
        }
    }
}
