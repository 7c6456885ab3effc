/*
 * Lists the three output formats offered for email conversion.
 */
using Newtonsoft.Json;
using System.Windows.Forms;

namespace garnotro.Data.Batch
{
    public enum EmailConvertOption
    {
        Msg,
        Eml,
        Text
    }

}
