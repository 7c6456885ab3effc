namespace garnotro.Forms
{
    partial class MsProjectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.saveAsButton = new DevExpress.XtraBars.BarButtonItem();
            this.printButton = new DevExpress.XtraBars.BarButtonItem();
            this.zoomInButton = new DevExpress.XtraBars.BarButtonItem();
            this.zoomOutButton = new DevExpress.XtraBars.BarButtonItem();
            this.zoomFitButton = new DevExpress.XtraBars.BarButtonItem();
            this.zoomActualButton = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.hostPanel1 = new RemObjects.Hydra.HostPanel();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.hostPanel2 = new RemObjects.Hydra.HostPanel();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.hostPanel3 = new RemObjects.Hydra.HostPanel();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.hostPanel4 = new RemObjects.Hydra.HostPanel();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.hostPanel5 = new RemObjects.Hydra.HostPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.saveAsButton,
            this.printButton,
            this.zoomInButton,
            this.zoomOutButton,
            this.zoomFitButton,
            this.zoomActualButton});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 7;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.Size = new System.Drawing.Size(865, 151);
            // 
            // saveAsButton
            // 
            this.saveAsButton.Caption = "Save As";
            this.saveAsButton.Id = 1;
            this.saveAsButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_save_as;
            this.saveAsButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveAsButton.Name = "saveAsButton";
            this.saveAsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAsButton_ItemClick);
            // 
            // printButton
            // 
            this.printButton.Caption = "Print";
            this.printButton.Id = 2;
            this.printButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_print;
            this.printButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.printButton.Name = "printButton";
            this.printButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printButton_ItemClick);
            // 
            // zoomInButton
            // 
            this.zoomInButton.Caption = "Zoom In";
            this.zoomInButton.Id = 3;
            this.zoomInButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_zoom_in;
            this.zoomInButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Oemplus));
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zoomInButton_ItemClick);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.Caption = "Zoom Out";
            this.zoomOutButton.Id = 4;
            this.zoomOutButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_zoom_out;
            this.zoomOutButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.OemMinus));
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zoomOutButton_ItemClick);
            // 
            // zoomFitButton
            // 
            this.zoomFitButton.Caption = "Zoom Fit";
            this.zoomFitButton.Id = 5;
            this.zoomFitButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_zoom_to_extents;
            this.zoomFitButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D0));
            this.zoomFitButton.Name = "zoomFitButton";
            this.zoomFitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zoomFitButton_ItemClick);
            // 
            // zoomActualButton
            // 
            this.zoomActualButton.Caption = "Zoom Actual";
            this.zoomActualButton.Id = 6;
            this.zoomActualButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_zoom_to_actual_size;
            this.zoomActualButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D9));
            this.zoomActualButton.Name = "zoomActualButton";
            this.zoomActualButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zoomActualButton_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Home";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.saveAsButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.printButton);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Common";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.zoomOutButton);
            this.ribbonPageGroup2.ItemLinks.Add(this.zoomInButton);
            this.ribbonPageGroup2.ItemLinks.Add(this.zoomActualButton);
            this.ribbonPageGroup2.ItemLinks.Add(this.zoomFitButton);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "View";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 151);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(865, 512);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5});
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.hostPanel1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(766, 510);
            this.xtraTabPage1.Text = "Gantt";
            // 
            // hostPanel1
            // 
            this.hostPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostPanel1.Location = new System.Drawing.Point(0, 0);
            this.hostPanel1.Name = "hostPanel1";
            this.hostPanel1.ShowBorder = false;
            this.hostPanel1.Size = new System.Drawing.Size(766, 510);
            this.hostPanel1.TabIndex = 0;
            this.hostPanel1.Text = "";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.hostPanel2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(766, 510);
            this.xtraTabPage2.Text = "Resource Sheet";
            // 
            // hostPanel2
            // 
            this.hostPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostPanel2.Location = new System.Drawing.Point(0, 0);
            this.hostPanel2.Name = "hostPanel2";
            this.hostPanel2.ShowBorder = false;
            this.hostPanel2.Size = new System.Drawing.Size(766, 510);
            this.hostPanel2.TabIndex = 1;
            this.hostPanel2.Text = "";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.hostPanel3);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(766, 510);
            this.xtraTabPage3.Text = "Resource Usage";
            // 
            // hostPanel3
            // 
            this.hostPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostPanel3.Location = new System.Drawing.Point(0, 0);
            this.hostPanel3.Name = "hostPanel3";
            this.hostPanel3.ShowBorder = false;
            this.hostPanel3.Size = new System.Drawing.Size(766, 510);
            this.hostPanel3.TabIndex = 1;
            this.hostPanel3.Text = "";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.hostPanel4);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(766, 510);
            this.xtraTabPage4.Text = "Task Sheet";
            // 
            // hostPanel4
            // 
            this.hostPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostPanel4.Location = new System.Drawing.Point(0, 0);
            this.hostPanel4.Name = "hostPanel4";
            this.hostPanel4.ShowBorder = false;
            this.hostPanel4.Size = new System.Drawing.Size(766, 510);
            this.hostPanel4.TabIndex = 1;
            this.hostPanel4.Text = "";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.hostPanel5);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(766, 510);
            this.xtraTabPage5.Text = "Task Usage";
            // 
            // hostPanel5
            // 
            this.hostPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostPanel5.Location = new System.Drawing.Point(0, 0);
            this.hostPanel5.Name = "hostPanel5";
            this.hostPanel5.ShowBorder = false;
            this.hostPanel5.Size = new System.Drawing.Size(766, 510);
            this.hostPanel5.TabIndex = 1;
            this.hostPanel5.Text = "";
            // 
            // MsProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(865, 663);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.ribbon);
            this.Name = "MsProjectForm";
            this.Ribbon = this.ribbon;
            this.Text = "MsProjectForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MsProjectForm_FormClosing);
            this.Load += new System.EventHandler(this.MsProjectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem saveAsButton;
        private DevExpress.XtraBars.BarButtonItem printButton;
        private DevExpress.XtraBars.BarButtonItem zoomInButton;
        private DevExpress.XtraBars.BarButtonItem zoomOutButton;
        private DevExpress.XtraBars.BarButtonItem zoomFitButton;
        private DevExpress.XtraBars.BarButtonItem zoomActualButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private RemObjects.Hydra.HostPanel hostPanel1;
        private RemObjects.Hydra.HostPanel hostPanel2;
        private RemObjects.Hydra.HostPanel hostPanel3;
        private RemObjects.Hydra.HostPanel hostPanel4;
        private RemObjects.Hydra.HostPanel hostPanel5;
    }
}
