using System.Drawing;
using garnotro.Util;

namespace garnotro.Controls
{
    partial class HomeControl2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.btnConvert = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.questionLabel = new DevExpress.XtraEditors.LabelControl();
            this.welcomeLabel = new DevExpress.XtraEditors.LabelControl();
            this.bottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.hyperlinkLabelControl1 = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.helpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton8
            // 
            this.simpleButton8.AllowFocus = false;
            this.simpleButton8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.simpleButton8.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.simpleButton8.Appearance.Options.UseFont = true;
            this.simpleButton8.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.simpleButton8.ImageOptions.ImageToTextIndent = 6;
            this.simpleButton8.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_help;
            this.simpleButton8.ImageOptions.SvgImageSize = new System.Drawing.Size(18, 18);
            this.simpleButton8.Location = new System.Drawing.Point(458, 472);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.simpleButton8.Size = new System.Drawing.Size(108, 32);
            this.simpleButton8.TabIndex = 34;
            this.simpleButton8.Text = "Get Help";
            this.simpleButton8.Visible = false;
            this.simpleButton8.Click += new System.EventHandler(this.simpleButton8_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.AllowFocus = false;
            this.btnConvert.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConvert.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnConvert.Appearance.Options.UseFont = true;
            this.btnConvert.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.btnConvert.ImageOptions.ImageToTextIndent = 12;
            this.btnConvert.ImageOptions.SvgImageSize = new System.Drawing.Size(60, 60);
            this.btnConvert.Location = new System.Drawing.Point(658, 256);
            this.btnConvert.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnConvert.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnConvert.Size = new System.Drawing.Size(200, 200);
            this.btnConvert.TabIndex = 30;
            this.btnConvert.TabStop = false;
            this.btnConvert.Text = "Convert Files";
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.AllowFocus = false;
            this.btnOpen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOpen.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnOpen.Appearance.Options.UseFont = true;
            this.btnOpen.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.btnOpen.ImageOptions.ImageToTextIndent = 12;
            this.btnOpen.ImageOptions.SvgImageSize = new System.Drawing.Size(60, 60);
            this.btnOpen.Location = new System.Drawing.Point(412, 256);
            this.btnOpen.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnOpen.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnOpen.Size = new System.Drawing.Size(200, 200);
            this.btnOpen.TabIndex = 29;
            this.btnOpen.TabStop = false;
            this.btnOpen.Text = "Open a File";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.AllowFocus = false;
            this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBrowse.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnBrowse.Appearance.Options.UseFont = true;
            this.btnBrowse.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.btnBrowse.ImageOptions.ImageToTextIndent = 12;
            this.btnBrowse.ImageOptions.SvgImageSize = new System.Drawing.Size(60, 60);
            this.btnBrowse.Location = new System.Drawing.Point(166, 256);
            this.btnBrowse.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnBrowse.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnBrowse.Size = new System.Drawing.Size(200, 200);
            this.btnBrowse.TabIndex = 28;
            this.btnBrowse.TabStop = false;
            this.btnBrowse.Text = "Browse Files";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // questionLabel
            // 
            this.questionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.questionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.questionLabel.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.questionLabel.Appearance.Options.UseFont = true;
            this.questionLabel.Appearance.Options.UseForeColor = true;
            this.questionLabel.Location = new System.Drawing.Point(259, 186);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(507, 20);
            this.questionLabel.TabIndex = 27;
            this.questionLabel.Text = "Select an option below or drag any file or folder onto this window to open it";
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.welcomeLabel.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.welcomeLabel.Appearance.Options.UseFont = true;
            this.welcomeLabel.Location = new System.Drawing.Point(341, 127);
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Size = new System.Drawing.Size(343, 37);
            this.welcomeLabel.TabIndex = 36;
            this.welcomeLabel.Text = "Welcome to File Viewer Plus";
            // 
            // bottomPanelControl
            // 
            this.bottomPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanelControl.Location = new System.Drawing.Point(0, 594);
            this.bottomPanelControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.bottomPanelControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.bottomPanelControl.Name = "bottomPanelControl";
            this.bottomPanelControl.Size = new System.Drawing.Size(1024, 12);
            this.bottomPanelControl.TabIndex = 37;
            // 
            // hyperlinkLabelControl1
            // 
            this.hyperlinkLabelControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.hyperlinkLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.hyperlinkLabelControl1.Appearance.Options.UseFont = true;
            this.hyperlinkLabelControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkLabelControl1.Location = new System.Drawing.Point(800, 486);
            this.hyperlinkLabelControl1.Name = "hyperlinkLabelControl1";
            this.hyperlinkLabelControl1.Size = new System.Drawing.Size(59, 20);
            this.hyperlinkLabelControl1.TabIndex = 38;
            this.hyperlinkLabelControl1.Text = "Get Help";
            this.hyperlinkLabelControl1.Visible = false;
            this.hyperlinkLabelControl1.Click += new System.EventHandler(this.hyperlinkLabelControl1_Click);
            // 
            // helpPictureEdit
            // 
            this.helpPictureEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.helpPictureEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpPictureEdit.EditValue = global::garnotro.Properties.Resources.icons8_help;
            this.helpPictureEdit.Location = new System.Drawing.Point(771, 187);
            this.helpPictureEdit.Name = "helpPictureEdit";
            this.helpPictureEdit.Properties.AllowFocused = false;
            this.helpPictureEdit.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.helpPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.helpPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.helpPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.helpPictureEdit.Properties.ReadOnly = true;
            this.helpPictureEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.helpPictureEdit.Properties.ShowMenu = false;
            this.helpPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.helpPictureEdit.Size = new System.Drawing.Size(19, 19);
            this.helpPictureEdit.TabIndex = 39;
            this.helpPictureEdit.Click += new System.EventHandler(this.helpPictureEdit_Click);
            // 
            // HomeControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.helpPictureEdit);
            this.Controls.Add(this.bottomPanelControl);
            this.Controls.Add(this.simpleButton8);
            this.Controls.Add(this.welcomeLabel);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.hyperlinkLabelControl1);
            this.Name = "HomeControl2";
            this.Size = new System.Drawing.Size(1024, 606);
            this.Load += new System.EventHandler(this.HomeControl2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SimpleButton btnConvert;
        private DevExpress.XtraEditors.SimpleButton btnOpen;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.LabelControl questionLabel;
        private DevExpress.XtraEditors.LabelControl welcomeLabel;
        private DevExpress.XtraEditors.PanelControl bottomPanelControl;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControl1;
        private DevExpress.XtraEditors.PictureEdit helpPictureEdit;
    }


    internal class MyUltraFlatButtonObjectPainter : DevExpress.Utils.Drawing.UltraFlatButtonObjectPainter
    {
        int BORDER_THICKNESS = 4;
        private Color getBorderColor()
        {
            Color color;
            if (Helper.SkinHelper.CurrentSkinName() == "Dark")
            {
                color = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Lighter");
            }
            else
            {
                color = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint");
            }

            return color;
        }

        protected override Color GetHotBorderColor(DevExpress.Utils.Drawing.ObjectInfoArgs e, bool pressed)
        {
            return getBorderColor();
        }
        protected override void DrawNormalBorder(DevExpress.Utils.Drawing.StyleObjectInfoArgs e)
        {
            e.Cache.Paint.DrawRectangle(e.Graphics, getBorderColor(), DpiUtils.GetScaledDpiValue(BORDER_THICKNESS), e.Bounds);
        }
        protected override void DrawHot(DevExpress.Utils.Drawing.ObjectInfoArgs e, DevExpress.Utils.AppearanceObject style)
        {
            base.DrawHot(e, style);
            e.Cache.Paint.DrawRectangle(e.Graphics, getBorderColor(), DpiUtils.GetScaledDpiValue(BORDER_THICKNESS), e.Bounds);
        }
        protected override void DrawPressed(DevExpress.Utils.Drawing.ObjectInfoArgs e, DevExpress.Utils.AppearanceObject style)
        {
            base.DrawPressed(e, style);
            e.Cache.Paint.DrawRectangle(e.Graphics, getBorderColor(), DpiUtils.GetScaledDpiValue(BORDER_THICKNESS), e.Bounds);
        }
    }
}
