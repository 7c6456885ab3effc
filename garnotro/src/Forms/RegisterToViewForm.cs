/*
 * Shows a placeholder document window for a file that cannot be opened until the user registers,
 * with a banner, a register prompt, a link explaining why, and a button for a free inspector.
 * OpenFile only stores the path and type, sets the caption and starts a background FileInfoLoader.
 * The loader reports back through OnFileInfoLoaded into the FileInfoControl that the constructor
 * gets from FileInfoHelper. GetFileInfo reads from that control. Skin colors are applied in the
 * constructor and again on each global style change, and the register and inspect buttons hand
 * their work to the MDI parent MainForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using garnotro.Controls;
using garnotro.Data;
using garnotro.Helper;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;

namespace garnotro.Forms
{
    /// <summary>
    /// IFileTypeOpener lets the main window treat this like any opened document, and
    /// IFileInfoLoaderCallbacks lets the loader deliver its result here.
    /// </summary>
    public class RegisterToViewForm : DevExpress.XtraBars.Ribbon.RibbonForm, IFileTypeOpener, IFileInfoLoaderCallbacks
    {
        /// <summary>
        /// Stays null until OpenFile runs, and GetCurrentFileName, GetCurrentFilePath and the
        /// inspector all read it.
        /// </summary>
        private string currentFilePath = null;
        private FileType currentFileType;

        /// <summary>
        /// Both are set in the constructor from the helper's result; OnFileInfoLoaded checks
        /// fileInfoControl for null but GetFileInfo does not.
        /// </summary>
        private FileInfoControl fileInfoControl = null;
        private LayoutControl layoutControl = null;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.PanelControl containerPanel;
        private DevExpress.XtraEditors.PictureEdit iconPictureEdit;
        private DevExpress.XtraEditors.LabelControl registerLabel;
        private DevExpress.XtraEditors.SimpleButton inspectButton;
        private DevExpress.XtraEditors.LabelControl toInspectLabel;
        private DevExpress.XtraEditors.LabelControl hrLabelControl;
        private DevExpress.XtraEditors.HyperlinkLabelControl whyCantOpenLinkLabel;
        private DevExpress.XtraEditors.LabelControl registerButtonMessage;
        private DevExpress.XtraEditors.SimpleButton registerButton;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private garnotro.Controls.BorderlessButton borderlessButton1;

        public RegisterToViewForm()
        {
            // Must come first, since every following line uses controls created there.
            InitializeComponent();

            // Resource strings replace the designer's English defaults, so the shown text follows
            // the resource culture.
            ribbonPage1.Text = Resources.strings.RibbonPageHome;

            toInspectLabel.Text = Resources.strings.RegToViewInspectMessage;
            inspectButton.Text = Resources.strings.InspectView;
            titleLabel.Text = Resources.strings.RegToViewFormTitleMessage;
            registerLabel.Text = Resources.strings.RegToViewFormRegister;
            registerButtonMessage.Text = Resources.strings.RegToViewClickBelow;
            registerButton.Text = Resources.strings.RegFormActivateNow;
            whyCantOpenLinkLabel.Text = Resources.strings.RegToViewWhyCantOpen;

            updateSkinSettings();

            // The helper wraps the scrollable content in a layout with the file info panel beside
            // it; both parts are kept for toggling and refreshing.
            var layoutParts = FileInfoHelper.CreateLayoutControl(this, xtraScrollableControl1, true);
            layoutControl = layoutParts.Item1;
            fileInfoControl = layoutParts.Item2;

            // Reapplies colors and icon whenever the global skin changes, since the banner colors
            // are set by hand and would not follow the skin.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            updateSkinSettings();
        }

        /// <summary>
        /// Called once from the constructor and again from Default_StyleChanged; each call sets the
        /// icon, button colors and banner colors in full, so it can run any number of times.
        /// </summary>
        private void updateSkinSettings()
        {
            iconPictureEdit.Image = Globals.GetAppIcon256();

            garnotro.Helper.SkinHelper.SetGreenButtonColors(registerButton);

            // Only the skin named "Dark" gets the dark banner colors; every other skin falls back
            // to the light ones also set in the designer.
            if (SkinHelper.CurrentSkinName() == "Dark")
            {
                this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(69, 90, 100);
                this.panelControl2.Appearance.BorderColor = System.Drawing.Color.FromArgb(106, 106, 106);
                this.titleLabel.Appearance.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 243, 224);
                this.panelControl2.Appearance.BorderColor = System.Drawing.Color.FromArgb(189, 189, 189);
                this.titleLabel.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        private void updateFileInfo()
        {
            // A new loader is made for each call, with this form as its callback target.
            FileInfoLoader loader = new FileInfoLoader(this);
            // Loads details in the background and reports back through OnFileInfoLoaded.
            loader.Execute(currentFilePath, currentFileType, true, true, false);
        }

        /// <summary>
        /// Receives the loader's result; the details reach the panel only through this method.
        /// </summary>
        public void OnFileInfoLoaded(FileInfo fileInfo)
        {
            // The file info load can finish after the window has closed, so results for a disposed
            // form are dropped.
            if (this.IsDisposed)
            {
                return;
            }

            if (fileInfoControl != null)
            {
                fileInfoControl.RefreshFileInfo(fileInfo);
            }
        }

        /// <summary>
        /// The helper toggles rather than sets a state, so two calls bring the panel back to where
        /// it was.
        /// </summary>
        public void ToggleFileInfoView()
        {
            FileInfoHelper.ToggleFileInfoView(layoutControl);
        }

        #region IFileTypeOpener members

        /// <summary>
        /// Nothing is held open or edited, so closing never needs confirmation.
        /// </summary>
        public bool CloseFile()
        {
            return true;
        }

        public string GetCurrentFileName()
        {
            // Derived from currentFilePath, so before OpenFile this works on a null path.
            return Util.FileUtils.GetFileName(currentFilePath);
        }

        public string GetCurrentFilePath()
        {
            return currentFilePath;
        }

        public FileInfo GetFileInfo()
        {
            // Returns whatever the last completed load passed to RefreshFileInfo, which may be
            // nothing yet if the background load has not finished.
            return fileInfoControl.GetCurrentFileInfo();
        }

        /// <summary>
        /// Always false, matching CloseFile, which never asks to save.
        /// </summary>
        public bool IsModified()
        {
            return false;
        }

        /// <summary>
        /// Only records the path and type and starts loading file details; the file itself is never
        /// shown here, so this always reports success.
        /// </summary>
        public FileOpenResult OpenFile(string filePath, FileType fileType)
        {
            this.currentFilePath = filePath;
            this.currentFileType = fileType;

            // The caption is computed from the path stored just above, so the two assignments must
            // come first.
            this.Text = GetCurrentFileName();

            this.updateFileInfo();

            return FileOpenResult.True;
        }

        public void TearDown()
        {

        }

        #endregion

        private void RegisterToViewForm_Load(object sender, EventArgs e)
        {
            // Hides the file info panel on load when the user setting turns it off, so the panel
            // starts in the state saved by the user.
            if (!Globals.LocalSettings.ShowFileInfoPanel)
            {
                ToggleFileInfoView();
            }

            #region HACK: This is a hack to auto-size the XtraScrollableControl1 based on the F1-F2 width

            // An empty label placed past the right edge of the widest content (register message or
            // title) and below the top makes the scrollable control's scroll area at least that
            // wide, so narrowing the window scrolls instead of clipping the text.
            LabelControl fakeLabel = new DevExpress.XtraEditors.LabelControl();
            fakeLabel.Text = "";
            // Register message is inside containerPanel, so its left is offset by the panel's
            // left; the title label sits directly in panelControl2 at the origin, so its
            // own left is used.
            fakeLabel.Left = Math.Max(containerPanel.Left + registerButtonMessage.Left + registerButtonMessage.Width, titleLabel.Left + titleLabel.Width);
            // Top is DPI-scaled so the label stays inside the content area at every scaling
            // factor.
            fakeLabel.Top = Util.DpiUtils.GetScaledDpiValue(100);
            // This runs in Load, after the constructor has put in the localized texts, so the
            // widths include them. With the designer sizes, the message edge is 28 + 0 + 512 = 540
            // and the title edge is 70 + 483 = 553, so the label sits at 553.
            xtraScrollableControl1.Controls.Add(fakeLabel);
            #endregion

            // Localized button text can be longer than the designer width; the button only widens
            // to fit, never shrinks.
            var btnSize = inspectButton.CalcBestSize();
            // For example, if CalcBestSize returns a width of 150 for the designer width of 128,
            // the button becomes 150; if it returns 110, the button stays 128.
            if (btnSize.Width > inspectButton.Width)
            {
                inspectButton.Width = btnSize.Width;
            }
        }

        /// <summary>
        /// Assumes the form is an MDI child of MainForm; the cast throws otherwise.
        /// </summary>
        private void registerButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).DoUpgradeFlow(true, true);
        }

        /// <summary>
        /// Uses the same MDI-parent cast as registerButton_Click and passes the stored path so the
        /// inspector opens this same file.
        /// </summary>
        private void inspectButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).ShowInspector(currentFilePath);
        }

        private void whyCantViewLinkLabel_Click(object sender, EventArgs e)
        {
            // The message box shows only an OK button and no icon, and both texts come from
            // resources.
            XtraMessageBox.Show(Resources.strings.RegisterViewOpenMessage, Resources.strings.RegisterViewWhyCantOpen, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        private void borderlessButton1_Click(object sender, EventArgs e)
        {
            // The height is read before hiding the banner, then containerPanel moves up by that
            // much to close the gap the banner leaves.
            int removeHeight = this.panelControl2.Height;
            this.panelControl2.Visible = false;
            // With the designer values, a 67-high banner moves containerPanel from a top of 93 to
            // 26.
            this.containerPanel.Top = this.containerPanel.Top - removeHeight;
        }

        /// <summary>
        /// Always false, so closing this form never asks for the rating flow.
        /// </summary>
        public bool AllowRatingFlowOnClose()
        {
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: the component container is disposed only on an explicit
            // dispose, then the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the ribbon at the top, a hidden status bar, and a fill-docked
        /// scrollable area. That area holds the banner panel and an auto-sizing container with the
        /// icon, messages, buttons, separator line and link. The constructor later overwrites the
        /// English texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterToViewForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.containerPanel = new DevExpress.XtraEditors.PanelControl();
            this.registerButtonMessage = new DevExpress.XtraEditors.LabelControl();
            this.registerButton = new DevExpress.XtraEditors.SimpleButton();
            this.iconPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.registerLabel = new DevExpress.XtraEditors.LabelControl();
            this.inspectButton = new DevExpress.XtraEditors.SimpleButton();
            this.toInspectLabel = new DevExpress.XtraEditors.LabelControl();
            this.hrLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.whyCantOpenLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.borderlessButton1 = new garnotro.Controls.BorderlessButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerPanel)).BeginInit();
            this.containerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.ribbon.SearchEditItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.Size = new System.Drawing.Size(1024, 161);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Home";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 784);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1024, 22);
            this.ribbonStatusBar.Visible = false;
            // 
            // containerPanel
            // 
            this.containerPanel.AutoSize = true;
            this.containerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.containerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.containerPanel.Controls.Add(this.registerButtonMessage);
            this.containerPanel.Controls.Add(this.registerButton);
            this.containerPanel.Controls.Add(this.iconPictureEdit);
            this.containerPanel.Controls.Add(this.registerLabel);
            this.containerPanel.Controls.Add(this.inspectButton);
            this.containerPanel.Controls.Add(this.toInspectLabel);
            this.containerPanel.Controls.Add(this.hrLabelControl);
            this.containerPanel.Controls.Add(this.whyCantOpenLinkLabel);
            this.containerPanel.Location = new System.Drawing.Point(28, 93);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(518, 423);
            this.containerPanel.TabIndex = 12;
            // 
            // registerButtonMessage
            // 
            this.registerButtonMessage.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.registerButtonMessage.Appearance.Options.UseFont = true;
            this.registerButtonMessage.Location = new System.Drawing.Point(0, 123);
            this.registerButtonMessage.Name = "registerButtonMessage";
            this.registerButtonMessage.Size = new System.Drawing.Size(512, 20);
            this.registerButtonMessage.TabIndex = 26;
            this.registerButtonMessage.Text = "To open this file, please register File Viewer Plus by clicking the button below:";
            // 
            // registerButton
            // 
            this.registerButton.Appearance.BackColor = System.Drawing.Color.FromArgb(67, 160, 71);
            this.registerButton.Appearance.BorderColor = System.Drawing.Color.FromArgb(67, 160, 71);
            this.registerButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold);
            this.registerButton.Appearance.ForeColor = System.Drawing.Color.White;
            this.registerButton.Appearance.Options.UseBackColor = true;
            this.registerButton.Appearance.Options.UseBorderColor = true;
            this.registerButton.Appearance.Options.UseFont = true;
            this.registerButton.Appearance.Options.UseForeColor = true;
            this.registerButton.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(76, 175, 80);
            this.registerButton.AppearanceHovered.Options.UseBackColor = true;
            this.registerButton.AppearancePressed.BackColor = System.Drawing.Color.FromArgb(67, 160, 71);
            this.registerButton.AppearancePressed.Options.UseBackColor = true;
            this.registerButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.registerButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.registerButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.registerButton.ImageOptions.ImageToTextIndent = 8;
            this.registerButton.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.registerButton.Location = new System.Drawing.Point(0, 169);
            this.registerButton.Name = "registerButton";
            this.registerButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.registerButton.Size = new System.Drawing.Size(360, 52);
            this.registerButton.TabIndex = 25;
            this.registerButton.Text = "Activate Now";
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            // 
            // iconPictureEdit
            // 
            this.iconPictureEdit.Location = new System.Drawing.Point(0, 0);
            this.iconPictureEdit.Name = "iconPictureEdit";
            this.iconPictureEdit.Properties.AllowFocused = false;
            this.iconPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.iconPictureEdit.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.iconPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.iconPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.iconPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.iconPictureEdit.Properties.NullText = " ";
            this.iconPictureEdit.Properties.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            this.iconPictureEdit.Properties.ReadOnly = true;
            this.iconPictureEdit.Properties.ShowMenu = false;
            this.iconPictureEdit.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.iconPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.iconPictureEdit.Size = new System.Drawing.Size(96, 96);
            this.iconPictureEdit.TabIndex = 0;
            // 
            // registerLabel
            // 
            this.registerLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 21F);
            this.registerLabel.Appearance.Options.UseFont = true;
            this.registerLabel.Location = new System.Drawing.Point(117, 30);
            this.registerLabel.Name = "registerLabel";
            this.registerLabel.Size = new System.Drawing.Size(303, 38);
            this.registerLabel.TabIndex = 1;
            this.registerLabel.Text = "Register File Viewer Plus";
            // 
            // inspectButton
            // 
            this.inspectButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.inspectButton.Appearance.Options.UseFont = true;
            this.inspectButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.inspectButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.inspectButton.ImageOptions.ImageToTextIndent = 8;
            this.inspectButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_view;
            this.inspectButton.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.inspectButton.Location = new System.Drawing.Point(0, 376);
            this.inspectButton.Name = "inspectButton";
            this.inspectButton.Padding = new System.Windows.Forms.Padding(10, 8, 10, 8);
            this.inspectButton.Size = new System.Drawing.Size(128, 44);
            this.inspectButton.TabIndex = 7;
            this.inspectButton.Text = "Inspect";
            this.inspectButton.Click += new System.EventHandler(this.inspectButton_Click);
            // 
            // toInspectLabel
            // 
            this.toInspectLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.toInspectLabel.Appearance.Options.UseFont = true;
            this.toInspectLabel.Location = new System.Drawing.Point(0, 331);
            this.toInspectLabel.Name = "toInspectLabel";
            this.toInspectLabel.Size = new System.Drawing.Size(388, 20);
            this.toInspectLabel.TabIndex = 4;
            this.toInspectLabel.Text = "To inspect the file contents for free, click the button below:";
            // 
            // hrLabelControl
            // 
            this.hrLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hrLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.hrLabelControl.LineVisible = true;
            this.hrLabelControl.Location = new System.Drawing.Point(0, 293);
            this.hrLabelControl.Name = "hrLabelControl";
            this.hrLabelControl.Size = new System.Drawing.Size(518, 13);
            this.hrLabelControl.TabIndex = 3;
            // 
            // whyCantOpenLinkLabel
            // 
            this.whyCantOpenLinkLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.whyCantOpenLinkLabel.Appearance.Options.UseFont = true;
            this.whyCantOpenLinkLabel.Location = new System.Drawing.Point(0, 246);
            this.whyCantOpenLinkLabel.Name = "whyCantOpenLinkLabel";
            this.whyCantOpenLinkLabel.Size = new System.Drawing.Size(169, 20);
            this.whyCantOpenLinkLabel.TabIndex = 2;
            this.whyCantOpenLinkLabel.Text = "Why can't I open this file?";
            this.whyCantOpenLinkLabel.Click += new System.EventHandler(this.whyCantViewLinkLabel_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 243, 224);
            this.panelControl2.Appearance.BorderColor = System.Drawing.Color.FromArgb(189, 189, 189);
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.Appearance.Options.UseBorderColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl2.Controls.Add(this.borderlessButton1);
            this.panelControl2.Controls.Add(this.pictureEdit1);
            this.panelControl2.Controls.Add(this.titleLabel);
            this.panelControl2.Location = new System.Drawing.Point(-2, -2);
            this.panelControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1028, 67);
            this.panelControl2.TabIndex = 10;
            // 
            // borderlessButton1
            // 
            this.borderlessButton1.AllowFocus = false;
            this.borderlessButton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.borderlessButton1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.borderlessButton1.Appearance.Options.UseBackColor = true;
            this.borderlessButton1.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.borderlessButton1.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_delete;
            this.borderlessButton1.ImageOptions.SvgImageSize = new System.Drawing.Size(18, 18);
            this.borderlessButton1.Location = new System.Drawing.Point(990, 22);
            this.borderlessButton1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.borderlessButton1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.borderlessButton1.Name = "borderlessButton1";
            this.borderlessButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.borderlessButton1.Size = new System.Drawing.Size(24, 24);
            this.borderlessButton1.TabIndex = 3;
            this.borderlessButton1.TabStop = false;
            this.borderlessButton1.Visible = false;
            this.borderlessButton1.Click += new System.EventHandler(this.borderlessButton1_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(12, 10);
            this.pictureEdit1.MenuManager = this.ribbon;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(48, 48);
            this.pictureEdit1.TabIndex = 1;
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.titleLabel.Appearance.Options.UseFont = true;
            this.titleLabel.Location = new System.Drawing.Point(70, 24);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(483, 20);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Your trial has expired.  You must register File Viewer Plus to open this file.";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.containerPanel);
            this.xtraScrollableControl1.Controls.Add(this.panelControl2);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 161);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(1024, 623);
            this.xtraScrollableControl1.TabIndex = 5;
            // 
            // RegisterToViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1024, 806);
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "RegisterToViewForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "RegisterToViewForm";
            this.Load += new System.EventHandler(this.RegisterToViewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerPanel)).EndInit();
            this.containerPanel.ResumeLayout(false);
            this.containerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
