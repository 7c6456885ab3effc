using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;

namespace garnotro.Forms
{
    /// <summary>
    /// Finds the layout row that holds the caret: RowIndex is its line on the visited page and ColIndex the caret's
    /// column in it, both counted from 1. Reset before visiting another page.
    /// </summary>
    public class RichEditCustomLayoutVisitor : LayoutVisitor
    {
        readonly int caretPosition;
        int rowsVisited;

        public RichEditCustomLayoutVisitor(Document document)
        {
            caretPosition = document.CaretPosition.ToInt();
        }

        public bool IsFound { get; private set; }
        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }

        public void Reset()
        {
            rowsVisited = 0;
            IsFound = false;
        }

        protected override void VisitRow(LayoutRow row)
        {
            if (IsFound) return;
            rowsVisited++;
            if (row.Range.Contains(caretPosition))
            {
                IsFound = true;
                RowIndex = rowsVisited;
                ColIndex = caretPosition - row.Range.Start + 1;
            }
        }
    }
}
