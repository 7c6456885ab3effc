// Stand-in for DevExpress.XtraEditors.Mask of the DevExpress WinForms suite: the mask settings of a text editor.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}
