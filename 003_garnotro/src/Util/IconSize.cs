using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Windows;
using garnotro.Hydra;
using garnotro.Data;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;

namespace garnotro.Util
{
    /// <summary>
    /// Icon sizes ordered from smallest to largest.
    /// </summary>
    public enum IconSize
    {
        Small, Medium, Large, ExtraLarge
    }
}
