/*
 * Lists the seven target formats for converting text documents.
 */
using Newtonsoft.Json;

namespace garnotro.Data.Batch
{
    public enum TextConvertOption
    {
        Docx, Doc, Pdf, Odt, Rtf, Text, Html
    }

}
