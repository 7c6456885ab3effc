// Stand-in for DevExpress.XtraRichEdit.UI of the DevExpress WinForms suite: the editor's ribbon items, groups, pages
// and contextual categories, and the controller that runs each item's command on the editor.
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit.UI
{
    public abstract class RichEditCommandBarButtonItem : BarButtonItem
    {
        internal abstract RichEditCommandId CommandId { get; }
    }

    public class UndoItem : RichEditCommandBarButtonItem
    {
        public UndoItem() { Caption = "Undo"; }
        internal override RichEditCommandId CommandId => RichEditCommandId.Undo;
    }

    public class RedoItem : RichEditCommandBarButtonItem
    {
        public RedoItem() { Caption = "Redo"; }
        internal override RichEditCommandId CommandId => RichEditCommandId.Redo;
    }

    public class FileSaveItem : RichEditCommandBarButtonItem
    {
        public FileSaveItem() { Caption = "Save"; }
        internal override RichEditCommandId CommandId => RichEditCommandId.FileSave;
    }

    public class FileSaveAsItem : RichEditCommandBarButtonItem
    {
        public FileSaveAsItem() { Caption = "Save As"; }
        internal override RichEditCommandId CommandId => RichEditCommandId.FileSaveAs;
    }

    public class PrintItem : RichEditCommandBarButtonItem
    {
        public PrintItem() { Caption = "Print"; }
        internal override RichEditCommandId CommandId => RichEditCommandId.Print;
    }

    public class PrintPreviewItem : RichEditCommandBarButtonItem
    {
        public PrintPreviewItem() { Caption = "Print Preview"; }
        internal override RichEditCommandId CommandId => RichEditCommandId.PrintPreview;
    }

    public class ShowDocumentPropertiesFormItem : RichEditCommandBarButtonItem
    {
        public ShowDocumentPropertiesFormItem() { Caption = "Document Properties"; }
        internal override RichEditCommandId CommandId => RichEditCommandId.ShowDocumentPropertiesForm;
    }

    public class CommonRibbonPageGroup : RibbonPageGroup { }
    public class FileRibbonPage : RibbonPage { }
    public class HomeRibbonPage : RibbonPage { }
    /// <summary>Shown while the caret is in a table; the plain editor has none, so it stays hidden.</summary>
    public class TableDesignRibbonPage : RibbonPage { public TableDesignRibbonPage() { Visible = false; } }
    /// <summary>Shown while a floating picture is selected; the plain editor has none, so it stays hidden.</summary>
    public class FloatingPictureToolsFormatPage : RibbonPage { public FloatingPictureToolsFormatPage() { Visible = false; } }
    public class TableToolsRibbonPageCategory : RibbonPageCategory { }
    public class FloatingPictureToolsRibbonPageCategory : RibbonPageCategory { }

    /// <summary>
    /// A click on an item runs its command, made by the editor's command service; each UI update of the editor sets
    /// the items' enabled state from their commands.
    /// </summary>
    public class RichEditBarController : Component
    {
        RichEditControl control;
        public List<RichEditCommandBarButtonItem> BarItems { get; } = new List<RichEditCommandBarButtonItem>();

        public RichEditControl Control
        {
            get => control;
            set
            {
                control = value;
                foreach (var item in BarItems)
                    item.ItemClick += (s, e) => { CreateCommand(item).Execute(); UpdateItems(); };
                control.UpdateUI += (s, e) => UpdateItems();
                UpdateItems();
            }
        }

        RichEditCommand CreateCommand(RichEditCommandBarButtonItem item) => control.GetService<IRichEditCommandFactoryService>().CreateCommand(item.CommandId);

        void UpdateItems()
        {
            foreach (var item in BarItems)
            {
                var state = new CommandUIState();
                CreateCommand(item).UpdateUIState(state);
                item.Enabled = state.Enabled;
            }
        }
    }
}
