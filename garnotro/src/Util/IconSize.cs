/*
 * Lists four icon sizes from Small to ExtraLarge; Small is the default.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Windows;
using garnotro.Hydra;
using garnotro.Data;

namespace garnotro.Util
{
    public enum IconSize
    {
        Small, Medium, Large, ExtraLarge
    }
}
