namespace garnotro.Forms
{
    partial class SourceCodeForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.saveBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.saveAsBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.undoBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.redoBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.copyBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.pasteBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.cutBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.printBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.optSyntaxTreeBarCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.optLineNumbersBarCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.optRulerBarCheckItem3 = new DevExpress.XtraBars.BarCheckItem();
            this.optCodeFoldingBarCheckItem4 = new DevExpress.XtraBars.BarCheckItem();
            this.optWordWrapBarCheckItem5 = new DevExpress.XtraBars.BarCheckItem();
            this.findBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.findNextBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.hostPanel1 = new RemObjects.Hydra.HostPanel();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.ribbon.SearchEditItem,
            this.saveBarButtonItem1,
            this.saveAsBarButtonItem1,
            this.undoBarButtonItem1,
            this.redoBarButtonItem1,
            this.copyBarButtonItem1,
            this.pasteBarButtonItem1,
            this.cutBarButtonItem1,
            this.selectAllBarButtonItem1,
            this.printBarButtonItem1,
            this.optSyntaxTreeBarCheckItem1,
            this.optLineNumbersBarCheckItem2,
            this.optRulerBarCheckItem3,
            this.optCodeFoldingBarCheckItem4,
            this.optWordWrapBarCheckItem5,
            this.findBarButtonItem1,
            this.findNextBarButtonItem1});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 19;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.Size = new System.Drawing.Size(945, 148);
            // 
            // saveBarButtonItem1
            // 
            this.saveBarButtonItem1.Caption = "Save";
            this.saveBarButtonItem1.Id = 1;
            this.saveBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_save;
            this.saveBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveBarButtonItem1.Name = "saveBarButtonItem1";
            this.saveBarButtonItem1.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            this.saveBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveBarButtonItem1_ItemClick);
            // 
            // saveAsBarButtonItem1
            // 
            this.saveAsBarButtonItem1.Caption = "Save As";
            this.saveAsBarButtonItem1.Id = 2;
            this.saveAsBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_save_as;
            this.saveAsBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.S));
            this.saveAsBarButtonItem1.Name = "saveAsBarButtonItem1";
            this.saveAsBarButtonItem1.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            this.saveAsBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAsBarButtonItem1_ItemClick);
            // 
            // undoBarButtonItem1
            // 
            this.undoBarButtonItem1.Caption = "Undo";
            this.undoBarButtonItem1.Id = 3;
            this.undoBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_undo;
            this.undoBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.undoBarButtonItem1.Name = "undoBarButtonItem1";
            this.undoBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.undoBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undoBarButtonItem1_ItemClick);
            // 
            // redoBarButtonItem1
            // 
            this.redoBarButtonItem1.Caption = "Redo";
            this.redoBarButtonItem1.Id = 4;
            this.redoBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_redo;
            this.redoBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.redoBarButtonItem1.Name = "redoBarButtonItem1";
            this.redoBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.redoBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.redoBarButtonItem1_ItemClick);
            // 
            // copyBarButtonItem1
            // 
            this.copyBarButtonItem1.Caption = "Copy";
            this.copyBarButtonItem1.Id = 6;
            this.copyBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_copy_to_clipboard;
            this.copyBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.copyBarButtonItem1.Name = "copyBarButtonItem1";
            this.copyBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.copyBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyBarButtonItem1_ItemClick);
            // 
            // pasteBarButtonItem1
            // 
            this.pasteBarButtonItem1.Caption = "Paste";
            this.pasteBarButtonItem1.Id = 7;
            this.pasteBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_paste;
            this.pasteBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.pasteBarButtonItem1.Name = "pasteBarButtonItem1";
            this.pasteBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.pasteBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteBarButtonItem1_ItemClick);
            // 
            // cutBarButtonItem1
            // 
            this.cutBarButtonItem1.Caption = "Cut";
            this.cutBarButtonItem1.Id = 8;
            this.cutBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_scissors;
            this.cutBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
            this.cutBarButtonItem1.Name = "cutBarButtonItem1";
            this.cutBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.cutBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cutBarButtonItem1_ItemClick);
            // 
            // selectAllBarButtonItem1
            // 
            this.selectAllBarButtonItem1.Caption = "Select All";
            this.selectAllBarButtonItem1.Id = 9;
            this.selectAllBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_select_all;
            this.selectAllBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
            this.selectAllBarButtonItem1.Name = "selectAllBarButtonItem1";
            this.selectAllBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.selectAllBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAllBarButtonItem1_ItemClick);
            // 
            // printBarButtonItem1
            // 
            this.printBarButtonItem1.Caption = "Print";
            this.printBarButtonItem1.Id = 10;
            this.printBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_print;
            this.printBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.printBarButtonItem1.Name = "printBarButtonItem1";
            this.printBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printBarButtonItem1_ItemClick);
            // 
            // optSyntaxTreeBarCheckItem1
            // 
            this.optSyntaxTreeBarCheckItem1.Caption = "Syntax Tree";
            this.optSyntaxTreeBarCheckItem1.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.optSyntaxTreeBarCheckItem1.Id = 12;
            this.optSyntaxTreeBarCheckItem1.Name = "optSyntaxTreeBarCheckItem1";
            this.optSyntaxTreeBarCheckItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.optSyntaxTreeBarCheckItem1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.optSyntaxTreeBarCheckItem1_CheckedChanged);
            // 
            // optLineNumbersBarCheckItem2
            // 
            this.optLineNumbersBarCheckItem2.Caption = "Line Numbers";
            this.optLineNumbersBarCheckItem2.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.optLineNumbersBarCheckItem2.Id = 13;
            this.optLineNumbersBarCheckItem2.Name = "optLineNumbersBarCheckItem2";
            this.optLineNumbersBarCheckItem2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.optLineNumbersBarCheckItem2_CheckedChanged);
            // 
            // optRulerBarCheckItem3
            // 
            this.optRulerBarCheckItem3.Caption = "Ruler";
            this.optRulerBarCheckItem3.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.optRulerBarCheckItem3.Id = 14;
            this.optRulerBarCheckItem3.Name = "optRulerBarCheckItem3";
            this.optRulerBarCheckItem3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.optRulerBarCheckItem3_CheckedChanged);
            // 
            // optCodeFoldingBarCheckItem4
            // 
            this.optCodeFoldingBarCheckItem4.Caption = "Code Folding";
            this.optCodeFoldingBarCheckItem4.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.optCodeFoldingBarCheckItem4.Id = 15;
            this.optCodeFoldingBarCheckItem4.Name = "optCodeFoldingBarCheckItem4";
            this.optCodeFoldingBarCheckItem4.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.optCodeFoldingBarCheckItem4_CheckedChanged);
            // 
            // optWordWrapBarCheckItem5
            // 
            this.optWordWrapBarCheckItem5.Caption = "Word Wrap";
            this.optWordWrapBarCheckItem5.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.optWordWrapBarCheckItem5.Id = 16;
            this.optWordWrapBarCheckItem5.Name = "optWordWrapBarCheckItem5";
            this.optWordWrapBarCheckItem5.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.optWordWrapBarCheckItem5_CheckedChanged);
            // 
            // findBarButtonItem1
            // 
            this.findBarButtonItem1.Caption = "Find";
            this.findBarButtonItem1.Id = 17;
            this.findBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_find;
            this.findBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.findBarButtonItem1.Name = "findBarButtonItem1";
            this.findBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.findBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.findBarButtonItem1_ItemClick);
            // 
            // findNextBarButtonItem1
            // 
            this.findNextBarButtonItem1.Caption = "Find Next";
            this.findNextBarButtonItem1.Id = 18;
            this.findNextBarButtonItem1.ImageOptions.SvgImage = global::garnotro.Properties.Resources.icons8_find_next;
            this.findNextBarButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            this.findNextBarButtonItem1.Name = "findNextBarButtonItem1";
            this.findNextBarButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.findNextBarButtonItem1.ShortcutKeyDisplayString = "F3";
            this.findNextBarButtonItem1.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            this.findNextBarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.findNextBarButtonItem1_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Home";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.saveBarButtonItem1);
            this.ribbonPageGroup1.ItemLinks.Add(this.saveAsBarButtonItem1);
            this.ribbonPageGroup1.ItemLinks.Add(this.printBarButtonItem1);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Common";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.undoBarButtonItem1);
            this.ribbonPageGroup3.ItemLinks.Add(this.redoBarButtonItem1);
            this.ribbonPageGroup3.ItemLinks.Add(this.cutBarButtonItem1);
            this.ribbonPageGroup3.ItemLinks.Add(this.copyBarButtonItem1);
            this.ribbonPageGroup3.ItemLinks.Add(this.pasteBarButtonItem1);
            this.ribbonPageGroup3.ItemLinks.Add(this.selectAllBarButtonItem1);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Edit";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.findBarButtonItem1);
            this.ribbonPageGroup4.ItemLinks.Add(this.findNextBarButtonItem1);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Search";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.optSyntaxTreeBarCheckItem1);
            this.ribbonPageGroup2.ItemLinks.Add(this.optLineNumbersBarCheckItem2);
            this.ribbonPageGroup2.ItemLinks.Add(this.optRulerBarCheckItem3);
            this.ribbonPageGroup2.ItemLinks.Add(this.optCodeFoldingBarCheckItem4);
            this.ribbonPageGroup2.ItemLinks.Add(this.optWordWrapBarCheckItem5);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "View";
            // 
            // hostPanel1
            // 
            this.hostPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostPanel1.Location = new System.Drawing.Point(0, 148);
            this.hostPanel1.Name = "hostPanel1";
            this.hostPanel1.ShowText = false;
            this.hostPanel1.Size = new System.Drawing.Size(945, 490);
            this.hostPanel1.TabIndex = 0;
            this.hostPanel1.Text = "";
            this.hostPanel1.Resize += new System.EventHandler(this.hostPanel1_Resize);
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.ItemLinks.Add(this.saveBarButtonItem1);
            this.applicationMenu1.ItemLinks.Add(this.saveAsBarButtonItem1);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbon;
            // 
            // SourceCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(945, 638);
            this.Controls.Add(this.hostPanel1);
            this.Controls.Add(this.ribbon);
            this.Name = "SourceCodeForm";
            this.Ribbon = this.ribbon;
            this.Text = "SourceCodeForm";
            this.Activated += new System.EventHandler(this.SourceCodeForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SourceCodeForm_FormClosing);
            this.Load += new System.EventHandler(this.SourceCodeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem saveBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem saveAsBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem undoBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem redoBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem copyBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem pasteBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem cutBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem selectAllBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem printBarButtonItem1;
        private DevExpress.XtraBars.BarCheckItem optSyntaxTreeBarCheckItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarCheckItem optLineNumbersBarCheckItem2;
        private DevExpress.XtraBars.BarCheckItem optRulerBarCheckItem3;
        private DevExpress.XtraBars.BarCheckItem optCodeFoldingBarCheckItem4;
        private DevExpress.XtraBars.BarCheckItem optWordWrapBarCheckItem5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private RemObjects.Hydra.HostPanel hostPanel1;
        private DevExpress.XtraBars.BarButtonItem findBarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem findNextBarButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
    }
}
