// Stand-in for DevExpress.XtraLayout of the DevExpress WinForms suite: a plain container the program lays its panels in.
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : ContainerControl
    {
    }
}
