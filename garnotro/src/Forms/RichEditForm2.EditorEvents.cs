/*
 * Handles the form's editor events. It keeps the ribbon zoom item and the view's zoom factor in
 * step, saves the spell-check toggle to local settings, and fills the status bar with the page,
 * line, column and word counts. It also brings the table or picture tools ribbon page to the front
 * when that page first appears. Layout and UI work is posted with BeginInvoke so that it runs
 * after the raising event has returned. Line and column values come from
 * RichEditCustomLayoutVisitor walking the layout pages one at a time.
 */
using DevExpress.Utils;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraSpellChecker;
using garnotro.Helper;
using garnotro.Resources;


namespace garnotro.Forms
{
    public partial class RichEditForm2 : DevExpress.XtraBars.Ribbon.RibbonForm,
		IFileTypeOpener, garnotro.Helper.IFileInfoLoaderCallbacks
    {
        /// <summary>
        /// Maps zoom item indexes 0 to 8 to a zoom factor. Any other index, and any value that is
        /// not an int, falls back to 1, which is 100%. For example, index 5 gives 1.25, so the
        /// caption becomes "125%".
        /// </summary>
        private void zoomBarEditItem_EditValueChanged(object sender, EventArgs e) {
            float zoomFactor;
            object editValue = zoomBarEditItem.EditValue;
            // EditValue may be null or of another type, so -1 is used to send it to the default
            // case.
            int zoomIndex = editValue is int ? (int)editValue : -1;
            switch(zoomIndex) {
                case 0:
                    zoomFactor = 0.1f;
                    break;
                case 1:
                    zoomFactor = 0.25f;
                    break;
                case 2:
                    zoomFactor = 0.5f;
                    break;
                case 3:
                    zoomFactor = 0.75f;
                    break;
                case 4:
                    zoomFactor = 1;
                    break;
                case 5:
                    zoomFactor = 1.25f;
                    break;
                case 6:
                    zoomFactor = 1.5f;
                    break;
                case 7:
                    zoomFactor = 2;
                    break;
                case 8:
                    zoomFactor = 5;
                    break;
                default:
                    zoomFactor = 1;
                    break;
            }
            richEditControl1.ActiveView.ZoomFactor = zoomFactor;
            zoomBarEditItem.Caption = string.Format("{0}%", 100 * zoomFactor);
        }

        /// <summary>
        /// Does the reverse mapping by picking the highest index whose factor is at or below the
        /// current zoom. A zoom of 1.3 shows index 5 (125%) while the view keeps 1.3. Factors below
        /// 0.1 fall back to index 4.
        /// </summary>
        private void richEditControl1_ZoomChanged(object sender, EventArgs e) {
            var zoomFactor = richEditControl1.ActiveView.ZoomFactor;
            if(zoomFactor >= 5)
                zoomBarEditItem.EditValue = 8;
            else if(zoomFactor >= 2)
                zoomBarEditItem.EditValue = 7;
            else if(zoomFactor >= 1.5)
                zoomBarEditItem.EditValue = 6;
            else if(zoomFactor >= 1.25)
                zoomBarEditItem.EditValue = 5;
            else if(zoomFactor >= 1)
                zoomBarEditItem.EditValue = 4;
            else if(zoomFactor >= 0.75)
                zoomBarEditItem.EditValue = 3;
            else if(zoomFactor >= 0.5)
                zoomBarEditItem.EditValue = 2;
            else if(zoomFactor >= 0.25)
                zoomBarEditItem.EditValue = 1;
            else if(zoomFactor >= 0.1)
                zoomBarEditItem.EditValue = 0;
            else zoomBarEditItem.EditValue = 4; //default value

        }


        /// <summary>
        /// Saves the choice at once so it persists. When checked, text is checked as you type; when
        /// unchecked, the checker is left in on-demand mode.
        /// </summary>
        private void enableSpellCheckItem_CheckedChanged(object sender, ItemClickEventArgs e) {
            Globals.LocalSettings.TextEnableSpellCheck = enableSpellCheckItem.Checked;
            SettingsHelper.SaveLocalSettings(Globals.LocalSettings);
            richEditControl1.SpellChecker.SpellCheckMode = enableSpellCheckItem.Checked ? SpellCheckMode.AsYouType : SpellCheckMode.OnDemand;
        }


        private void DocumentLayout_DocumentFormatted(object sender, EventArgs e) {
            // Runs after the formatting event returns. The Visible check skips all work while the
            // form is hidden.
            this.BeginInvoke(new MethodInvoker(() => {
                if(this.Visible) {
                    // Create a visitor and pass it the document being displayed
                    // in the Rich Edit control
                    RichEditCustomLayoutVisitor visitor = new RichEditCustomLayoutVisitor(this.richEditControl1.Document);

                    // Get visually formatted pages
                    var formattedPages = richEditControl1.ActiveView.GetVisiblePageLayoutInfos();
                    // Only the currently visible pages are visited here, while the selection
                    // handler scans from the first page.
                    for(int i = 0; i < formattedPages.Count; i++) {
                        // Call the visitor's reset method, so it can be reused
                        // to visit another page.
                        visitor.Reset();

                        // Visit the page
                        visitor.Visit(richEditControl1.DocumentLayout.GetPage(formattedPages[i].PageIndex));
                    }
                    // The word count is refreshed after every formatting pass, and each refresh
                    // walks the whole document.
                    UpdateStaticItems(richEditControl1);
                }
            }));
        }

        /// <summary>
        /// Does nothing until layout formatting is complete, so the page and position captions can
        /// lag behind the caret until then.
        /// </summary>
        private void richEditControl1_SelectionChanged(object sender, EventArgs e) {
            // get sender as RichEdit control
            RichEditControl richEdit = sender as RichEditControl;
            // if the document layout is formatted, show the current page and
            // the total page count
            if(richEdit.DocumentLayout.IsDocumentFormattingCompleted) {
                // Get the current printLayout page index where the caret is located
                var currentPageIndex = richEdit.Views.PrintLayoutView.CurrentPageIndex;
                // CurrentPageIndex is zero-based, so 1 is added: the first page shows as page 1.
                barStaticItem1.Caption = String.Format(strings.TextStatusBarPage, currentPageIndex + 1, GetPageCount(richEditControl1));

                // for current row and column, visit the pages until the caret position is found
                RichEditCustomLayoutVisitor visitor = new RichEditCustomLayoutVisitor(richEdit.Document);

                // Scans the pages in order and stops at the first page where the visitor finds the
                // caret. Reset clears the visitor's state between pages.
                for(int i = 0; i < richEdit.DocumentLayout.GetPageCount(); i++) {
                    // Call the visitor's reset method, so it can be reused
                    // to visit another page.
                    visitor.Reset();

                    LayoutPage page = richEdit.DocumentLayout.GetPage(i);
                    visitor.Visit(page);
                    // if visit the page find current position, then iterate
                    // immediately exit
                    if(visitor.IsFound) {
                        break;
                    }
                }
                // if visitor find the cursor postion then send the postion 
                // to the two static items
                if(visitor.IsFound) {
                    // If no page held the caret, the line and column captions keep their previous
                    // text.
                    barStaticItem4.Caption = String.Format(strings.TextStatusBarLine, visitor.RowIndex);
                    barStaticItem5.Caption = String.Format(strings.TextStatusBarColumn, visitor.ColIndex);
                }
            }
        }
        /// <summary>
        /// Feeds every document element to a StatisticsVisitor. Any exception makes the method
        /// return 0, so a failure never stops the status bar update.
        /// </summary>
        private int GetWordCount(RichEditControl richEdit) {
            try {
                DocumentIterator iterator = new DocumentIterator(richEdit.Document, true);

                // Create and pass a document visitor to the iterator
                StatisticsVisitor visitor = new StatisticsVisitor();
                while(iterator.MoveNext()) {
                    iterator.Current.Accept(visitor);
                }
                // Return the document word count
                return visitor.WordCount;
            }
            catch(Exception) {
            }
            return 0;
        }

        /// <summary>
        /// Counts the pages of the current document layout.
        /// </summary>
        private int GetPageCount(RichEditControl richEdit) {
            return richEdit.DocumentLayout.GetPageCount();
        }

        private void UpdateStaticItems(RichEditControl richEdit) {
            // Update the static item with the word count of the document
            barStaticItem2.Caption = String.Format(strings.TextStatusBarWords, GetWordCount(richEdit));
        }

        //IFileTypeOpener
        public bool AllowRatingFlowOnClose() {
            // Returns the stored allowMssRatingOnClose flag unchanged.
            return allowMssRatingOnClose;
        }

		private void richEditControl1_UpdateUI(object sender, EventArgs e)
		{
            // BeginInvoke needs a window handle, so updates that arrive before the handle is
            // created are dropped.
            if (!IsHandleCreated)
                return;
			this.richEditControl1.BeginInvoke((Action)(() =>
				{
				   bool TableDesignRibbonPageIsVisible = this.tableDesignRibbonPage1.Visible;
					// Acts only when the page goes from hidden to visible, as tracked in
					// oldTableDesignRibbonPageState. This lets the user move to another page
					// without being pulled back on every UI update.
					if (TableDesignRibbonPageIsVisible && TableDesignRibbonPageIsVisible != oldTableDesignRibbonPageState)
					{
                        //Parent-Form may be mssRatedform, so use its Ribbon-Frame
                        if (null != this.parentRibbon) { 
				            // When a parent ribbon is set, the page is selected there instead. The
				            // first page of the first merged table tools category is chosen.
				            parentRibbon.SelectPage(parentRibbon.MergedCategories.OfType<TableToolsRibbonPageCategory>().First().Pages[0]);
                        }
                        else { 
						    this.ribbonControl1.SelectPage(this.tableDesignRibbonPage1);
                        }
					}
					// The state is stored on every update, so hiding the page resets the check and
					// it is selected again the next time it appears.
					oldTableDesignRibbonPageState = TableDesignRibbonPageIsVisible;

					// Applies the same transition logic to the floating picture tools page, using
					// oldPictureToolsRibbonPageState.
					bool FloatingPictureToolsFormatPageIsVisible = this.floatingPictureToolsFormatPage1.Visible;
					if (FloatingPictureToolsFormatPageIsVisible && FloatingPictureToolsFormatPageIsVisible != oldPictureToolsRibbonPageState)
					{
                        //Parent-Form may be mssRatedform, so use its Ribbon-Frame
                        if (null != this.parentRibbon) { 
						    parentRibbon.SelectPage(parentRibbon.MergedCategories.OfType<FloatingPictureToolsRibbonPageCategory>().First().Pages[0]);
                        }
                        else { 
    						this.ribbonControl1.SelectPage(this.floatingPictureToolsFormatPage1);
                        }
					}
					oldPictureToolsRibbonPageState = FloatingPictureToolsFormatPageIsVisible;
                }));
		}

		/// <summary>
		/// The designer components are disposed only when disposing is true, which means the call
		/// came from Dispose rather than a finalizer; the base class is then always called.
		/// </summary>
		protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
