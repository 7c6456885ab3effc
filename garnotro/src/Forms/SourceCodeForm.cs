/*
 * Hosts an external source-code editor plugin inside a ribbon form and routes the ribbon's file,
 * edit, search and view commands to it. The constructor loads an unmanaged module through the
 * RemObjects Hydra ModuleManager and creates the plugin, Load hosts it in hostPanel1, and OpenFile
 * registers the form as host, applies the view options and opens the file. Every command reaches
 * the plugin through getPlugin, which returns null unless the plugin implements both the visual
 * plugin interface and ISrcmod, so each action falls back to a beep, an error box or no effect.
 * OnStateUpdated, the cross-platform interface callback, refreshes button states and the modified
 * marker in the title. View options are mirrored into Globals.LocalSettings and saved on CloseFile
 * and TearDown, and TearDown also unhosts the plugin and releases its COM objects.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using garnotro.Controls;
using garnotro.Data;
using garnotro.Helper;
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;

namespace garnotro.Forms
{
    /// <summary>
    /// Form used to display and edit source code files
    /// </summary>
    public partial class SourceCodeForm : DevExpress.XtraBars.Ribbon.RibbonForm, IFileTypeOpener, garnotro.Hydra.ISrcmodHost, RemObjects.Hydra.CrossPlatform.IHYCrossPlatformInterface, IFileInfoLoaderCallbacks
    {
        // file path
        private string currentFilePath;
        /// <summary>
        /// Type passed to OpenFile; it is used for the file info load, and it supplies the label
        /// and extension of the first Save As filter entry.
        /// </summary>
        private FileType currentFileType;

        // file info controls
        private FileInfoControl fileInfoControl;
        /// <summary>
        /// The layout and the info panel both come from FileInfoHelper.CreateLayoutControl in the
        /// constructor; this layout is what ToggleFileInfoView shows or hides.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        /// <summary>
        /// Holds the loaded plugin module; unloadAllHydraStuff unloads every module it contains.
        /// </summary>
        private ModuleManager moduleManager1;
        /// <summary>
        /// Plugin instance created in the constructor. It may be null or lack the needed
        /// interfaces, so all code except hosting and release reaches it through getPlugin.
        /// </summary>
        private RemObjects.Hydra.CrossPlatform.IHYCrossPlatformPlugin fCurrentPlugin;

        // save options dialog
        private bool showSaveOverwriteWarning = false;
        /// <summary>
        /// Format of the last successful save or export, starting as the opened file's type; Save
        /// As uses it to preselect the filter entry.
        /// </summary>
        private FileType lastSaveType;
        /// <summary>
        /// Path chosen in the last confirmed Save As dialog; before the first one it is filled with
        /// the current file's name without extension.
        /// </summary>
        private string lastSaveFileName;

        /// <summary>
        /// Constructor
        /// </summary>
        public SourceCodeForm()
        {
            InitializeComponent();

            moduleManager1 = new ModuleManager();
            // The plugin library is loaded from the lib folder beside the running executable, and
            // the plugin is then created by name; both steps happen before the form is shown, so
            // Load can host the result.
            moduleManager1.LoadUnmanagedModule(Util.FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + "lib\\srcmod.dll");
            fCurrentPlugin = moduleManager1.CreateInstance("SrcmodVisualPlugin");

            // Check states are restored from local settings before any file is opened;
            // setViewOptions later passes them to the plugin.
            optSyntaxTreeBarCheckItem1.Checked = Globals.LocalSettings.SrcShowSyntaxTree;
            optLineNumbersBarCheckItem2.Checked = Globals.LocalSettings.SrcShowLineNumbers;
            optCodeFoldingBarCheckItem4.Checked = Globals.LocalSettings.SrcEnableCodeFolding;
            optRulerBarCheckItem3.Checked = Globals.LocalSettings.SrcShowRuler;
            optWordWrapBarCheckItem5.Checked = Globals.LocalSettings.SrcEnableWordWrap;

            // localization
            ribbonPage1.Text = Resources.strings.RibbonPageHome;
            ribbonPageGroup1.Text = Resources.strings.RibbonPageCommon;
            ribbonPageGroup3.Text = Resources.strings.RibbonPageEdit;
            ribbonPageGroup2.Text = Resources.strings.RibbonPageView;
            ribbonPageGroup4.Text = Resources.strings.RibbonPageSearch;

            saveBarButtonItem1.Caption = Resources.strings.Save;
            saveAsBarButtonItem1.Caption = Resources.strings.SaveAs;
            printBarButtonItem1.Caption = Resources.strings.Print;
            undoBarButtonItem1.Caption = Resources.strings.Undo;
            redoBarButtonItem1.Caption = Resources.strings.Redo;
            cutBarButtonItem1.Caption = Resources.strings.Cut;
            copyBarButtonItem1.Caption = Resources.strings.Copy;
            pasteBarButtonItem1.Caption = Resources.strings.Paste;
            selectAllBarButtonItem1.Caption = Resources.strings.SelectAll;

            findBarButtonItem1.Caption = Resources.strings.Find;
            findNextBarButtonItem1.Caption = Resources.strings.FindNext;

            optSyntaxTreeBarCheckItem1.Caption = Resources.strings.SourceSyntaxTree;
            optLineNumbersBarCheckItem2.Caption = Resources.strings.SourceLineNumbers;
            optRulerBarCheckItem3.Caption = Resources.strings.SourceRuler;
            optCodeFoldingBarCheckItem4.Caption = Resources.strings.SourceCodeFolding;
            optWordWrapBarCheckItem5.Caption = Resources.strings.SourceWordWrap;

            // Create File Info controls
            Tuple<LayoutControl, FileInfoControl> layoutInfo = FileInfoHelper.CreateLayoutControl(this, this.hostPanel1, true);
            // Item1 is the layout control and Item2 the file info panel inside it; the helper
            // receives this form and hostPanel1.
            this.layoutControl = layoutInfo.Item1;
            this.fileInfoControl = layoutInfo.Item2;
        }

        /// <summary>
        /// Update the file info stats
        /// </summary>
        private void updateFileInfo()
        {
            // Creates a fresh loader on each call, with this form as the callback receiver, so
            // OnFileInfoLoaded gets the result for the current path and type.
            FileInfoLoader fil = new FileInfoLoader(this);
            fil.Execute(currentFilePath, currentFileType, true, false, false);
        }

        /// <summary>
        /// Callback from FileInfoLoader. It returns without doing anything once the form is
        /// disposed, so a result that arrives after closing touches no controls.
        /// </summary>
        public void OnFileInfoLoaded(Data.FileInfo fileInfo)
        {
            if (this.IsDisposed)
                return;

            // update (or create) the associated File information data.
            if (fileInfoControl != null)
            {
                fileInfoControl.RefreshFileInfo(fileInfo);
            }
        }

        /// <summary>
        /// Toggle view of file info panel
        /// </summary>
        public void ToggleFileInfoView()
        {
            FileInfoHelper.ToggleFileInfoView(this.layoutControl);
        }

        private void SourceCodeForm_Load(object sender, EventArgs e)
        {
            // The plugin is hosted only when it is a visual plugin; otherwise the panel stays
            // empty and getPlugin returns null for the rest of the form's life.
            if (fCurrentPlugin is IHYCrossPlatformVisualPlugin)
            {
                hostPanel1.HostPlugin(fCurrentPlugin as IBasePlugin);
            }

            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                // A stored syntax tree width is applied only when it lies strictly between 50 and
                // the form width minus 50. For example, with the form about 945 wide, a stored 300
                // is applied, but 920 is ignored and the plugin keeps its own width.
                if (Globals.LocalSettings.SrcSyntaxTreeWidth > 50 && Globals.LocalSettings.SrcSyntaxTreeWidth < this.Width - 50)
                {
                    plugin.SetSyntaxTreeWidth(Globals.LocalSettings.SrcSyntaxTreeWidth);
                }
            }
        }

        private garnotro.Hydra.ISrcmod getPlugin()
        {
            // The is checks are false for null. Both interfaces are required, so a plugin that can
            // be hosted but lacks the editor commands is treated as absent.
            if (fCurrentPlugin != null && fCurrentPlugin is IHYCrossPlatformVisualPlugin && fCurrentPlugin is garnotro.Hydra.ISrcmod)
            {
                return fCurrentPlugin as garnotro.Hydra.ISrcmod;
            }

            return null;
        }

        // IHYCrossPlatformInterface
        public void OnStateUpdated(string msg)
        {
            // Button states are refreshed first, then the title is rebuilt from the plugin's
            // modified flag.
            refreshRibbonButtons();

            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                // The title is the file name plus an asterisk while there are unsaved edits, so
                // main.c becomes main.c*; with no plugin the title is left as it is.
                string txt = GetCurrentFileName();
                if (plugin.Modified())
                {
                    txt = txt + "*";
                }
                this.Text = txt;
            }
        }

        private void refreshRibbonButtons()
        {
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                // Each edit button follows the plugin's own capability query. Select All stays
                // enabled whenever a plugin exists, and Save is enabled only while the text is
                // modified; with no plugin no button state changes.
                undoBarButtonItem1.Enabled = plugin.CanUndo();
                redoBarButtonItem1.Enabled = plugin.CanRedo();
                cutBarButtonItem1.Enabled = plugin.CanCut();
                copyBarButtonItem1.Enabled = plugin.CanCopy();
                pasteBarButtonItem1.Enabled = plugin.CanPaste();
                selectAllBarButtonItem1.Enabled = true;
                saveBarButtonItem1.Enabled = plugin.Modified();

                findNextBarButtonItem1.Enabled = plugin.CanFindNext();
            }
        }

        private void handlePanelResize()
        {
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                // Keeps the plugin's drawing area the same size as the panel; called on every
                // panel resize and once after a file opens.
                plugin.SetSize(hostPanel1.Width, hostPanel1.Height);
            }
        }

        private void setViewOptions()
        {
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                // Sends all five view flags in one call, in the order syntax tree, line numbers,
                // ruler, code folding, word wrap.
                plugin.SetViewOptions(optSyntaxTreeBarCheckItem1.Checked, optLineNumbersBarCheckItem2.Checked, optRulerBarCheckItem3.Checked, optCodeFoldingBarCheckItem4.Checked, optWordWrapBarCheckItem5.Checked);
            }
        }

        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copies the local setting named in the event into the matching check item; other
            // property names are ignored.
            if (e.PropertyName.Equals("SrcShowSyntaxTree"))
            {
                optSyntaxTreeBarCheckItem1.Checked = Globals.LocalSettings.SrcShowSyntaxTree;
            }
            else if (e.PropertyName.Equals("SrcShowLineNumbers"))
            {
                optLineNumbersBarCheckItem2.Checked = Globals.LocalSettings.SrcShowLineNumbers;
            }
            else if (e.PropertyName.Equals("SrcEnableCodeFolding"))
            {
                optCodeFoldingBarCheckItem4.Checked = Globals.LocalSettings.SrcEnableCodeFolding;
            }
            else if (e.PropertyName.Equals("SrcShowRuler"))
            {
                optRulerBarCheckItem3.Checked = Globals.LocalSettings.SrcShowRuler;
            }
            else if (e.PropertyName.Equals("SrcEnableWordWrap"))
            {
                optWordWrapBarCheckItem5.Checked = Globals.LocalSettings.SrcEnableWordWrap;
            }
        }


        // IFileTypeOpener
        // It allows to open a file
        public FileOpenResult OpenFile(string filePath, FileType fileType)
        {
            // Path, type and last save type are reset for the new file. The overwrite warning is
            // armed, so the first Save asks before overwriting the opened file.
            currentFilePath = filePath;
            currentFileType = fileType;
            lastSaveType = fileType;
            showSaveOverwriteWarning = true;

            // The title is set before loading, so it shows the name even if the open then fails.
            this.Text = GetCurrentFileName();

            try
            {
                garnotro.Hydra.ISrcmod plugin = getPlugin();
                if (plugin != null)
                {
                    // The host, the lexer library path and the view options are all set before
                    // OpenFile, so the file opens with them in place; sizing and the button
                    // refresh follow once it is loaded.
                    plugin.SetHost(this);
                    plugin.SetLexerLibPath(Util.FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + "lib\\lexlib.lxl");
                    setViewOptions();
                    plugin.OpenFile(currentFilePath);
                    handlePanelResize();
                    refreshRibbonButtons();
                }
                else
                {
                    // With no usable plugin the open fails with an error box. Any exception thrown
                    // while opening fails the same way, with its message appended.
                    XtraMessageBox.Show(Resources.strings.SourceErrorLoad, Resources.strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return FileOpenResult.False;
                }
                
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(Resources.strings.SourceErrorLoad + "\n\n" + Resources.strings.Error + ": " + e.Message, Resources.strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return FileOpenResult.False;
            }

            // File info is loaded only after a successful open.
            updateFileInfo();
            return FileOpenResult.True;

        }

        public string GetCurrentFilePath()
        {
            return currentFilePath;
        }

        public string GetCurrentFileName()
        {
            return Util.FileUtils.GetFileName(currentFilePath);
        }

        public Data.FileInfo GetFileInfo()
        {
            return fileInfoControl.GetCurrentFileInfo();
        }

        public bool IsModified()
        {
            // Reports false when there is no usable plugin, so such a form never prompts to save
            // on close.
            bool modified = false;
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                modified = plugin.Modified();
            }
            return modified;
        }

        private void hostPanel1_Resize(object sender, EventArgs e)
        {
            handlePanelResize();
        }

        private void saveSettings()
        {
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            // Check states are written into local settings. The syntax tree width is stored only
            // when it is strictly between 50 and 500: 320 is kept, while 40 or 600 leave the
            // previous value. The settings are then saved whether or not a plugin exists.
            Globals.LocalSettings.SrcShowSyntaxTree = optSyntaxTreeBarCheckItem1.Checked;
            Globals.LocalSettings.SrcShowLineNumbers = optLineNumbersBarCheckItem2.Checked;
            Globals.LocalSettings.SrcEnableCodeFolding = optCodeFoldingBarCheckItem4.Checked;
            Globals.LocalSettings.SrcShowRuler = optRulerBarCheckItem3.Checked;
            Globals.LocalSettings.SrcEnableWordWrap = optWordWrapBarCheckItem5.Checked;

            if (plugin != null)
            {
                int treeWidth = plugin.GetSyntaxTreeWidth();
                if (treeWidth > 50 && treeWidth < 500)
                {
                    Globals.LocalSettings.SrcSyntaxTreeWidth = treeWidth;
                }
            }

            SettingsHelper.SaveLocalSettings(Globals.LocalSettings);
        }

        public bool CloseFile()
        {
            // save settings
            saveSettings();

            // Returns true when the form may close. Settings have already been saved at this
            // point, even if the user then cancels.
            if (IsModified())
            {
                DevExpress.XtraEditors.XtraMessageBox.AllowCustomLookAndFeel = true;
                // Yes saves, asking first about overwriting while the warning is armed; any answer
                // but Yes there, or a failed save, returns false and keeps the file open. No
                // discards the edits and allows closing, and Cancel keeps the form open.
                DialogResult dlgResult = XtraMessageBox.Show(this, Resources.strings.SaveChangesBeforeClosingPrompt.Replace("{0}", GetCurrentFileName()), Resources.strings.SaveChangesTitle, MessageBoxButtons.YesNoCancel);
                if (dlgResult == DialogResult.Yes)
                {
                    if(showSaveOverwriteWarning)
                    {
                        DialogResult dlgResult2 = AskSaveOverwrite();
                        if (dlgResult2 == DialogResult.Yes)
                        {
                            return DoSave();
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return DoSave();
                    }
                    
                }
                else if (dlgResult == DialogResult.No)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        // IFileTypeOpener
        public void TearDown()
        {
            // Settings are saved before the plugin is unhosted and released, while getPlugin can
            // still read the syntax tree width from it.
            saveSettings();
            unloadAllHydraStuff();
        }

        // Form Activated

        private void SourceCodeForm_Activated(object sender, EventArgs e)
        {
            // Each activation re-reads the plugin's capabilities so the buttons match its current
            // state, and gives keyboard focus back to the editor panel.
            refreshRibbonButtons();
            hostPanel1.Focus();
        }


        private void playBeep()
        {
            SystemSounds.Beep.Play();
        }


        // ERROR HANDLING

        private void showSaveError(string error)
        {
            // A null or empty error gives only the first prompt; otherwise the second prompt and
            // the error text follow after two spaces.
            string msg = Resources.strings.ErrorWhileSavingPrompt1;
            if (!string.IsNullOrEmpty(error))
            {
                msg = msg + "  " + Resources.strings.ErrorWhileSavingPrompt2 + " " + error;
            }
            DevExpress.XtraEditors.XtraMessageBox.Show(msg, Resources.strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        // RIBBON BUTTONS ACTIONS

        // save button
        private DialogResult AskSaveOverwrite()
        {
            // Yes, No and Cancel are offered, but callers act only on Yes.
            return XtraMessageBox.Show(Resources.strings.SaveOverwritePrompt.Replace("{0}", GetCurrentFileName()), Resources.strings.SaveChangesTitle, MessageBoxButtons.YesNoCancel);
        }

        private bool DoSave()
        {
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin == null)
            {
                showSaveError(null);
                return true;
            }

            // Saves in place to the current path. On success the overwrite warning is cleared so
            // later saves go straight through, and the file info is reloaded; a false result or an
            // exception ends in the save error box and returns false.
            bool res = false;
            string error = "";
            try
            {
                res = plugin.Save(currentFilePath);
                if (res)
                {
                    // file has been saved
                    showSaveOverwriteWarning = false;
                    updateFileInfo();
                    return true;
                }
                else
                {
                    error = Resources.strings.SourceSaveErrorUnknown;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            showSaveError(error);
            return false;
        }

        private void saveBarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The result of DoSave is ignored here, because any failure has already been shown in
            // its error box.
            if (showSaveOverwriteWarning)
            {
                DialogResult dlgResult = AskSaveOverwrite();
                if (dlgResult == DialogResult.Yes)
                {
                    DoSave();
                }
            }
            else
            {
                DoSave();
            }
        }


        // save as button

        private void saveAsBarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // determine initial index: current type = 1, .rtf = 2, .html = 3
            FileType initialFileType = this.lastSaveType;

            // After an html export lastSaveType is html, so the next dialog opens on entry 3; any
            // type other than rtf or html keeps entry 1.
            int fileIndex = 1;
            if (initialFileType.Equals(FileType.rtf))
            {
                fileIndex = 2;
            }
            else if (initialFileType.Equals(FileType.html))
            {
                fileIndex = 3;
            }

            // default file name to save as is the last used
            // by default, if no save has been done yet, current fileName is set
            if(string.IsNullOrEmpty(lastSaveFileName))
            {
                lastSaveFileName = Util.FileUtils.GetFileNameWithoutExtension(currentFilePath);
            }
            
            // show save dialog - user also selects the export format
            var savedlg = new SaveFileDialog
            {
                Filter = currentFileType.Type + "(*." + currentFileType.Extension + ")|*." + currentFileType.Extension + "|" + FileType.rtf.Type + " (*." + FileType.rtf.Extension + ")| *." + FileType.rtf.Extension + "|" + FileType.html.Type + " (*." + FileType.html.Extension + ")|*."+ FileType.html.Extension,
                FileName = lastSaveFileName,
                RestoreDirectory = true,
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true,
                DereferenceLinks = true,
                ValidateNames = true,
                AddExtension = true,
                FilterIndex = fileIndex
            };

            // Cancelling the dialog skips saving but still reaches the button refresh at the end.
            if (savedlg.ShowDialog() == DialogResult.OK)
            {
                // save this for next time...
                lastSaveFileName = savedlg.FileName;

                // get info about exported file extension
                string fileExt = Util.FileUtils.GetFileExtension(savedlg.FileName);

                // Then save actual file
                string saveError = "";
                // Set on any failure. saveError stays empty when the plugin only returned false,
                // so the message then has no detail.
                bool saveFlowError = false;
                garnotro.Hydra.ISrcmod plugin = getPlugin();
                if (plugin != null)
                {
                    try
                    {
                        // are we exporting to another format (rtf, html)
                        if (fileExt.Equals(".rtf"))
                        {
                            // Exports leave currentFilePath unchanged, so the editor keeps working
                            // on the original file; only lastSaveType moves to the export format.
                            bool exported = plugin.ExportToRtf(savedlg.FileName);
                            if(exported)
                            {
                                lastSaveType = FileType.rtf;
                                XtraMessageBox.Show(Resources.strings.SourceExportConfirmation.Replace("{0}", savedlg.FileName), Resources.strings.SourceExportConfirmationTitle, MessageBoxButtons.OK);
                            }
                            else
                            {
                                saveFlowError = true; // unknown error; will ask for error detail
                            }
                        }
                        else if (fileExt.Equals(".html"))
                        {
                            bool exported = plugin.ExportToHtml(savedlg.FileName);
                            if (exported)
                            {
                                lastSaveType = FileType.html;
                                XtraMessageBox.Show(Resources.strings.SourceExportConfirmation.Replace("{0}", savedlg.FileName), Resources.strings.SourceExportConfirmationTitle, MessageBoxButtons.OK);
                            }
                            else
                            {
                                saveFlowError = true; // unknown error; will ask for error detail
                            }
                        }
                        else // save with different name !
                        {
                            // Any other extension saves the text under the new name, which becomes
                            // the current path and is added to the recent documents.
                            bool saved = plugin.Save(savedlg.FileName);
                            if (saved)
                            {
                                currentFilePath = savedlg.FileName;
                                lastSaveType = currentFileType;
                                RecentDocumentsHelper.AddRecentDocument(currentFilePath);
                            }
                            else
                            {
                                saveFlowError = true; // unknown error
                            }

                        }
                    }
                    catch (Exception ew)
                    {
                        saveFlowError = true;
                        saveError = ew.Message;
                    }
                }
                else
                {
                    saveFlowError = true;
                    saveError = Resources.strings.SourceErrorUnrecoverable;
                }


                // A failure shows one plain message box. On success the file info is reloaded for
                // the current path, which after a plain Save As is the new file.
                if (saveFlowError)
                {
                    string msg = Resources.strings.SourceErrorSaving;
                    if (!string.IsNullOrEmpty(saveError))
                    {
                        msg = msg + ": " + saveError;
                    }
                    XtraMessageBox.Show(msg);
                }
                else
                {
                    // refresh file info, same if save of unsaved file, or save even, with different name !
                    updateFileInfo();

                }
            }

            // in all cases, refresh buttons state
            refreshRibbonButtons();

        }

        private void printBarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Print, Find and Find Next all fall back to a system beep when no plugin is usable.
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                plugin.Print();
            }
            else
            {
                playBeep();
            }
        }


        // EDIT

        enum SrcEditAction
        {
            /// <summary>
            /// Selects which plugin edit call doEditAction makes; there is one value per edit
            /// button.
            /// </summary>
            Undo = 0,
            Redo = 1,
            Cut = 2,
            Copy = 3,
            Paste = 4,
            SelectAll = 5,
        }

        private void doEditAction(SrcEditAction action)
        {
            // res stays false when there is no plugin, so a missing plugin and an operation that
            // reports failure both beep; the buttons are refreshed either way so their enabled
            // state follows the edit.
            bool res = false;
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            
            if (plugin != null)
            {
                switch (action)
                {
                    case SrcEditAction.Undo:
                        res = plugin.Undo();
                        break;
                    case SrcEditAction.Redo:
                        res = plugin.Redo();
                        break;
                    case SrcEditAction.Cut:
                        res = plugin.Cut();
                        break;
                    case SrcEditAction.Copy:
                        res = plugin.Copy();
                        break;
                    case SrcEditAction.Paste:
                        res = plugin.Paste();
                        break;
                    case SrcEditAction.SelectAll:
                        res = plugin.SelectAll();
                        break;
                }
            }
           
            if (!res)
            {
                playBeep();
            }

            refreshRibbonButtons();
        }

        private void undoBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            doEditAction(SrcEditAction.Undo);
        }

        private void redoBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            doEditAction(SrcEditAction.Redo);
        }

        private void cutBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            doEditAction(SrcEditAction.Cut);
        }

        private void copyBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            doEditAction(SrcEditAction.Copy);
        }

        private void pasteBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            doEditAction(SrcEditAction.Paste);
        }

        private void selectAllBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            doEditAction(SrcEditAction.SelectAll);
        }


        // OPTIONS

        private void optSyntaxTreeBarCheckItem1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Each view check item writes its new state to local settings and resends all five
            // flags, so the plugin always receives the full set rather than a single change.
            Globals.LocalSettings.SrcShowSyntaxTree = optSyntaxTreeBarCheckItem1.Checked;
            setViewOptions();
        }

        private void optLineNumbersBarCheckItem2_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Globals.LocalSettings.SrcShowLineNumbers = optLineNumbersBarCheckItem2.Checked;
            setViewOptions();
        }

        private void optRulerBarCheckItem3_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Globals.LocalSettings.SrcShowRuler = optRulerBarCheckItem3.Checked;
            setViewOptions();
        }

        private void optCodeFoldingBarCheckItem4_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Globals.LocalSettings.SrcEnableCodeFolding = optCodeFoldingBarCheckItem4.Checked;
            setViewOptions();
        }

        private void optWordWrapBarCheckItem5_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Globals.LocalSettings.SrcEnableWordWrap = optWordWrapBarCheckItem5.Checked;
            setViewOptions();
        }

        private void unloadAllHydraStuff()
        {
            // The plugin is unhosted from the panel before any COM reference is released.
            hostPanel1.UnhostPlugin();

            // FinalReleaseComObject drops all runtime-callable-wrapper references at once. The
            // field is cleared only in that case, so a managed plugin object stays referenced.
            if (fCurrentPlugin != null && System.Runtime.InteropServices.Marshal.IsComObject(fCurrentPlugin))
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(fCurrentPlugin);
                fCurrentPlugin = null;
            }

            // The module list is copied to an array first, so UnloadModule can change the
            // manager's collection without disturbing the loop.
            LoadedModule[] loadedModules = new LoadedModule[moduleManager1.Modules.Count];

            moduleManager1.Modules.CopyTo(loadedModules, 0);
            foreach (var loadedModule in loadedModules)
            {
                // For unmanaged modules, the controller, the module object and every plugin
                // descriptor are released when they are COM objects, before the module itself is
                // unloaded; other modules are unloaded directly.
                if (loadedModule is LoadedUnmanagedModule)
                {
                    LoadedUnmanagedModule unmanagedModule = (loadedModule as LoadedUnmanagedModule);
                    if (unmanagedModule.ModuleController != null && System.Runtime.InteropServices.Marshal.IsComObject(unmanagedModule.ModuleController))
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(unmanagedModule.ModuleController);
                    }

                    if (unmanagedModule.UnmanagedModule != null && System.Runtime.InteropServices.Marshal.IsComObject(unmanagedModule.UnmanagedModule))
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(unmanagedModule.UnmanagedModule);
                    }

                    foreach (UnmanagedPluginDescriptor instance in loadedModule.Plugins)
                    {
                        if (instance.UnmanagedPluginDescriptor != null && System.Runtime.InteropServices.Marshal.IsComObject(instance.UnmanagedPluginDescriptor))
                        {
                            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(instance.UnmanagedPluginDescriptor);
                        }
                    }
                }

                moduleManager1.UnloadModule(loadedModule);
            }
        }

        private void findBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                plugin.OpenSearch();
            }
            else
            {
                playBeep();
            }
        }

        private void findNextBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            garnotro.Hydra.ISrcmod plugin = getPlugin();
            if (plugin != null)
            {
                plugin.FindNext();
            }
            else
            {
                playBeep();
            }
        }

        // form closing
        private void SourceCodeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public bool AllowRatingFlowOnClose()
        {
            return false;
        }
    }
}
