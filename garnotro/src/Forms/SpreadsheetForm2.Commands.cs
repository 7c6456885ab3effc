using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Services;

namespace garnotro.Forms
{
    public partial class SpreadsheetForm2
    {
        /// <summary>
        /// Routes the control's Save and Save As (ribbon, status of the Save button, Ctrl+S) through this form:
        /// Save writes in place only after DoSave agrees, Save As is DoSaveAs, and each Save state update sets
        /// the title's asterisk through SaveButtonStateUpdated.
        /// </summary>
        private void replaceSaveCommands()
        {
            ISpreadsheetCommandFactoryService service = spreadsheetControl1.GetService<ISpreadsheetCommandFactoryService>();
            spreadsheetControl1.ReplaceService<ISpreadsheetCommandFactoryService>(new SaveCommandFactoryService(this, service));
        }

        class SaveCommandFactoryService : ISpreadsheetCommandFactoryService
        {
            readonly SpreadsheetForm2 form;
            readonly ISpreadsheetCommandFactoryService service;

            public SaveCommandFactoryService(SpreadsheetForm2 form, ISpreadsheetCommandFactoryService service)
            {
                this.form = form;
                this.service = service;
            }

            public SpreadsheetCommand CreateCommand(SpreadsheetCommandId id)
            {
                if (id == SpreadsheetCommandId.FileSave || id == SpreadsheetCommandId.FileSaveAs)
                    return new SaveCommand(form, id);
                return service.CreateCommand(id);
            }
        }

        class SaveCommand : SpreadsheetCommand
        {
            readonly SpreadsheetForm2 form;

            public SaveCommand(SpreadsheetForm2 form, SpreadsheetCommandId id) : base(form.spreadsheetControl1, id)
            {
                this.form = form;
            }

            public override void Execute()
            {
                if (Id == SpreadsheetCommandId.FileSaveAs)
                {
                    form.DoSaveAs();
                }
                else if (form.DoSave())
                {
                    // The flag lets the unhandled-exception handler tell a failed save from a failed load.
                    form.documentSaveInProgress = true;
                    base.Execute();
                    form.documentSaveInProgress = false;
                }
            }

            public override void UpdateUIState(CommandUIState state)
            {
                base.UpdateUIState(state);
                if (Id == SpreadsheetCommandId.FileSave)
                    form.SaveButtonStateUpdated(state.Enabled);
            }
        }
    }
}
