/*
 * Hosts a spreadsheet control in a ribbon form that opens, edits, saves and exports spreadsheet
 * files, and reports load results to a registered receiver. OpenFile maps the file type to a load
 * format and starts the load; the control's DocumentLoaded, InvalidFormatException and
 * UnhandledException events then settle the outcome through shared flags and call back through a
 * weak reference. Saving is split between DoSave, which decides whether an in-place save may go
 * ahead after warnings, and DoSaveAs, which asks for a target and saves or exports there. runSave
 * brackets each save with flags, so errors raised by the control during that call are seen as save
 * failures. File details come back through OnFileInfoLoaded and are shown next to the sheet.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Export.Html;
using DevExpress.XtraSpreadsheet.Services;
using garnotro.Controls;
using garnotro.Data;
using garnotro.Helper;
using garnotro.Misc;
using garnotro.Resources;
using garnotro.Util;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace garnotro.Forms
{
    public partial class SpreadsheetForm2 : DevExpress.XtraBars.Ribbon.RibbonForm, IFileTypeOpener, IFileInfoLoaderCallbacks
    {
        /// <summary>
        /// Designer controls exist only after InitializeComponent, so every setting below that
        /// touches items, pages or the control must come after it.
        /// </summary>
        public SpreadsheetForm2(DevExpress.XtraBars.Ribbon.RibbonControl parentRibbon)
        {
            InitializeComponent();
            replaceSaveCommands();
            this.parentRibbon = parentRibbon;

            // When this ribbon merges into the parent's, undo, redo and save items take merge
            // order 0, print items 2 and the properties button 3.
            undoItem1.MergeOrder = 0;
            redoItem1.MergeOrder = 0;
            fileSaveItem1.MergeOrder = 0;
            fileSaveAsItem1.MergeOrder = 0;
            printItem1.MergeOrder = 2;
            printPreviewItem1.MergeOrder = 2;
            showDocumentPropertiesFormItem1.MergeOrder = 3;

            // A new form assumes an xlsx document, shows both save warnings and starts with clear
            // load flags until OpenFile sets them again.
            currentFileType = FileType.xlsx;
            lastSaveType = FileType.xlsx;
            lastSaveFilename = "";
            showExcelCompatibilityWarning = true;
            showSaveOverwriteWarning = true;
            documentLoadFinished = false;
            loadDocumentError = false;

            fileRibbonPage1.Text = strings.RibbonPageHome;
            homeRibbonPage1.Text = strings.RibbonPageDocument;
            commonRibbonPageGroup1.Text = strings.RibbonPageCommon;
            showDocumentPropertiesFormItem1.Caption = strings.DocumentPropertiesButton;
            fileSaveAsItem1.Caption = strings.SaveAs;
            // Ctrl+S is bound to the save item, and Ctrl+N is taken away from the spreadsheet
            // control so the control does not handle that key itself.
            fileSaveItem1.ItemShortcut = new BarShortcut(Keys.S | Keys.Control);
            fileSaveItem1.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            spreadsheetControl1.RemoveShortcutKey(Keys.N, Keys.Control);

            // With the Dark skin, the control is told not to paint with skin colors and uses its
            // own colors instead.
            if (SkinHelper.CurrentSkinName() == "Dark")
            {
                spreadsheetControl1.Options.Behavior.UseSkinColors = false;
            }

            // The helper wraps the spreadsheet in a layout with a file info panel; the layout is
            // kept for ToggleFileInfoView and the panel for OnFileInfoLoaded and GetFileInfo.
            Tuple<DevExpress.XtraLayout.LayoutControl, FileInfoControl> layoutAndFileInfo = FileInfoHelper.CreateLayoutControl(this, spreadsheetControl1, true);
            layoutControl = layoutAndFileInfo.Item1;
            fileInfoControl = layoutAndFileInfo.Item2;
        }

        /// <summary>
        /// Results do not come back from Execute; the loader reports to this form through
        /// OnFileInfoLoaded. It runs after a load without errors and after a Save As to a
        /// spreadsheet format.
        /// </summary>
        public void UpdateFileInfo()
        {
            FileInfoLoader fileInfoLoader = new FileInfoLoader(this);
            fileInfoLoader.Execute(currentFilePath, currentFileType, true, true, false);
        }

        /// <summary>
        /// Returns without touching any control once the form is disposed. The spreadsheet metadata
        /// group is added to the file info before the panel refreshes, so the panel shows it.
        /// </summary>
        public void OnFileInfoLoaded(FileInfo fileInfo)
        {
            if (IsDisposed)
                return;
        
            if (fileInfoControl != null)
            {
                loadSpreadsheetFileInfo(fileInfo);
                fileInfoControl.RefreshFileInfo(fileInfo);
            }
        }

        public void ToggleFileInfoView()
        {
            FileInfoHelper.ToggleFileInfoView(layoutControl);
        }

        /// <summary>
        /// Reads metadata from the document now loaded in the control, not from the file on disk.
        /// Any property that is null or empty shows as "--", so a workbook with no title lists its
        /// title as "--". The group offset is 30 pixels scaled for the current DPI.
        /// </summary>
        private void loadSpreadsheetFileInfo(FileInfo fileInfo)
        {
            FileInfoGroup docMetadataGroup = new FileInfoGroup(strings.TextDocumentInformation);
            docMetadataGroup.PixelOffset = DpiUtils.GetScaledDpiValue(30);

            DocumentProperties docProperties = spreadsheetControl1.Document.DocumentProperties;
            String noMetadataValue = "--";

            docMetadataGroup.AddItem(strings.SpreadsheetMetadataTitle, String.IsNullOrEmpty(docProperties.Title) ? noMetadataValue : docProperties.Title);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataSubject, String.IsNullOrEmpty(docProperties.Subject) ? noMetadataValue : docProperties.Subject);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataAuthor, String.IsNullOrEmpty(docProperties.Author) ? noMetadataValue : docProperties.Author);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataLastModifiedBy, String.IsNullOrEmpty(docProperties.LastModifiedBy) ? noMetadataValue : docProperties.LastModifiedBy);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataManager, String.IsNullOrEmpty(docProperties.Manager) ? noMetadataValue : docProperties.Manager);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataCategory, String.IsNullOrEmpty(docProperties.Category) ? noMetadataValue : docProperties.Category);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataKeywords, String.IsNullOrEmpty(docProperties.Keywords) ? noMetadataValue : docProperties.Keywords);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataDescription, String.IsNullOrEmpty(docProperties.Description) ? noMetadataValue : docProperties.Description);
                    
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataContentStatus, String.IsNullOrEmpty(docProperties.ContentStatus) ? noMetadataValue : docProperties.ContentStatus);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataDocumentRevision, String.IsNullOrEmpty(docProperties.DocumentRevision) ? noMetadataValue : docProperties.DocumentRevision);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataDocumentVersion, String.IsNullOrEmpty(docProperties.DocumentVersion) ? noMetadataValue : docProperties.DocumentVersion);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataApplication, String.IsNullOrEmpty(docProperties.Application) ? noMetadataValue : docProperties.Application);
            docMetadataGroup.AddItem(strings.SpreadsheetMetadataApplicationVersion, String.IsNullOrEmpty(docProperties.Version) ? noMetadataValue : docProperties.Version);

            fileInfo.AddSpecificFileInfoGroup(docMetadataGroup);
        }
        public SpreadsheetControl GetSpreadsheetControl()
        {
            return spreadsheetControl1;
        }

        /// <summary>
        /// Returns true when the form may close: the document is unmodified, the user answers No,
        /// or the save succeeds. Cancel, or dismissing the prompt, returns false and keeps the form
        /// open.
        /// </summary>
        public bool CloseFile()
        {
            if (spreadsheetControl1.Modified)
            {
                DialogResult result = XtraMessageBox.Show(
                    strings.SaveChangesBeforeClosingPrompt.Replace("{0}", GetCurrentFileName()),
                    strings.SaveChangesTitle,
                    MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    bool ok = false;
                    // True from DoSave means an in-place save may go ahead, so clicking the save
                    // item performs it. documentSaveError is cleared before the click and read
                    // after it, so only errors raised during this click count. It is cleared again
                    // afterwards.
                    if (DoSave())
                    {
                        documentSaveError = false;
                        fileSaveItem1.PerformClick();
                        ok = !documentSaveError;
                        documentSaveError = false;
                    }
                    else
                    {
                        // DoSave also returns false after it ran a Save As, which saves the
                        // document itself only when it clears Modified.
                        ok = !spreadsheetControl1.Modified;
                    }
                    return ok;
                }
                else if (result == DialogResult.No)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        public FileInfo GetFileInfo()
        {
            return fileInfoControl.GetCurrentFileInfo();
        }

        public bool IsModified()
        {
            return spreadsheetControl1.Modified;
        }

        /// <summary>
        /// Both warnings are turned back on for each opened file. Any type not matched below, xlsx
        /// included, loads as Xlsx, and tsv loads as plain Text.
        /// </summary>
        public FileOpenResult OpenFile(String filePath, FileType fileType)
        {
            currentFilePath = filePath;
            currentFileType = fileType;
            showExcelCompatibilityWarning = true;
            showSaveOverwriteWarning = true;

            DocumentFormat format = DocumentFormat.Xlsx;
            if (fileType.Equals(FileType.xls))
            {
                format = DocumentFormat.Xls;
            }
            else if (fileType.Equals(FileType.xlt))
            {
                format = DocumentFormat.Xlt;
            }
            else if (fileType.Equals(FileType.xltx))
            {
                format = DocumentFormat.Xltx;
            }
            else if (fileType.Equals(FileType.xltm))
            {
                format = DocumentFormat.Xltm;
            }
            else if (fileType.Equals(FileType.xlsm))
            {
                format = DocumentFormat.Xlsm;
            }
            else if (fileType.Equals(FileType.csv))
            {
                format = DocumentFormat.Csv;
            }
            else if (fileType.Equals(FileType.tsv))
            {
                format = DocumentFormat.Text;
            }
            // originalFormat keeps the mapped format so the save options still name the real type
            // when the load uses Csv. An empty report.xlsx loads as Csv, but CurrentFormat is then
            // set back to Xlsx.
            DocumentFormat originalFormat = format;
            // If a zero-byte Excel file is passed, load it as csv instead
            try
            {
                if (format.Equals(DocumentFormat.Xlsx)
                    || format.Equals(DocumentFormat.Xls)
                    || format.Equals(DocumentFormat.Xlt)
                    || format.Equals(DocumentFormat.Xltx)
                    || format.Equals(DocumentFormat.Xltm)
                    || format.Equals(DocumentFormat.Xlsm))
                {
                    // An empty Excel file is loaded as Csv. If the size cannot be read, the
                    // exception is swallowed and the mapped format is used unchanged.
                    if (FileUtils.GetFileSizeInBytes(currentFilePath) == 0)
                    {
                        format = DocumentFormat.Csv;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Both load flags are reset before LoadDocument, so the control events that follow
            // judge this load and not a previous one.
            documentLoadFinished = false;
            loadDocumentError = false;
            spreadsheetControl1.LoadDocument(currentFilePath, format);
            Text = GetCurrentFileName();
            spreadsheetControl1.Options.Save.CurrentFormat = originalFormat;
            spreadsheetControl1.Options.Save.CurrentFileName = currentFilePath;
            // The status bar item shows the full path, while the form title shows only the file
            // name.
            filePathBarStaticItem1.Caption = currentFilePath;
            // Don't show the compatibility warning for csv, or text files (tsv files will be opened as text)
            if (spreadsheetControl1.Options.Save.CurrentFormat.Equals(DocumentFormat.Csv) ||
                spreadsheetControl1.Options.Save.CurrentFormat.Equals(DocumentFormat.Text))
            {
                // The check reads CurrentFormat, which holds originalFormat, so an empty xlsx
                // loaded as Csv still gets the compatibility warning.
                showExcelCompatibilityWarning = false;
            }
            else
            {
                showExcelCompatibilityWarning = true;
            }
            // Returns True without waiting for the result; a failed load is reported later through
            // doFileOpenedCallbacks.
            return FileOpenResult.True;
        }

        public void SetFileOpenCallbacks(IFileOpenedCallbacks fileOpenedCallbacks)
        {
            // Holding the receiver weakly keeps this form from keeping it alive. If it has been
            // collected, doFileOpenedCallbacks does nothing.
            fileOpenCallbacksWeakReference = new WeakReference<IFileOpenedCallbacks>(fileOpenedCallbacks);
        }

        /// <summary>
        /// A success callback is sent only if no error event already reported this load, so a
        /// failed load never also gets a success callback.
        /// </summary>
        private void spreadsheetControl1_DocumentLoaded(object sender, EventArgs e)
        {
            documentLoadFinished = true;
            if (!loadDocumentError)
            {
                doFileOpenedCallbacks(loadDocumentError);
            }
        }

        /// <summary>
        /// Only format errors raised before DocumentLoaded count as load errors; later ones are
        /// ignored here.
        /// </summary>
        private void spreadsheetControl1_InvalidFormatException(object sender, SpreadsheetInvalidFormatExceptionEventArgs e)
        {
            if (!documentLoadFinished)
            {
                loadDocumentError = true;
                doFileOpenedCallbacks(loadDocumentError);
            }
        }

        /// <summary>
        /// The receiver gets this form, the path, the type and the error flag whether or not the
        /// load failed; only the file info refresh depends on success.
        /// </summary>
        private void doFileOpenedCallbacks(bool error)
        {
            // Only update the file info if the document was loaded correctly
            if (!error)
            {
                UpdateFileInfo();
            }

            IFileOpenedCallbacks fileOpenCallbacks;
            if (fileOpenCallbacksWeakReference != null && fileOpenCallbacksWeakReference.TryGetTarget(out fileOpenCallbacks))
            {
                fileOpenCallbacks.FileOpenedCallback(this, currentFilePath, currentFileType, error);
            }
        }
        
        private void spreadsheetControl1_UnhandledException(object sender, SpreadsheetUnhandledExceptionEventArgs e)
        {
            // Some unhandled exceptions are caused directly by the DevEx spreadsheet control itself, so these can simply be hidden.
            e.Handled = true;
            
            // InvalidFormatException errors thrown from the spreadsheet control are intercepted above, in spreadsheetControl1_InvalidFormatException.
            // This is just a 'catch-all' for load and save errors that are missed there.

            if (!documentLoadFinished)
            {
                // An error before the load finishes is treated as a failed load, in the same way
                // as an InvalidFormatException.
                loadDocumentError = true;
                doFileOpenedCallbacks(loadDocumentError);
            }
            else if (documentSaveInProgress)
            {
                // During a save started through runSave, the error is shown to the user and
                // recorded so runSave returns false. Errors at any other time are swallowed
                // silently.
                documentSaveError = true;
                XtraMessageBox.Show(strings.ErrorWhileSavingPrompt1 + " " + strings.ErrorWhileSavingPrompt2 + "\n\n" + e.Exception.Message,
                    strings.Error, MessageBoxButtons.OK);
            }

            // The flag is cleared here too, so a later error outside a save is not taken as a save
            // error.
            documentSaveInProgress = false;
        }

        public void TearDown()
        {
        }
        
        public String GetCurrentFilePath()
        {
            return currentFilePath;
        }

        public String GetCurrentFileName()
        {
            return FileUtils.GetFileName(currentFilePath);
        }

        private void spreadsheetControl1_ContentChanged(object sender, EventArgs e)
        {
            if (spreadsheetControl1.Modified)
            {
                // The asterisk is only ever added here; SaveButtonStateUpdated is the one place
                // that removes it.
                Text = GetCurrentFileName() + "*";
            }
        }

        public void SaveButtonStateUpdated(bool enabled)
        {
            // This is called when the Save button state changes, so update the asterisk correctly - enabled == the document has been modified
            String currentFileName = GetCurrentFileName();
            if (enabled) {
                currentFileName += "*";
            }
            Text = currentFileName;
        }

        /// <summary>
        /// Only Yes returns true; No and Cancel both return false.
        /// </summary>
        public bool AskSaveOverwrite()
        {
            DialogResult result = XtraMessageBox.Show(strings.SaveOverwritePrompt.Replace("{0}", GetCurrentFileName()),
                strings.SaveOverwriteTitle, MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }
        
        public bool DoSaveAs()
        {
            // SaveFileDialog filter indexes start at 1. A last save as csv gives 3, the third
            // entry below, and xlsx or any type not listed gives 1.
            int lastFileTypeIndex = 1; // 1 is the xlsx default, the other indexes follow the order of the filter
            if (lastSaveType.Equals(FileType.xls)) {
                lastFileTypeIndex = 2;
            } else if (lastSaveType.Equals(FileType.csv)) {
                lastFileTypeIndex = 3;
            } else if (lastSaveType.Equals(FileType.txt)) {
                lastFileTypeIndex = 4;
            } else if (lastSaveType.Equals(FileType.pdf)) {
                lastFileTypeIndex = 5;
            } else if (lastSaveType.Equals(FileType.html)) {
                lastFileTypeIndex = 6;
            }

            // The first Save As suggests the current file name without its extension; later ones
            // reuse the full path chosen last time.
            if (lastSaveFilename.Equals(""))
            {
                lastSaveFilename = FileUtils.GetFileNameWithoutExtension(GetCurrentFilePath());
            }
            
            SaveFileDialog dlg = new SaveFileDialog
            {
                Filter = (FileType.xlsx.Type + " (*." + FileType.xlsx.Extension + ")" + "| *." + FileType.xlsx.Extension) +
                         "|" + (FileType.xls.Type + " (*." + FileType.xls.Extension + ")" + "|*." + FileType.xls.Extension) +
                         "|" + (FileType.csv.Type + " (*." + FileType.csv.Extension + ")" + "|*." + FileType.csv.Extension) +
                         "|" + (FileType.txt.Type + " (*." + FileType.txt.Extension + ")" + "|*." + FileType.txt.Extension) +
                         "|" + (FileType.pdf.Type + " (*." + FileType.pdf.Extension + ")" + "|*." + FileType.pdf.Extension) +
                         "|" + (FileType.html.Type + " (*." + FileType.html.Extension + ")" + "|*." + FileType.html.Extension),
                FileName = lastSaveFilename,
                RestoreDirectory = true,
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true,
                DereferenceLinks = true,
                ValidateNames = true,
                AddExtension = true,
                FilterIndex = lastFileTypeIndex
            };
            bool saved = false;
            // oldFormat is written back into the save options at the end, so exporting to pdf,
            // html, txt or csv leaves the control's current format unchanged. Only the native
            // branch replaces it.
            DocumentFormat oldFormat = spreadsheetControl1.Options.Save.CurrentFormat;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The branch is chosen from the extension of the chosen name, not from the
                // selected filter. Typing a.pdf while the xlsx filter is selected still exports a
                // PDF, and AddExtension appends the filter's extension when none is typed.
                String fileExtension = FileUtils.GetFileExtension(dlg.FileName);
                if (fileExtension.Equals("." + FileType.pdf.Extension))
                {
                    // When the control reports an error during the export, no confirmation is
                    // shown and lastSaveType is left as it was.
                    if (runSave(() => ExportAsPdf(dlg.FileName)))
                    {
                        XtraMessageBox.Show(strings.SpreadsheetExportConfirmation.Replace("{0}", dlg.FileName), strings.SpreadsheetExportConfirmationTitle, MessageBoxButtons.OK);
                        lastSaveType = FileType.pdf;
                        saved = true;
                    }
                }
                else if (fileExtension.Equals("." + FileType.html.Extension))
                {
                    // HTML export does not go through runSave, so its confirmation and the saved
                    // flag are set straight after the call.
                    ExportAsHtml(dlg.FileName);
                    lastSaveType = FileType.html;
                    XtraMessageBox.Show(strings.SpreadsheetExportConfirmation.Replace("{0}", dlg.FileName), strings.SpreadsheetExportConfirmationTitle, MessageBoxButtons.OK);
                    saved = true;
                }
                else if (fileExtension.Equals("." + FileType.txt.Extension))
                {
                    if (saveDocument(dlg.FileName, DocumentFormat.Text))
                    {
                        lastSaveType = FileType.txt;
                        XtraMessageBox.Show(strings.SpreadsheetExportConfirmation.Replace("{0}", dlg.FileName), strings.SpreadsheetExportConfirmationTitle, MessageBoxButtons.OK);
                        saved = true;
                    }
                }
                else if (fileExtension.Equals("." + FileType.csv.Extension))
                {
                    // The CSV save goes ahead only on Yes; No and Cancel leave the document,
                    // lastSaveType and the saved flag unchanged.
                    DialogResult result = XtraMessageBox.Show(strings.SpreadsheetSaveCsvWarning1 + "\n" + strings.SpreadsheetSaveCsvWarning2,
                        strings.SpreadsheetSaveCsvWarningTitle, MessageBoxButtons.YesNoCancel);

                    if (result == DialogResult.Yes && saveDocument(dlg.FileName, DocumentFormat.Csv))
                    {
                        lastSaveType = FileType.csv;
                        XtraMessageBox.Show(strings.SpreadsheetExportConfirmation.Replace("{0}", dlg.FileName), strings.SpreadsheetSaveCompleteTitle, MessageBoxButtons.OK);
                        saved = true;
                    }
                }
                else
                {
                    // Every other extension, including one that is not recognised, is saved as
                    // OpenXml, except ".xls", which is saved as Xls.
                    DocumentFormat newFormat = DocumentFormat.OpenXml;
                    lastSaveType = FileType.xlsx;

                    if (fileExtension.Equals("." + FileType.xls.Extension))
                    {
                        newFormat = DocumentFormat.Xls;
                        lastSaveType = FileType.xls;
                    }
                    else
                    {
                        newFormat = DocumentFormat.OpenXml;
                        lastSaveType = FileType.xlsx;
                    }

                    if (!saveDocument(dlg.FileName, newFormat))
                    {
                        // On failure, the method returns before the form takes the new path, so
                        // the document stays tied to its old file.
                        dlg.Dispose();
                        return false;
                    }
                    // After a native save, the form treats the new file as its document: path,
                    // type and title change, Modified is cleared, and the file is added to recent
                    // documents with its details reloaded.
                    currentFilePath = dlg.FileName;
                    oldFormat = newFormat;
                    // To avoid prompts asking whether the user should overwrite the file that was just saved
                    showSaveOverwriteWarning = false;
                    showExcelCompatibilityWarning = false;
                    spreadsheetControl1.Modified = false;
                    Text = GetCurrentFileName();
                    currentFileType = lastSaveType;

                    RecentDocumentsHelper.AddRecentDocument(currentFilePath);
                    UpdateFileInfo();
                    saved = true;
                }
                // The chosen path is kept for the next dialog even after an export or a declined
                // CSV save.
                lastSaveFilename = dlg.FileName;
            }
            dlg.Dispose();

            if (saved)
            {
                // For exports currentFilePath is unchanged, so the control keeps pointing at the
                // document's own file and format.
                spreadsheetControl1.Options.Save.CurrentFileName = currentFilePath;
                spreadsheetControl1.Options.Save.CurrentFormat = oldFormat;
            }

            // Returns false on every path, so callers judge a Save As by Modified and not by this
            // value.
            return false;
        }

        /// <summary>Saves through the control; false when it reported a save error.</summary>
        private bool saveDocument(string path, DocumentFormat format)
        {
            return runSave(() => spreadsheetControl1.SaveDocument(path, format));
        }

        /// <summary>Runs a save or export of the control; false when it reported a save error.</summary>
        private bool runSave(Action save)
        {
            // documentSaveInProgress tells the UnhandledException handler that errors raised
            // inside save belong to this save; that handler sets documentSaveError, which decides
            // the result.
            documentSaveError = false;
            documentSaveInProgress = true;
            save();
            documentSaveInProgress = false;
            return !documentSaveError;
        }

        /// <summary>
        /// True means the caller may save over the current file. False means it must not, either
        /// because the user cancelled or because a Save As ran instead. Each file type gets
        /// different warnings before the save.
        /// </summary>
        public bool DoSave()
        {
            if (currentFileType.Equals(FileType.xls) || currentFileType.Equals(FileType.xlsx))
            {
                // The compatibility warning comes first. Its first option switches to Save As; its
                // second turns off both warnings for this file and allows the save. Closing the
                // form returns false.
                if (showExcelCompatibilityWarning)
                {
                    WarningForm form = new WarningForm(strings.SpreadsheetCompatibilityWarningTitle,
                        strings.SpreadsheetCompatibilityWarningMsg1 + "\r\n\r\n" + strings.SpreadsheetCompatibilityWarningMsg2,
                        strings.SpreadsheetCompatibilityWarningOption1,
                        strings.SpreadsheetCompatibilityWarningOption2);
                    if (WindowUtils.ShowModalFormWithShadow(MdiParent, form) == DialogResult.OK)
                    {
                        if (form.GetWarningOption().Equals(WarningForm.WarningOption.First))
                        {
                            return DoSaveAs();
                        }
                        else if (form.GetWarningOption().Equals(WarningForm.WarningOption.Second))
                        {
                            // Don't show the save warning again
                            showExcelCompatibilityWarning = false;
                            showSaveOverwriteWarning = false;
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (showSaveOverwriteWarning)
                {
                    // The overwrite question is asked until the user answers Yes once; No or
                    // Cancel returns false through the final return.
                    if (AskSaveOverwrite())
                    {
                        // Don't show the save warning again
                        showSaveOverwriteWarning = false;
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (currentFileType.Equals(FileType.csv))
            {
                // CSV files get only the overwrite question, because OpenFile turns the
                // compatibility warning off for them.
                if (showSaveOverwriteWarning)
                {
                    if (AskSaveOverwrite())
                    {
                        // Don't show the save warning again
                        showSaveOverwriteWarning = false;
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Any other type, such as xlsm, xlt or tsv, always goes through Save As, and the
                // in-place save is refused.
                DoSaveAs();
                return false;
            }
            return false;
        }

        private void ExportAsPdf(String pdfPath)
        {
            spreadsheetControl1.ExportToPdf(pdfPath);
        }

        private void ExportAsHtml(String htmlPath)
        {
            HtmlDocumentExporterOptions htmlDocumentExporterOptions = new HtmlDocumentExporterOptions();
            // CSS properties are written as inline style attributes, and the page is encoded as
            // UTF-8.
            htmlDocumentExporterOptions.CssPropertiesExportType = CssPropertiesExportType.Style;
            htmlDocumentExporterOptions.Encoding = System.Text.Encoding.UTF8;
            
            spreadsheetControl1.Document.ExportToHtml(htmlPath, htmlDocumentExporterOptions);
        }
        public bool AllowRatingFlowOnClose()
        {
            return allowMssRatingOnClose;
        }

        /// <summary>
        /// Over the ribbon status bar the tooltip info is cleared, so no tooltip appears there.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e) {
            if (e.SelectedControl == ribbonStatusBar1) {
                ribbonStatusBar1.CalcHitInfo(e.ControlMousePosition);
                e.Info = null;
            }
        }

        /// <summary>
        /// BeginInvoke needs a window handle, so updates that arrive before the handle exists are
        /// skipped. The work runs later on the UI thread.
        /// </summary>
        private void spreadsheetControl1_UpdateUI(object sender, EventArgs e) {
            if (!IsHandleCreated)
                return;
            spreadsheetControl1.BeginInvoke((Action)(() => {
                // A contextual page is brought forward only when it goes from hidden to visible.
                // Selecting a table selects its Design page once, and later updates while it stays
                // visible leave the user's page alone.
                bool newTableDesignRibbonPageState = tableToolsDesignRibbonPage1.Visible;
                if (newTableDesignRibbonPageState && (newTableDesignRibbonPageState != oldTableDesignRibbonPageState))
                {
                    if (parentRibbon != null)
                    {
                        // When merged, the page is found in the parent ribbon as the first page of
                        // the first merged category of that type.
                        parentRibbon.SelectPage(parentRibbon.MergedCategories.OfType<DevExpress.XtraSpreadsheet.UI.TableToolsRibbonPageCategory>().First().Pages[0]);
                    }
                    else
                    {
                        ribbonControl1.SelectPage(tableToolsDesignRibbonPage1);
                    }
                }
                // Saving the state on every call makes the next call see a transition only after
                // the page was hidden in between.
                oldTableDesignRibbonPageState = newTableDesignRibbonPageState;

                bool newChartsDesignRibbonPageState = chartsDesignRibbonPage1.Visible;
                if (newChartsDesignRibbonPageState && (newChartsDesignRibbonPageState != oldChartsDesignRibbonPageState))
                {
                    if (parentRibbon != null)
                    {
                        parentRibbon.SelectPage(parentRibbon.MergedCategories.OfType<DevExpress.XtraSpreadsheet.UI.ChartToolsRibbonPageCategory>().First().Pages[0]);
                    }
                    else
                    {
                        ribbonControl1.SelectPage(chartsDesignRibbonPage1);
                    }
                }
                oldChartsDesignRibbonPageState = newChartsDesignRibbonPageState;

                bool newPivotTableAnalyzeRibbonPageState = pivotTableAnalyzeRibbonPage1.Visible;
                if (newPivotTableAnalyzeRibbonPageState && (newPivotTableAnalyzeRibbonPageState != oldPivotTableAnalyzeRibbonPageState))
                {
                    if (parentRibbon != null)
                    {
                        parentRibbon.SelectPage(parentRibbon.MergedCategories.OfType<DevExpress.XtraSpreadsheet.UI.PivotTableToolsRibbonPageCategory>().First().Pages[0]);
                    }
                    else
                    {
                        ribbonControl1.SelectPage(pivotTableAnalyzeRibbonPage1);
                    }
                }
                oldPivotTableAnalyzeRibbonPageState = newPivotTableAnalyzeRibbonPageState;
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and may be null when none were
            // created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
