/*
 * Lists quick-look output kinds: a PDF, a JPEG, or none.
 */
using garnotro.Data;
using garnotro.Util;
using System.Windows.Forms;

namespace garnotro.Helper
{
    public enum QuickLookType
    {
        Pdf, Jpeg, None
    }
}
