using System;
using DevExpress.XtraRichEdit.API.Native;

namespace garnotro.Forms
{
    /// <summary>Counts the words (runs of non-blank characters) of the text it visits.</summary>
    public class StatisticsVisitor : DocumentVisitorBase
    {
        public int WordCount { get; private set; }

        public override void Visit(DocumentText text)
        {
            WordCount += text.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length;
        }
    }
}
