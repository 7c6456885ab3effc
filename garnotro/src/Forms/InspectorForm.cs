using DevExpress.XtraEditors;
using garnotro.Data;
using garnotro.Resources;
using garnotro.Util;
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace garnotro.Forms
{
    /// <summary>
    /// Shows any file's bytes as hex or as text through the hex module, with a search; it is open in every
    /// licence state.
    /// </summary>
    public class InspectorForm : DevExpress.XtraBars.Ribbon.RibbonForm, IFileTypeOpener, garnotro.Hydra.IHxmodHost
    {
        private string currentFilePath;
        private FileType currentFileType;
        private ModuleManager moduleManager1;
        private IHYCrossPlatformPlugin fCurrentPlugin;

        private FlowLayoutPanel toolPanel;
        private LabelControl viewLabel;
        private RadioButton hexRadioButton;
        private RadioButton textRadioButton;
        private TextBox searchTextBox;
        private SimpleButton findNextButton;
        private LabelControl statusLabel;
        private HostPanel hostPanel1;

        public InspectorForm()
        {
            InitializeComponent();

            // The module is loaded from the lib folder beside the executable and hosted on Load.
            moduleManager1 = new ModuleManager();
            moduleManager1.LoadUnmanagedModule(FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + @"lib\hxmod.dll");
            fCurrentPlugin = moduleManager1.CreateInstance("HxmodVisualPlugin");

            viewLabel.Text = strings.InspectView + ":";
            findNextButton.Text = strings.InspectSearchNext;
        }

        private garnotro.Hydra.IHxmod getPlugin()
        {
            if (fCurrentPlugin != null && fCurrentPlugin is IHYCrossPlatformVisualPlugin && fCurrentPlugin is garnotro.Hydra.IHxmod)
            {
                return fCurrentPlugin as garnotro.Hydra.IHxmod;
            }
            return null;
        }

        private void InspectorForm_Load(object sender, EventArgs e)
        {
            if (fCurrentPlugin is IHYCrossPlatformVisualPlugin)
            {
                hostPanel1.HostPlugin(fCurrentPlugin as IBasePlugin);
            }
        }

        // IHxmodHost: the module reports its state (size, match found or not) as text.
        public void OnStateUpdated(string msg)
        {
            statusLabel.Text = msg;
        }

        /// <summary>
        /// Opens the current file in the module in the chosen view; a failure is shown and gives false.
        /// </summary>
        private bool openInPlugin()
        {
            try
            {
                garnotro.Hydra.IHxmod plugin = getPlugin();
                if (plugin != null)
                {
                    plugin.SetHost(this);
                    plugin.OpenFile(currentFilePath, textRadioButton.Checked);
                    return true;
                }
                XtraMessageBox.Show(strings.SourceErrorLoad, strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(strings.SourceErrorLoad + "\n\n" + strings.Error + ": " + e.Message, strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        private void textRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (currentFilePath != null)
            {
                openInPlugin();
            }
        }

        private void findNextButton_Click(object sender, EventArgs e)
        {
            getPlugin()?.FindNext(searchTextBox.Text, false);
        }

        // IFileTypeOpener
        public FileOpenResult OpenFile(string filePath, FileType fileType)
        {
            currentFilePath = filePath;
            currentFileType = fileType;
            this.Text = GetCurrentFileName();
            return openInPlugin() ? FileOpenResult.True : FileOpenResult.False;
        }

        public string GetCurrentFilePath()
        {
            return currentFilePath;
        }

        public string GetCurrentFileName()
        {
            return FileUtils.GetFileName(currentFilePath);
        }

        public Data.FileInfo GetFileInfo()
        {
            return new Data.FileInfo { FilePath = currentFilePath, FileType = currentFileType };
        }

        // The inspector has no file info panel.
        public void ToggleFileInfoView()
        {
        }

        public bool IsModified()
        {
            return false;
        }

        public bool CloseFile()
        {
            return true;
        }

        public void TearDown()
        {
            unloadAllHydraStuff();
        }

        public bool AllowRatingFlowOnClose()
        {
            return false;
        }

        private void unloadAllHydraStuff()
        {
            hostPanel1.UnhostPlugin();
            fCurrentPlugin = null;
            // UnloadModule changes the collection, so a copy is walked.
            foreach (LoadedModule loadedModule in moduleManager1.Modules.ToArray())
            {
                moduleManager1.UnloadModule(loadedModule);
            }
        }

        private void InitializeComponent()
        {
            this.toolPanel = new FlowLayoutPanel();
            this.viewLabel = new LabelControl();
            this.hexRadioButton = new RadioButton();
            this.textRadioButton = new RadioButton();
            this.searchTextBox = new TextBox();
            this.findNextButton = new SimpleButton();
            this.statusLabel = new LabelControl();
            this.hostPanel1 = new HostPanel();
            this.toolPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // toolPanel
            //
            this.toolPanel.Dock = DockStyle.Top;
            this.toolPanel.Height = 34;
            this.toolPanel.Padding = new Padding(4, 4, 4, 0);
            this.toolPanel.WrapContents = false;
            this.toolPanel.Controls.AddRange(new Control[] { viewLabel, hexRadioButton, textRadioButton, searchTextBox, findNextButton });
            //
            // viewLabel
            //
            this.viewLabel.Margin = new Padding(3, 7, 3, 0);
            this.viewLabel.Name = "viewLabel";
            //
            // hexRadioButton
            //
            this.hexRadioButton.AutoSize = true;
            this.hexRadioButton.Checked = true;
            this.hexRadioButton.Margin = new Padding(3, 5, 3, 0);
            this.hexRadioButton.Name = "hexRadioButton";
            this.hexRadioButton.Text = "Hex";
            //
            // textRadioButton
            //
            this.textRadioButton.AutoSize = true;
            this.textRadioButton.Margin = new Padding(3, 5, 20, 0);
            this.textRadioButton.Name = "textRadioButton";
            this.textRadioButton.Text = "Text";
            this.textRadioButton.CheckedChanged += new EventHandler(this.textRadioButton_CheckedChanged);
            //
            // searchTextBox
            //
            this.searchTextBox.Margin = new Padding(3, 3, 3, 0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Width = 200;
            //
            // findNextButton
            //
            this.findNextButton.Margin = new Padding(3, 2, 3, 0);
            this.findNextButton.Name = "findNextButton";
            this.findNextButton.Size = new Size(90, 24);
            this.findNextButton.Click += new EventHandler(this.findNextButton_Click);
            //
            // statusLabel
            //
            this.statusLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.statusLabel.Dock = DockStyle.Bottom;
            this.statusLabel.Height = 22;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Padding = new Padding(6, 0, 0, 0);
            //
            // hostPanel1
            //
            this.hostPanel1.Dock = DockStyle.Fill;
            this.hostPanel1.Name = "hostPanel1";
            this.hostPanel1.ShowBorder = false;
            this.hostPanel1.ShowText = false;
            this.hostPanel1.Text = "";
            //
            // InspectorForm
            //
            this.AcceptButton = this.findNextButton;
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.hostPanel1);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.toolPanel);
            this.Name = "InspectorForm";
            this.Load += new EventHandler(this.InspectorForm_Load);
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
