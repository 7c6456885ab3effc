namespace garnotro.Forms
{
    partial class SpreadsheetForm2
    {
        private System.ComponentModel.IContainer components = null;

        // State of the opened document, its save prompts and its load/save outcome.
        private DevExpress.XtraBars.Ribbon.RibbonControl parentRibbon;
        private string currentFilePath;
        private garnotro.Data.FileType currentFileType;
        private garnotro.Data.FileType lastSaveType;
        private string lastSaveFilename;
        private bool showExcelCompatibilityWarning;
        private bool showSaveOverwriteWarning;
        private bool documentLoadFinished;
        private bool loadDocumentError;
        private bool documentSaveError;
        private bool documentSaveInProgress;
        private bool allowMssRatingOnClose;
        private bool oldTableDesignRibbonPageState;
        private bool oldChartsDesignRibbonPageState;
        private bool oldPivotTableAnalyzeRibbonPageState;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private garnotro.Controls.FileInfoControl fileInfoControl;
        private System.WeakReference<IFileOpenedCallbacks> fileOpenCallbacksWeakReference;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.spreadsheetBarController1 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetBarController(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.fileSaveItem1 = new DevExpress.XtraSpreadsheet.UI.FileSaveItem();
            this.fileSaveAsItem1 = new DevExpress.XtraSpreadsheet.UI.FileSaveAsItem();
            this.undoItem1 = new DevExpress.XtraSpreadsheet.UI.UndoItem();
            this.redoItem1 = new DevExpress.XtraSpreadsheet.UI.RedoItem();
            this.printItem1 = new DevExpress.XtraSpreadsheet.UI.PrintItem();
            this.printPreviewItem1 = new DevExpress.XtraSpreadsheet.UI.PrintPreviewItem();
            this.showDocumentPropertiesFormItem1 = new DevExpress.XtraSpreadsheet.UI.ShowDocumentPropertiesFormItem();
            this.filePathBarStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.fileRibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.commonRibbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.printRibbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.homeRibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.propertiesRibbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.tableToolsDesignRibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.chartsDesignRibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pivotTableAnalyzeRibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.tableToolsRibbonPageCategory1 = new DevExpress.XtraSpreadsheet.UI.TableToolsRibbonPageCategory();
            this.chartToolsRibbonPageCategory1 = new DevExpress.XtraSpreadsheet.UI.ChartToolsRibbonPageCategory();
            this.pivotTableToolsRibbonPageCategory1 = new DevExpress.XtraSpreadsheet.UI.PivotTableToolsRibbonPageCategory();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            //
            // spreadsheetControl1
            //
            this.spreadsheetControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadsheetControl1.Location = new System.Drawing.Point(0, 112);
            this.spreadsheetControl1.Name = "spreadsheetControl1";
            this.spreadsheetControl1.Size = new System.Drawing.Size(1000, 506);
            this.spreadsheetControl1.TabIndex = 0;
            this.spreadsheetControl1.DocumentLoaded += new System.EventHandler(this.spreadsheetControl1_DocumentLoaded);
            this.spreadsheetControl1.InvalidFormatException += this.spreadsheetControl1_InvalidFormatException;
            this.spreadsheetControl1.UnhandledException += this.spreadsheetControl1_UnhandledException;
            this.spreadsheetControl1.ContentChanged += new System.EventHandler(this.spreadsheetControl1_ContentChanged);
            this.spreadsheetControl1.UpdateUI += new System.EventHandler(this.spreadsheetControl1_UpdateUI);
            //
            // items
            //
            this.fileSaveItem1.Name = "fileSaveItem1";
            this.fileSaveAsItem1.Name = "fileSaveAsItem1";
            this.undoItem1.Name = "undoItem1";
            this.redoItem1.Name = "redoItem1";
            this.printItem1.Name = "printItem1";
            this.printPreviewItem1.Name = "printPreviewItem1";
            this.showDocumentPropertiesFormItem1.Name = "showDocumentPropertiesFormItem1";
            this.filePathBarStaticItem1.Name = "filePathBarStaticItem1";
            //
            // spreadsheetBarController1
            //
            this.spreadsheetBarController1.BarItems.Add(this.fileSaveItem1);
            this.spreadsheetBarController1.BarItems.Add(this.fileSaveAsItem1);
            this.spreadsheetBarController1.BarItems.Add(this.undoItem1);
            this.spreadsheetBarController1.BarItems.Add(this.redoItem1);
            this.spreadsheetBarController1.BarItems.Add(this.printItem1);
            this.spreadsheetBarController1.BarItems.Add(this.printPreviewItem1);
            this.spreadsheetBarController1.BarItems.Add(this.showDocumentPropertiesFormItem1);
            this.spreadsheetBarController1.Control = this.spreadsheetControl1;
            //
            // toolTipController1
            //
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            //
            // ribbon pages
            //
            this.commonRibbonPageGroup1.ItemLinks.Add(this.fileSaveItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.fileSaveAsItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.undoItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.redoItem1);
            this.commonRibbonPageGroup1.Name = "commonRibbonPageGroup1";
            this.printRibbonPageGroup1.ItemLinks.Add(this.printItem1);
            this.printRibbonPageGroup1.ItemLinks.Add(this.printPreviewItem1);
            this.printRibbonPageGroup1.Name = "printRibbonPageGroup1";
            this.printRibbonPageGroup1.Text = "Print";
            this.fileRibbonPage1.Groups.Add(this.commonRibbonPageGroup1);
            this.fileRibbonPage1.Groups.Add(this.printRibbonPageGroup1);
            this.fileRibbonPage1.Name = "fileRibbonPage1";
            this.propertiesRibbonPageGroup1.ItemLinks.Add(this.showDocumentPropertiesFormItem1);
            this.propertiesRibbonPageGroup1.Name = "propertiesRibbonPageGroup1";
            this.propertiesRibbonPageGroup1.Text = "Properties";
            this.homeRibbonPage1.Groups.Add(this.propertiesRibbonPageGroup1);
            this.homeRibbonPage1.Name = "homeRibbonPage1";
            // The contextual pages of the table, chart and pivot table tools.
            this.tableToolsDesignRibbonPage1.Name = "tableToolsDesignRibbonPage1";
            this.tableToolsDesignRibbonPage1.Text = "Design";
            this.tableToolsDesignRibbonPage1.Visible = false;
            this.chartsDesignRibbonPage1.Name = "chartsDesignRibbonPage1";
            this.chartsDesignRibbonPage1.Text = "Design";
            this.chartsDesignRibbonPage1.Visible = false;
            this.pivotTableAnalyzeRibbonPage1.Name = "pivotTableAnalyzeRibbonPage1";
            this.pivotTableAnalyzeRibbonPage1.Text = "Analyze";
            this.pivotTableAnalyzeRibbonPage1.Visible = false;
            this.tableToolsRibbonPageCategory1.Pages.Add(this.tableToolsDesignRibbonPage1);
            this.chartToolsRibbonPageCategory1.Pages.Add(this.chartsDesignRibbonPage1);
            this.pivotTableToolsRibbonPageCategory1.Pages.Add(this.pivotTableAnalyzeRibbonPage1);
            //
            // ribbonControl1
            //
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileSaveItem1,
            this.fileSaveAsItem1,
            this.undoItem1,
            this.redoItem1,
            this.printItem1,
            this.printPreviewItem1,
            this.showDocumentPropertiesFormItem1,
            this.filePathBarStaticItem1});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 8;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.fileRibbonPage1,
            this.homeRibbonPage1});
            this.ribbonControl1.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.tableToolsRibbonPageCategory1,
            this.chartToolsRibbonPageCategory1,
            this.pivotTableToolsRibbonPageCategory1});
            this.ribbonControl1.Size = new System.Drawing.Size(1000, 112);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            //
            // ribbonStatusBar1
            //
            this.ribbonStatusBar1.ItemLinks.Add(this.filePathBarStaticItem1);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 618);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1000, 22);
            //
            // SpreadsheetForm2
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.spreadsheetControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "SpreadsheetForm2";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "SpreadsheetForm2";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetBarController spreadsheetBarController1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraSpreadsheet.UI.FileSaveItem fileSaveItem1;
        private DevExpress.XtraSpreadsheet.UI.FileSaveAsItem fileSaveAsItem1;
        private DevExpress.XtraSpreadsheet.UI.UndoItem undoItem1;
        private DevExpress.XtraSpreadsheet.UI.RedoItem redoItem1;
        private DevExpress.XtraSpreadsheet.UI.PrintItem printItem1;
        private DevExpress.XtraSpreadsheet.UI.PrintPreviewItem printPreviewItem1;
        private DevExpress.XtraSpreadsheet.UI.ShowDocumentPropertiesFormItem showDocumentPropertiesFormItem1;
        private DevExpress.XtraBars.BarStaticItem filePathBarStaticItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPage fileRibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup commonRibbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup printRibbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPage homeRibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup propertiesRibbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPage tableToolsDesignRibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPage chartsDesignRibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPage pivotTableAnalyzeRibbonPage1;
        private DevExpress.XtraSpreadsheet.UI.TableToolsRibbonPageCategory tableToolsRibbonPageCategory1;
        private DevExpress.XtraSpreadsheet.UI.ChartToolsRibbonPageCategory chartToolsRibbonPageCategory1;
        private DevExpress.XtraSpreadsheet.UI.PivotTableToolsRibbonPageCategory pivotTableToolsRibbonPageCategory1;
    }
}
