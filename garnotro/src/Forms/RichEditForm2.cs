/*
 * Hosts a DevExpress rich text editor in a ribbon form that opens word-processing files, tracks
 * their unsaved state, and saves them back or exports them. OpenFile maps the file type to a load
 * format, or converts WPS to HTML with an external tool. Load success or failure arrives later
 * through the control's DocumentLoaded and exception events. Those events report to a weakly held
 * IFileOpenedCallbacks and start a FileInfoLoader, whose result comes back through
 * OnFileInfoLoaded. DoSave uses warning and overwrite prompts to decide whether a plain save to
 * the current path may go ahead, while DoSaveAs runs the dialog and either exports a copy or
 * rebinds the document to a new path and format. The flags documentLoadFinished,
 * loadDocumentError, documentSaveInProgress and documentSaveError are shared with the exception
 * handlers, so they are set before a load or save call and read after it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using garnotro.Data;
using garnotro.Misc;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraSpellChecker;
using garnotro.Controls;
using garnotro.Util;
using garnotro.Helper;
using garnotro.Resources;
using DevExpress.Utils;
using FileInfo = garnotro.Data.FileInfo;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using DialogResult = System.Windows.Forms.DialogResult;

namespace garnotro.Forms
{
	public partial class RichEditForm2 : RibbonForm, IFileTypeOpener, IFileInfoLoaderCallbacks
	{
		/// <summary>
		/// Sets up ribbon merging, Ctrl+S, docx defaults, zoom and localized captions, then spell
		/// checking and the file-info layout. replaceSaveCommands runs right after
		/// InitializeComponent, before any document is loaded.
		/// </summary>
		public RichEditForm2(RibbonControl parentRibbon)
		{
			this.InitializeComponent();
			this.replaceSaveCommands();
			this.parentRibbon = parentRibbon;
			// Merge orders group this form's items when its ribbon merges into the parent: undo,
			// redo and save at 0, print at 2, document properties at 3.
			this.undoItem1.MergeOrder = 0;
			this.redoItem1.MergeOrder = 0;
			this.fileSaveItem1.MergeOrder = 0;
			this.fileSaveAsItem1.MergeOrder = 0;
			this.printItem1.MergeOrder = 2;
			this.printPreviewItem1.MergeOrder = 2;
			this.showDocumentPropertiesFormItem1.MergeOrder = 3;
			this.fileSaveItem1.ItemShortcut = new BarShortcut(Keys.S | Keys.Control);
			this.fileSaveItem1.ShowItemShortcut = DefaultBoolean.True;
			// A new form starts as docx both for its working type and for the filter that the Save
			// As dialog preselects.
			this.currentFileType = FileType.docx;
			this.lastSaveType = FileType.docx;
			this.showWordCompatibilityWarning = true;
			this.documentLoadFinished = false;
			this.loadDocumentError = false;
			this.richEditControl1.ActiveView.ZoomFactor = 1f;
			this.zoomBarEditItem.EditValue = 4;
			this.commonRibbonPageGroup1.Text = Resources.strings.RibbonPageCommon;
			this.homeRibbonPage1.Text = Resources.strings.RibbonPageDocument;
			this.fileRibbonPage1.Text = Resources.strings.RibbonPageHome;
			this.enableSpellCheckItem.Caption = Resources.strings.TextEnableSpellCheck;
			this.showDocumentPropertiesFormItem1.Caption = Resources.strings.DocumentPropertiesButton;
			this.fileSaveAsItem1.Caption = Resources.strings.SaveAs;
			// Document culture auto-detection is turned off, and the checker gets the invariant
			// culture instead of one taken from the document text.
			this.richEditControl1.Options.SpellChecker.AutoDetectDocumentCulture = false;
			this.spellChecker1.Culture = CultureInfo.InvariantCulture;
			this.enableSpellCheckItem.Checked = Globals.LocalSettings.TextEnableSpellCheck;
			// The spell-check mode follows the saved local setting: as-you-type when enabled,
			// on-demand otherwise.
			if (this.enableSpellCheckItem.Checked)
			{
				this.richEditControl1.SpellChecker.SpellCheckMode = SpellCheckMode.AsYouType;
			}
			else
			{
				this.richEditControl1.SpellChecker.SpellCheckMode = SpellCheckMode.OnDemand;
			}
			this.loadSpellCheckDictionaries();
			// Removes the editor's own Ctrl+N binding so the control does not consume that key.
			this.richEditControl1.RemoveShortcutKey(Keys.N, Keys.Control);
			// The helper returns a pair: the layout wrapping richEditControl1 and the file-info
			// panel. Both are kept for ToggleFileInfoView and OnFileInfoLoaded.
			var layoutControlData = FileInfoHelper.CreateLayoutControl(this, richEditControl1, true);
			this.layoutControl = layoutControlData.Item1;
			this.fileInfoControl = layoutControlData.Item2;
		}


		/// <summary>
		/// The name the Save As dialog starts with. It is seeded on first use with the current name
		/// without extension, then holds the full path last picked in the dialog, so the next
		/// dialog opens on that choice.
		/// </summary>
		string lastSaveFilename = "";
		/// <summary>
		/// Passes this form as the loader's callbacks, so the result for the current path and type
		/// comes back through OnFileInfoLoaded.
		/// </summary>
		public void UpdateFileInfo()
		{
			FileInfoLoader fileInfoLoader = new FileInfoLoader(this);
			fileInfoLoader.Execute(currentFilePath, currentFileType, true, true, false);
		}

		public void OnFileInfoLoaded(FileInfo fileInfo)
		{
			// Returns early on a disposed form so a late result does not touch its controls. The
			// metadata group is added before the refresh so the panel shows it.
			if (this.IsDisposed) return;
			if (fileInfoControl != null)
			{
				loadDocumentFileInfo(fileInfo);
				fileInfoControl.RefreshFileInfo(fileInfo);
			}
		}

		public void ToggleFileInfoView()
		{
			FileInfoHelper.ToggleFileInfoView(layoutControl);
		}

		/// <summary>
		/// Appends a group built from the loaded document's core properties, and each null or empty
		/// property shows as "--". For example, Title "Report" with no Subject gives the rows
		/// "Report" and "--".
		/// </summary>
		private void loadDocumentFileInfo(FileInfo fileInfo)
		{
			var fileInfoGroup = new FileInfoGroup(garnotro.Resources.strings.TextDocumentInformation);
			var docProps = this.richEditControl1.Document.DocumentProperties;
			var noMetadataValue = "--";
			fileInfoGroup.AddItem(garnotro.Resources.strings.TextMetadataTitle, string.IsNullOrEmpty(docProps.Title) ? noMetadataValue : docProps.Title);
			fileInfoGroup.AddItem(garnotro.Resources.strings.TextMetadataSubject, string.IsNullOrEmpty(docProps.Subject) ? noMetadataValue : docProps.Subject);
			fileInfoGroup.AddItem(garnotro.Resources.strings.TextMetadataAuthor, string.IsNullOrEmpty(docProps.Creator) ? noMetadataValue : docProps.Creator);
			fileInfoGroup.AddItem(garnotro.Resources.strings.TextMetadataLastModifiedBy, string.IsNullOrEmpty(docProps.LastModifiedBy) ? noMetadataValue : docProps.LastModifiedBy);
			fileInfoGroup.AddItem(garnotro.Resources.strings.TextMetadataCategory, string.IsNullOrEmpty(docProps.Category) ? noMetadataValue : docProps.Category);
			fileInfoGroup.AddItem(garnotro.Resources.strings.TextMetadataKeywords, string.IsNullOrEmpty(docProps.Keywords) ? noMetadataValue : docProps.Keywords);
			fileInfoGroup.AddItem(garnotro.Resources.strings.TextMetadataComments, string.IsNullOrEmpty(docProps.Description) ? noMetadataValue : docProps.Description);
			fileInfo.AddSpecificFileInfoGroup(fileInfoGroup);
		}

		public RichEditControl GetRichEditControl()
		{
			return this.richEditControl1;
		}

		public void SetFileOpenCallbacks(IFileOpenedCallbacks fileOpenedCallbacks)
		{
			// The reference is weak, so this form does not keep the callback owner alive. If the
			// owner is gone, doFileOpenedCallbacks skips the call.
			this.fileOpenCallbacksWeakReference = new WeakReference<IFileOpenedCallbacks>(fileOpenedCallbacks);
		}

		private void RichEditForm2_Load(object sender, EventArgs e)
		{
			// Sets the global loaded flag and subscribes the selection and layout-formatted
			// handlers only once the form has loaded.
			Globals.RichEditHasLoaded = true;
			this.richEditControl1.SelectionChanged += new EventHandler(this.richEditControl1_SelectionChanged);
			this.richEditControl1.DocumentLayout.DocumentFormatted += new EventHandler(this.DocumentLayout_DocumentFormatted);
		}

		void loadSpellCheckDictionaries()
		{
			// Clearing first stops a repeated call from stacking duplicate dictionaries.
			this.spellChecker1.Dictionaries.Clear();
			var spellDicDir = FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + dictionaryInstallDir + "\\";
			var exactCultureCode = CultureUtils.GetCurrentCulture().Name;
			var parentCultureCode = CultureUtils.GetCurrentCulture().Parent.Name;
			// Files are named by the parent culture code. For current culture fr-CA this reads
			// fr.dic and fr.aff, and the dictionary is tagged with the exact culture fr-CA.
			var cultureDicPath = spellDicDir + parentCultureCode + ".dic";
			var cultureAffPath = spellDicDir + parentCultureCode + ".aff";

			// English sets the flag up front, even though its dictionary still comes from the
			// generic branch or the en-US fallback below.
			if (CultureUtils.CurrentCultureIsEnglish()) isCultureSpecificDicLoaded = true;
			// Entered when at least one complete Norwegian pair (dictionary plus affix file)
			// exists. Each complete pair is then loaded on its own, so nb-NO and nn-NO can be
			// active together.
			if (CultureUtils.CurrentCultureIsNorwegian() &&
				((FileUtils.FileExists(spellDicDir + dic_nb) && FileUtils.FileExists(spellDicDir + aff_nb)) ||
				(FileUtils.FileExists(spellDicDir + dic_nn) && FileUtils.FileExists(spellDicDir + aff_nn))))
			{
				isCultureSpecificDicLoaded = true;
				if (FileUtils.FileExists(spellDicDir + dic_nb) && FileUtils.FileExists(spellDicDir + aff_nb))
				{
					var hunSpellDic = new HunspellDictionary();
					hunSpellDic.DictionaryPath = spellDicDir + dic_nb;
					hunSpellDic.GrammarPath = spellDicDir + aff_nb;
					hunSpellDic.Culture = new CultureInfo("nb-NO");
					hunSpellDic.Load();
					this.spellChecker1.Dictionaries.Add(hunSpellDic);
				}
				if (FileUtils.FileExists(spellDicDir + dic_nn) && FileUtils.FileExists(spellDicDir + aff_nn))
				{
					var hunSpellDic = new HunspellDictionary();
					hunSpellDic.DictionaryPath = spellDicDir + dic_nn;
					hunSpellDic.GrammarPath = spellDicDir + aff_nn;
					hunSpellDic.Culture = new CultureInfo("nn-NO");
					hunSpellDic.Load();
					this.spellChecker1.Dictionaries.Add(hunSpellDic);
				}
			}
			else if (FileUtils.FileExists(cultureDicPath) && FileUtils.FileExists(cultureAffPath))
			{
				isCultureSpecificDicLoaded = true;
				var hunSpellDic = new HunspellDictionary();
				hunSpellDic.DictionaryPath = cultureDicPath;
				hunSpellDic.GrammarPath = cultureAffPath;
				hunSpellDic.Culture = new CultureInfo(exactCultureCode);
				hunSpellDic.Load();
				this.spellChecker1.Dictionaries.Add(hunSpellDic);
			}
			else  // default to English if nothing loaded yet
			{
				var hunSpellDic = new SpellCheckerOpenOfficeDictionary();
				hunSpellDic.DictionaryPath = spellDicDir + dic_en_us;
				hunSpellDic.GrammarPath = spellDicDir + aff_en_us;
				hunSpellDic.Culture = new CultureInfo("en-US");
				hunSpellDic.Load();
				spellChecker1.Dictionaries.Add(hunSpellDic);
			}
			// The user dictionary is added after the language dictionaries in every branch.
			loadCustomDictionary(CultureUtils.GetCurrentCulture().Parent.Name);
		}

		/// <summary>
		/// Builds the user's own word list. The alphabet comes from the install directory and the
		/// .dic file from the custom dictionary folder. Norwegian always uses the "no" files. Other
		/// cultures use their parent code when alphabet-&lt;code&gt;.txt exists (e.g. "de" gives
		/// alphabet-de.txt and user-de.dic), and otherwise the English files. Only the alphabet
		/// file's existence is checked.
		/// </summary>
		private void loadCustomDictionary(string parentCultureCode)
		{
			var spellDicDir = FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + dictionaryInstallDir + "\\";
			var customDicDir = FileUtils.GetSpellCheckCustomDictionaryPath() + "\\";
			var customUserDictionary = new SpellCheckerCustomDictionary();
			var alphabetPath = "alphabet-" + parentCultureCode + ".txt";
			if (CultureUtils.CurrentCultureIsNorwegian())
			{
				customUserDictionary.AlphabetPath = spellDicDir + "alphabet-no.txt";
				customUserDictionary.DictionaryPath = customDicDir + "user-no.dic";
			}
			else if (FileUtils.FileExists(spellDicDir + alphabetPath))
			{
				customUserDictionary.AlphabetPath = spellDicDir + alphabetPath;
				customUserDictionary.DictionaryPath = customDicDir + "user-" + parentCultureCode + ".dic";
			}
			else
			{
				customUserDictionary.AlphabetPath = spellDicDir + "alphabet-en.txt";
				customUserDictionary.DictionaryPath = customDicDir + "user-en.dic";
			}
			// Tagged with the invariant culture, the same culture the constructor gives the
			// checker.
			customUserDictionary.Culture = CultureInfo.InvariantCulture;
			spellChecker1.Dictionaries.Add(customUserDictionary);
		}

		private void richEditControl1_ModifiedChanged(object sender, EventArgs e)
		{
		}

		#region IFileOpener Members
		/// <summary>
		/// For non-WPS files this returns True once the load call returns. Load failures are
		/// reported later through the exception handlers and doFileOpenedCallbacks. Both warning
		/// flags are reset so DoSave's prompts come back for each newly opened file.
		/// </summary>
		public FileOpenResult OpenFile(String filePath, FileType fileType)
		{
			currentFilePath = filePath;
			currentFileType = fileType;
			showWordCompatibilityWarning = true;
			showSaveOverwriteWarning = true;
			if (currentFileType.Equals(FileType.wps))
			{
				try
				{
					// The path is quoted so a path with spaces stays one argument, and the tool's
					// output is used as HTML text.
					string wps2htmlOutput = FileUtils.GetExeOutput(FileUtils.GetCurrentProcessDirectory() + "\\lib\\wps2html.exe", "\"" + currentFilePath + "\"");
					// An empty output or the unsupported-format message gives False, as does any
					// exception while running the tool.
					if (String.IsNullOrEmpty(wps2htmlOutput) || wps2htmlOutput.Contains("ERROR: Unsupported file format!"))
					{
						return FileOpenResult.False;
					}
					else
					{
						richEditControl1.HtmlText = wps2htmlOutput;
					}
				}
				catch (Exception)
				{
					return FileOpenResult.False;
				}
			}
			else
			{
				// Types not matched below, docx included, load as OpenXml.
				var format = DocumentFormat.OpenXml;
				if (currentFileType.Equals(FileType.doc) || currentFileType.Equals(FileType.dot))
				{
					format = DocumentFormat.Doc;
				}
				else if (currentFileType.Equals(FileType.odt) || currentFileType.Equals(FileType.ott))
				{
					format = DocumentFormat.OpenDocument;
				}
				else if (currentFileType.Equals(FileType.epub))
				{
					format = DocumentFormat.ePub;
				}
				else if (currentFileType.Equals(FileType.rtf))
				{
					format = DocumentFormat.Rtf;
				}
				else if (currentFileType.Equals(FileType.mht))
				{
					format = DocumentFormat.Mht;
				}
				else if (currentFileType.Equals(FileType.txt) || currentFileType.Equals(FileType.diz))
				{
					format = DocumentFormat.PlainText;
				}
				DocumentFormat originalFormat = format;
				// Empty Word and OpenDocument files are loaded as plain text because the rich
				// loaders fail on zero bytes. originalFormat keeps the original format, so saving
				// still writes the file's real type. If the size check throws, the format is left
				// unchanged.
				try  // fallback to plain text for empty documents (save errors)
				{
					if (format.Equals(DocumentFormat.OpenXml) ||
						format.Equals(DocumentFormat.Doc) ||
						format.Equals(DocumentFormat.OpenDocument))
					{
						if (FileUtils.GetFileSizeInBytes(currentFilePath) == 0)
						{
							format = DocumentFormat.PlainText;
						}
					}
				}
				catch (Exception)
				{
				}

				// These are reset before LoadDocument so errors raised during this load are read
				// as load errors, and DocumentLoaded can set the finished flag afresh.
				documentLoadFinished = false;
				loadDocumentError = false;
				richEditControl1.LoadDocument(filePath, format);
				this.Text = this.GetCurrentFileName();
				// Save options get the original format and path, so a later save writes the file
				// in its own format even when an empty file was loaded as plain text.
				richEditControl1.Options.DocumentSaveOptions.CurrentFormat = originalFormat;
				richEditControl1.Options.DocumentSaveOptions.CurrentFileName = filePath;

				// Only Word formats, plus any type that defaulted to OpenXml, arm the
				// compatibility warning that DoSave shows before the first save.
				if (richEditControl1.Options.DocumentSaveOptions.CurrentFormat.Equals(DocumentFormat.OpenXml) || richEditControl1.Options.DocumentSaveOptions.CurrentFormat.Equals(DocumentFormat.Doc))
				{
					showWordCompatibilityWarning = true;
				}
				else
				{
					showWordCompatibilityWarning = false;
				}

			}
			// Set for each opened file. doFileOpenedCallbacks clears it if loading reports an
			// error.
			allowMssRatingOnClose = true;
			return FileOpenResult.True;
		}

		public String GetCurrentFilePath()
		{
			return currentFilePath;
		}

		public FileInfo GetFileInfo()
		{
			return this.fileInfoControl.GetCurrentFileInfo();
		}

		/// <summary>
		/// Returns true when the form may close. An unmodified document closes without asking, No
		/// discards changes, and Cancel keeps the form open.
		/// </summary>
		public bool CloseFile()
		{
			if (this.richEditControl1.Modified)
			{
				XtraMessageBox.AllowCustomLookAndFeel = true;
				DialogResult dr = XtraMessageBox.Show(this, Resources.strings.SaveChangesBeforeClosingPrompt.Replace("{0}", this.GetCurrentFileName()), Resources.strings.SaveChangesTitle, MessageBoxButtons.YesNoCancel);
				if (dr == DialogResult.Yes)
				{
					bool saveResult = false;
					// True from DoSave means the prompts allow a plain save to the current path.
					if (this.DoSave())
					{
						// The error flag is cleared before the click and read right after it, so
						// saveResult reflects only this save. It is cleared again so later saves
						// start clean.
						documentSaveError = false;
						this.fileSaveItem1.PerformClick();
						saveResult = !documentSaveError;
						documentSaveError = false;
					}
					else
					{
						// DoSave also returns false after it ran a Save As, which saves the document
						// itself only when it clears Modified.
						saveResult = !this.richEditControl1.Modified;
					}
					return saveResult;
				}
				else if (dr == DialogResult.No)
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

		public void TearDown()
		{
		}

		public String GetCurrentFileName()
		{
			return Path.GetFileName(this.GetCurrentFilePath());
		}

		/// <summary>
		/// Lower-cased extension including the dot; e.g. "Report.DOCX" gives ".docx".
		/// </summary>
		public String GetCurrentFilenameExtension()
		{
			return Path.GetExtension(this.GetCurrentFileName()).ToLower();
		}

		public String GetCurrentFilenameWithoutExtension()
		{
			return Path.GetFileNameWithoutExtension(this.GetCurrentFileName());
		}

		public Boolean IsModified()
		{
			return this.richEditControl1.Modified;
		}
		#endregion

		/// <summary>
		/// Marks the exception handled so the control does not raise it further. Before
		/// DocumentLoaded it counts as a load error and is reported with error=true. After that, it
		/// counts as a save error only while documentSaveInProgress is set. Any exception here ends
		/// the save phase.
		/// </summary>
		private void richEditControl1_UnhandledException(object sender, RichEditUnhandledExceptionEventArgs e)
		{
			e.Handled = true;
			Console.WriteLine("richEditControl1_UnhandledException: " + e.Exception.Message);
			if (!documentLoadFinished)
			{
				loadDocumentError = true;
				doFileOpenedCallbacks(loadDocumentError);
			}else if (documentSaveInProgress)
			{
				documentSaveError = true;
				XtraMessageBox.Show(Resources.strings.ErrorWhileSavingPrompt1 + " " + Resources.strings.ErrorWhileSavingPrompt2 + "\n\n" + e.Exception.Message, Resources.strings.Error, MessageBoxButtons.OK);
			}
			documentSaveInProgress = false;
		}

		private void richEditControl1_InvalidFormatException(object sender, RichEditInvalidFormatExceptionEventArgs e)
		{
			Console.WriteLine("richEditControl1_InvalidFormatException: " + e.Exception.Message);
			// Invalid-format errors count only while loading, where they mark the load failed and
			// report it.
			if (!documentLoadFinished)
			{
				loadDocumentError = true;
				doFileOpenedCallbacks(loadDocumentError);
			}
		}

		private void richEditControl1_DocumentLoaded(object sender, EventArgs e)
		{
			// Set first, so later exceptions are no longer read as load errors.
			documentLoadFinished = true;
			richEditControl1.Options.DocumentSaveOptions.CurrentFileName = GetCurrentFilePath();
			UpdateStaticItems(richEditControl1);
			// Success is reported only if no error was raised during the load, so an error already
			// reported is not followed by a success report.
			if (!loadDocumentError)
			{
				doFileOpenedCallbacks(loadDocumentError);
			}
		}

		/// <summary>
		/// On error, the rating flag is cleared and file info is not refreshed. On success, the
		/// file-info loader starts. Callbacks receive this form, the path, the type and the error
		/// flag.
		/// </summary>
		private void doFileOpenedCallbacks(bool error)
		{
			if (error) allowMssRatingOnClose = false;
			
			if (!error)
			{
				UpdateFileInfo();
			}
			if (fileOpenCallbacksWeakReference != null && fileOpenCallbacksWeakReference.TryGetTarget(out IFileOpenedCallbacks callbacks))
			{
				callbacks.FileOpenedCallback(this, currentFilePath, currentFileType, error);
			}
		}

		/// <summary>
		/// Only Yes allows overwriting; No and Cancel both return false.
		/// </summary>
		public bool AskSaveOverwrite()
		{
			DialogResult result = XtraMessageBox.Show(garnotro.Resources.strings.SaveOverwritePrompt.Replace("{0}", GetCurrentFileName()), Resources.strings.SaveOverwriteTitle, MessageBoxButtons.YesNoCancel);
			if (result == DialogResult.Yes)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Always returns false. DoSave passes that on, so its caller never runs a second plain
		/// save after the dialog, and CloseFile reads the outcome from Modified instead.
		/// </summary>
		public bool DoSaveAs()
		{
			// FilterIndex is 1-based and must follow the order of the filter entries below: docx
			// 1, doc 2, up to html 9. For example, after a save to rtf the next dialog preselects
			// filter 4.
			var defaultFilterIndex = 1;
			if (lastSaveType.Equals(FileType.doc)) defaultFilterIndex = 2;
			if (lastSaveType.Equals(FileType.odt)) defaultFilterIndex = 3;
			if (lastSaveType.Equals(FileType.rtf)) defaultFilterIndex = 4;
			if (lastSaveType.Equals(FileType.txt)) defaultFilterIndex = 5;
			if (lastSaveType.Equals(FileType.pdf)) defaultFilterIndex = 6;
			if (lastSaveType.Equals(FileType.epub)) defaultFilterIndex = 7;
			if (lastSaveType.Equals(FileType.mht)) defaultFilterIndex = 8;
			if (lastSaveType.Equals(FileType.html)) defaultFilterIndex = 9;
			if (lastSaveFilename.Equals("")) lastSaveFilename = GetCurrentFilenameWithoutExtension();
			SaveFileDialog saveFileDialog = new SaveFileDialog()
			{
				Filter =
				FileType.docx.Type + " (*." + FileType.docx.Extension + ")| *." + FileType.docx.Extension + "|" +
				FileType.doc.Type + " (*." + FileType.doc.Extension + ")|*." + FileType.doc.Extension + "|" +
				FileType.odt.Type + " (*." + FileType.odt.Extension + ")|*." + FileType.odt.Extension + "|" +
				FileType.rtf.Type + " (*." + FileType.rtf.Extension + ")|*." + FileType.rtf.Extension + "|" +
				FileType.txt.Type + " (*." + FileType.txt.Extension + ")|*." + FileType.txt.Extension + "|" +
				FileType.pdf.Type + " (*." + FileType.pdf.Extension + ")|*." + FileType.pdf.Extension + "|" +
				FileType.epub.Type + " (*." + FileType.epub.Extension + ")|*." + FileType.epub.Extension + "|" +
				FileType.mht.Type + " (*." + FileType.mht.Extension + ")|*." + FileType.mht.Extension + "|" +
				FileType.html.Type + " (*." + FileType.html.Extension + ")|*." + FileType.html.Extension + "",
				FileName = lastSaveFilename,
				RestoreDirectory = true,
				CheckFileExists = false,
				CheckPathExists = true,
				OverwritePrompt = true,
				DereferenceLinks = true,
				ValidateNames = true,
				AddExtension = true,
				FilterIndex = defaultFilterIndex
			};
			DialogResult dr = DialogResult.None;
			bool saveAsResult = false;
			// Captured before the dialog. For an export it is written back afterwards, so the
			// control's save target keeps the working document's format.
			var oldSaveFormat = richEditControl1.Options.DocumentSaveOptions.CurrentFormat;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.documentSaveError = false;
				String fileExtension = FileUtils.GetFileExtension(saveFileDialog.FileName);
				// PDF, MHT, HTML and plain text are exports. They write a copy and leave
				// currentFilePath, currentFileType and Modified untouched.
				if (fileExtension.Equals("." + FileType.pdf.Extension))
				{
					this.documentSaveInProgress = true;
					this.ExportAsPdf(saveFileDialog.FileName);
					this.documentSaveInProgress = false;
					// The completion message appears only when no save error was flagged, but
					// saveAsResult is set in either case.
					if (!this.documentSaveError) XtraMessageBox.Show(Resources.strings.TextExportComplete.Replace("{0}", saveFileDialog.FileName), Resources.strings.TextExportCompleteTitle, MessageBoxButtons.OK);
					lastSaveType = FileType.pdf;
					saveAsResult = true;
				}else if (fileExtension.Equals("." + FileType.mht.Extension))
				{
					this.documentSaveInProgress = true;
					this.richEditControl1.SaveDocument(saveFileDialog.FileName, DocumentFormat.Mht);
					this.documentSaveInProgress = false;
					this.lastSaveType = FileType.mht;
					if (!this.documentSaveError) XtraMessageBox.Show(garnotro.Resources.strings.TextExportComplete.Replace("{0}", saveFileDialog.FileName), Resources.strings.TextExportCompleteTitle, MessageBoxButtons.OK);
					saveAsResult = true;
				}
				else if (fileExtension.Equals("." + FileType.html.Extension))
				{
					this.documentSaveInProgress = true;
					this.richEditControl1.SaveDocument(saveFileDialog.FileName, DocumentFormat.Html);
					this.documentSaveInProgress = false;
					this.lastSaveType = FileType.html;
					if (!this.documentSaveError) XtraMessageBox.Show(Resources.strings.TextExportComplete.Replace("{0}", saveFileDialog.FileName), Resources.strings.TextExportCompleteTitle, MessageBoxButtons.OK);
					saveAsResult = true;
				}
				else if (fileExtension.Equals("." + FileType.txt.Extension))
				{
					// Plain text needs confirmation. Any answer but Yes writes nothing and leaves
					// saveAsResult false, though lastSaveFilename still takes the chosen name.
					dr = XtraMessageBox.Show(Resources.strings.TextSavePlainTextWarning1 + "\n" + Resources.strings.TextSavePlainTextWarning2, Resources.strings.TextSavePlainTextWarningTitle, MessageBoxButtons.YesNoCancel);
					if (dr == DialogResult.Yes)
					{
						this.documentSaveInProgress = true;
						this.richEditControl1.SaveDocument(saveFileDialog.FileName, DocumentFormat.PlainText);
						this.documentSaveInProgress = false;
						lastSaveType = FileType.txt;
						if (!this.documentSaveError) XtraMessageBox.Show(Resources.strings.TextExportComplete.Replace("{0}", saveFileDialog.FileName), Resources.strings.TextSaveCompleteTitle, MessageBoxButtons.OK);
						saveAsResult = true;
					}
				}
				else
				{
					// Any other extension, including an unrecognized one, is saved as docx.
					DocumentFormat df = DocumentFormat.OpenXml;
					lastSaveType = FileType.docx;
					if (fileExtension.Equals("." + FileType.doc.Extension))
					{
						df = DocumentFormat.Doc;
						lastSaveType = FileType.doc;
					}
					else if (fileExtension.Equals("." + FileType.odt.Extension))
					{
						df = DocumentFormat.OpenDocument;                       
						lastSaveType = FileType.odt;
					}
					else if (fileExtension.Equals("." + FileType.rtf.Extension))
					{
						df = DocumentFormat.Rtf;
						lastSaveType = FileType.rtf;
					}
					else if (fileExtension.Equals("." + FileType.epub.Extension))
					{
						df = DocumentFormat.ePub;
						lastSaveType = FileType.epub;
					}
					this.documentSaveInProgress = true;
					this.richEditControl1.SaveDocument(saveFileDialog.FileName, df);
					this.documentSaveInProgress = false;
					// On a save error this returns early, so the path, type, Modified and save
					// options keep their old values.
					if (this.documentSaveError)
					{
						saveFileDialog.Dispose();
						return false;
					}
					// After a document save the form is rebound: new path and type, both warnings
					// off, Modified cleared, title without asterisk, the file added to recent
					// documents, and file info refreshed.
					this.currentFilePath = saveFileDialog.FileName;
					oldSaveFormat = df;
					this.showSaveOverwriteWarning = false;
					this.showWordCompatibilityWarning = false;
					this.richEditControl1.Modified = false;
					this.Text = this.GetCurrentFileName();
					this.currentFileType = lastSaveType;
					saveAsResult = true;
					RecentDocumentsHelper.AddRecentDocument(this.currentFilePath);
					UpdateFileInfo();
				}
				lastSaveFilename = saveFileDialog.FileName;
			}
			saveFileDialog.Dispose();
			// For a document save this points the control at the new file and format. For an
			// export it restores the unchanged path and the format captured before the dialog.
			if (saveAsResult)
			{
				richEditControl1.Options.DocumentSaveOptions.CurrentFileName = this.currentFilePath;
				richEditControl1.Options.DocumentSaveOptions.CurrentFormat = oldSaveFormat;
			}
			return false;
		}

		/// <summary>
		/// Returns true when the caller may do a plain save to the current path. For doc and docx,
		/// the compatibility warning comes first while armed: the first option runs Save As, and
		/// the second keeps the format and turns off both warnings for this file. After that, and
		/// for odt, epub, rtf, txt and mht, the overwrite question appears until it is answered
		/// Yes.
		/// </summary>
		public bool DoSave()
		{
			if (currentFileType.Equals(FileType.doc) || currentFileType.Equals(FileType.docx))
			{
				if (showWordCompatibilityWarning)
				{
					WarningForm compatWarningForm = new WarningForm(Resources.strings.TextCompatibilityWarningTitle, Resources.strings.TextCompatibilityWarningMsg1 + "\r\n\r\n" + Resources.strings.TextCompatibilityWarningMsg2, Resources.strings.TextCompatibilityWarningOption1, Resources.strings.TextCompatibilityWarningOption2);
					if (WindowUtils.ShowModalFormWithShadow(this.MdiParent,compatWarningForm) == DialogResult.OK)
					{
						if (compatWarningForm.GetWarningOption().Equals(WarningForm.WarningOption.First))
						{
							return DoSaveAs();
						}
						else if (compatWarningForm.GetWarningOption().Equals(WarningForm.WarningOption.Second))
						{
							showWordCompatibilityWarning = false;
							showSaveOverwriteWarning = false;
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					if (showSaveOverwriteWarning)
					{
						// No or Cancel falls through to the final false, and the question returns
						// on the next save.
						if (AskSaveOverwrite())
						{
							showSaveOverwriteWarning = false;
							return true;
						}
					}else
					{
						return true;
					}
				}
			}
			else if (currentFileType.Equals(FileType.odt) || currentFileType.Equals(FileType.epub) || currentFileType.Equals(FileType.rtf) || currentFileType.Equals(FileType.txt) || currentFileType.Equals(FileType.mht))
			{
				if (showSaveOverwriteWarning)
				{
					if (AskSaveOverwrite())
					{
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
				// Any other type, such as dot, ott, wps or diz, is never saved in place here; Save
				// As runs and the plain save is refused.
				this.DoSaveAs();
				return false;
			}
			return false;
		}

		/// <summary>
		/// Called by DoSaveAs, which sets documentSaveInProgress around the call.
		/// </summary>
		public void ExportAsPdf(String pdfPath)
		{
			 this.richEditControl1.ExportToPdf(pdfPath);
		}

		private void richEditControl1_ContentChanged(object sender, EventArgs e)
		{
			// The asterisk is only added here; DoSaveAs and SaveButtonStateUpdated set the title
			// without it.
			if (richEditControl1.Modified)
			{
				this.Text = GetCurrentFileName() + "*";
			}
		}

		/// <summary>
		/// An enabled save button means unsaved changes, giving a title like "Report.docx*". A
		/// disabled one shows the bare name.
		/// </summary>
		public void SaveButtonStateUpdated(bool enabled)
		{
			string filename = GetCurrentFileName();
			if (enabled) filename = filename + "*";
			this.Text = filename;
		}
	}
}
