using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using garnotro.Helper;

namespace garnotro.Forms
{
    /// <summary>
    /// The ribbon's Save and Save As (and Ctrl+S) run through DoSave and DoSaveAs: the editor's command service is
    /// replaced by one whose save commands ask the window first, and whose Save state keeps the title's asterisk.
    /// </summary>
    public partial class RichEditForm2 : RibbonForm, IFileTypeOpener, IFileInfoLoaderCallbacks
    {
        void replaceSaveCommands()
        {
            var editorCommands = richEditControl1.GetService<IRichEditCommandFactoryService>();
            richEditControl1.ReplaceService<IRichEditCommandFactoryService>(new SaveCommandFactoryService(this, editorCommands));
        }

        class SaveCommandFactoryService : IRichEditCommandFactoryService
        {
            readonly RichEditForm2 form;
            readonly IRichEditCommandFactoryService editorCommands;

            public SaveCommandFactoryService(RichEditForm2 form, IRichEditCommandFactoryService editorCommands)
            {
                this.form = form;
                this.editorCommands = editorCommands;
            }

            public RichEditCommand CreateCommand(RichEditCommandId id)
            {
                if (id == RichEditCommandId.FileSave) return new SaveCommand(form);
                if (id == RichEditCommandId.FileSaveAs) return new SaveAsCommand(form);
                return editorCommands.CreateCommand(id);
            }
        }

        class SaveCommand : SaveDocumentCommand
        {
            readonly RichEditForm2 form;
            public SaveCommand(RichEditForm2 form) : base(form.richEditControl1) { this.form = form; }

            protected override void ExecuteCore()
            {
                if (!form.DoSave()) return;
                // The editor's UnhandledException handler reads this flag to tell a failed write.
                form.documentSaveInProgress = true;
                base.ExecuteCore();
                form.documentSaveInProgress = false;
            }

            protected override void UpdateUIStateCore(CommandUIState state)
            {
                base.UpdateUIStateCore(state);
                form.SaveButtonStateUpdated(state.Enabled);
            }
        }

        class SaveAsCommand : SaveDocumentAsCommand
        {
            readonly RichEditForm2 form;
            public SaveAsCommand(RichEditForm2 form) : base(form.richEditControl1) { this.form = form; }
            protected override void ExecuteCore() => form.DoSaveAs();
        }
    }
}
