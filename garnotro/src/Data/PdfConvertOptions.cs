namespace garnotro.Data
{
    /// <summary>
    /// What a PDF is converted to: the target FileType id (pdf, jpg, png or txt), the page range
    /// (1-based, inclusive) and the DPI of page images.
    /// </summary>
    public class PdfConvertOptions
    {
        public int PdfConvertToFileTypeId;
        public int PdfStartPage;
        public int PdfEndPage;
        public int PdfDpi;
    }
}
