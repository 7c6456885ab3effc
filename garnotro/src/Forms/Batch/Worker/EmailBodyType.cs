/*
 * Lists the formats an email body can take: HTML, RTF or plain text.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace garnotro.Forms.Batch.Worker
{
    public enum EmailBodyType
    {
        Html, Rtf, Txt
    }
}
