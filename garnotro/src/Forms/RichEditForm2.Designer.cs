namespace garnotro.Forms
{
    partial class RichEditForm2
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.undoItem1 = new DevExpress.XtraRichEdit.UI.UndoItem();
            this.redoItem1 = new DevExpress.XtraRichEdit.UI.RedoItem();
            this.fileSaveItem1 = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            this.fileSaveAsItem1 = new DevExpress.XtraRichEdit.UI.FileSaveAsItem();
            this.printItem1 = new DevExpress.XtraRichEdit.UI.PrintItem();
            this.printPreviewItem1 = new DevExpress.XtraRichEdit.UI.PrintPreviewItem();
            this.showDocumentPropertiesFormItem1 = new DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem();
            this.enableSpellCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.zoomBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.fileRibbonPage1 = new DevExpress.XtraRichEdit.UI.FileRibbonPage();
            this.commonRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup();
            this.homeRibbonPage1 = new DevExpress.XtraRichEdit.UI.HomeRibbonPage();
            this.proofingRibbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.tableToolsRibbonPageCategory1 = new DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory();
            this.tableDesignRibbonPage1 = new DevExpress.XtraRichEdit.UI.TableDesignRibbonPage();
            this.floatingPictureToolsRibbonPageCategory1 = new DevExpress.XtraRichEdit.UI.FloatingPictureToolsRibbonPageCategory();
            this.floatingPictureToolsFormatPage1 = new DevExpress.XtraRichEdit.UI.FloatingPictureToolsFormatPage();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.richEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
            this.spellChecker1 = new DevExpress.XtraSpellChecker.SpellChecker();
            this.richEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.undoItem1,
            this.redoItem1,
            this.fileSaveItem1,
            this.fileSaveAsItem1,
            this.printItem1,
            this.printPreviewItem1,
            this.showDocumentPropertiesFormItem1,
            this.enableSpellCheckItem,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barStaticItem4,
            this.barStaticItem5,
            this.zoomBarEditItem});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 13;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.tableToolsRibbonPageCategory1,
            this.floatingPictureToolsRibbonPageCategory1});
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.fileRibbonPage1,
            this.homeRibbonPage1});
            this.ribbonControl1.Size = new System.Drawing.Size(900, 115);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            // 
            // enableSpellCheckItem
            // 
            this.enableSpellCheckItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.enableSpellCheckItem.Name = "enableSpellCheckItem";
            this.enableSpellCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.enableSpellCheckItem_CheckedChanged);
            // 
            // barStaticItem1 .. barStaticItem5: page, words, line, column
            // 
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem5.Name = "barStaticItem5";
            // 
            // zoomBarEditItem
            // 
            this.zoomBarEditItem.Caption = "100%";
            this.zoomBarEditItem.Name = "zoomBarEditItem";
            this.zoomBarEditItem.EditValueChanged += new System.EventHandler(this.zoomBarEditItem_EditValueChanged);
            // 
            // fileRibbonPage1
            // 
            this.fileRibbonPage1.Groups.Add(this.commonRibbonPageGroup1);
            this.fileRibbonPage1.Name = "fileRibbonPage1";
            // 
            // commonRibbonPageGroup1
            // 
            this.commonRibbonPageGroup1.ItemLinks.Add(this.undoItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.redoItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.fileSaveItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.fileSaveAsItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.printItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.printPreviewItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.showDocumentPropertiesFormItem1);
            this.commonRibbonPageGroup1.Name = "commonRibbonPageGroup1";
            // 
            // homeRibbonPage1
            // 
            this.homeRibbonPage1.Groups.Add(this.proofingRibbonPageGroup1);
            this.homeRibbonPage1.Name = "homeRibbonPage1";
            // 
            // proofingRibbonPageGroup1
            // 
            this.proofingRibbonPageGroup1.ItemLinks.Add(this.enableSpellCheckItem);
            this.proofingRibbonPageGroup1.Name = "proofingRibbonPageGroup1";
            this.proofingRibbonPageGroup1.Text = "Proofing";
            // 
            // tableToolsRibbonPageCategory1, floatingPictureToolsRibbonPageCategory1
            // 
            this.tableToolsRibbonPageCategory1.Pages.Add(this.tableDesignRibbonPage1);
            this.tableDesignRibbonPage1.Name = "tableDesignRibbonPage1";
            this.floatingPictureToolsRibbonPageCategory1.Pages.Add(this.floatingPictureToolsFormatPage1);
            this.floatingPictureToolsFormatPage1.Name = "floatingPictureToolsFormatPage1";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem2);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem4);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem5);
            this.ribbonStatusBar1.ItemLinks.Add(this.zoomBarEditItem);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 628);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(900, 22);
            // 
            // richEditControl1
            // 
            this.richEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl1.Location = new System.Drawing.Point(0, 115);
            this.richEditControl1.Name = "richEditControl1";
            this.richEditControl1.Size = new System.Drawing.Size(900, 513);
            this.richEditControl1.SpellChecker = this.spellChecker1;
            this.richEditControl1.TabIndex = 0;
            this.richEditControl1.ModifiedChanged += new System.EventHandler(this.richEditControl1_ModifiedChanged);
            this.richEditControl1.UnhandledException += new DevExpress.XtraRichEdit.RichEditUnhandledExceptionEventHandler(this.richEditControl1_UnhandledException);
            this.richEditControl1.InvalidFormatException += new DevExpress.XtraRichEdit.RichEditInvalidFormatExceptionEventHandler(this.richEditControl1_InvalidFormatException);
            this.richEditControl1.DocumentLoaded += new System.EventHandler(this.richEditControl1_DocumentLoaded);
            this.richEditControl1.ContentChanged += new System.EventHandler(this.richEditControl1_ContentChanged);
            this.richEditControl1.ZoomChanged += new System.EventHandler(this.richEditControl1_ZoomChanged);
            this.richEditControl1.UpdateUI += new System.EventHandler(this.richEditControl1_UpdateUI);
            // 
            // richEditBarController1
            // 
            this.richEditBarController1.BarItems.AddRange(new DevExpress.XtraRichEdit.UI.RichEditCommandBarButtonItem[] {
            this.undoItem1,
            this.redoItem1,
            this.fileSaveItem1,
            this.fileSaveAsItem1,
            this.printItem1,
            this.printPreviewItem1,
            this.showDocumentPropertiesFormItem1});
            this.richEditBarController1.Control = this.richEditControl1;
            // 
            // RichEditForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.richEditControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "RichEditForm2";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "RichEditForm2";
            this.Load += new System.EventHandler(this.RichEditForm2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraRichEdit.UI.UndoItem undoItem1;
        private DevExpress.XtraRichEdit.UI.RedoItem redoItem1;
        private DevExpress.XtraRichEdit.UI.FileSaveItem fileSaveItem1;
        private DevExpress.XtraRichEdit.UI.FileSaveAsItem fileSaveAsItem1;
        private DevExpress.XtraRichEdit.UI.PrintItem printItem1;
        private DevExpress.XtraRichEdit.UI.PrintPreviewItem printPreviewItem1;
        private DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem showDocumentPropertiesFormItem1;
        private DevExpress.XtraBars.BarCheckItem enableSpellCheckItem;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        private DevExpress.XtraBars.BarEditItem zoomBarEditItem;
        private DevExpress.XtraRichEdit.UI.FileRibbonPage fileRibbonPage1;
        private DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup commonRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.HomeRibbonPage homeRibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup proofingRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory tableToolsRibbonPageCategory1;
        private DevExpress.XtraRichEdit.UI.TableDesignRibbonPage tableDesignRibbonPage1;
        private DevExpress.XtraRichEdit.UI.FloatingPictureToolsRibbonPageCategory floatingPictureToolsRibbonPageCategory1;
        private DevExpress.XtraRichEdit.UI.FloatingPictureToolsFormatPage floatingPictureToolsFormatPage1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl1;
        private DevExpress.XtraSpellChecker.SpellChecker spellChecker1;
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;

        // The window's state.
        private DevExpress.XtraBars.Ribbon.RibbonControl parentRibbon;
        private string currentFilePath;
        private garnotro.Data.FileType currentFileType, lastSaveType;
        private bool showWordCompatibilityWarning, showSaveOverwriteWarning, documentLoadFinished, loadDocumentError;
        private bool documentSaveInProgress, documentSaveError, allowMssRatingOnClose, isCultureSpecificDicLoaded;
        private bool oldTableDesignRibbonPageState, oldPictureToolsRibbonPageState;
        private System.WeakReference<IFileOpenedCallbacks> fileOpenCallbacksWeakReference;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private garnotro.Controls.FileInfoControl fileInfoControl;
    }
}
