/*
 * Shows a home screen with three large action buttons and small help controls, and passes each
 * click on to an IHomeOperations target held through a weak reference. If that target has been
 * collected, or the control was built with the parameterless constructor, clicks do nothing.
 * Button icons and colors are rebuilt from the current skin when the control is constructed and
 * again on every change to the global look-and-feel style. On load, the labels and help controls
 * are centred horizontally against the control's width at that moment.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Paint;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using garnotro.Forms;
using garnotro.Helper;
using garnotro.Properties;
using garnotro.Resources;
using garnotro.Util;
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace garnotro.Controls
{
    public partial class HomeControl2 : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Weak, so this control does not keep the operations owner alive; it stays null under the
        /// parameterless constructor, which is why every click handler checks both for null and for
        /// TryGetTarget.
        /// </summary>
        WeakReference<IHomeOperations> homeOperationsWeakReference;
        #region Constructors

        /// <summary>
        /// Builds only the designer layout: no localized texts, no skin colors, no icons and no
        /// style-change subscription, and clicks have no target.
        /// </summary>
        public HomeControl2()
        {
            InitializeComponent();
        }


        public HomeControl2(IHomeOperations homeOperations)
        {
            // Must run first, because it creates every control that the following lines set.
            InitializeComponent();
            this.homeOperationsWeakReference = new WeakReference<IHomeOperations>(homeOperations);

            welcomeLabel.Text = strings.HomeWelcomeToGARNOTRO;
            questionLabel.Text = strings.WelcomeSubtitle;
            btnBrowse.Text = strings.HomeBrowseFilesCapitalized;
            btnOpen.Text = strings.HomeOpenAFileCapitalized;
            btnConvert.Text = strings.HomeConvertFilesCapitalized;
            simpleButton8.Text = strings.WelcomeGetHelp;

            // The help button is drawn without a border at rest and shows the default border only
            // while the pointer is over it, through the two handlers below.
            simpleButton8.ButtonStyle = BorderStyles.NoBorder;
            simpleButton8.MouseEnter += borderlessButtonMouseEnter;
            simpleButton8.MouseLeave += borderlessButtonMouseLeave;



            updateSkinSettings();

            // Subscribes to the static default look-and-feel, so every skin switch anywhere in the
            // application recolors this control.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
        }

        /// <summary>
        /// The sender is cast to SimpleButton, so these handlers may only be attached to
        /// SimpleButton instances.
        /// </summary>
        void borderlessButtonMouseEnter(object sender, EventArgs e)
        {
            ((DevExpress.XtraEditors.SimpleButton)sender).ButtonStyle = BorderStyles.Default;
        }
        void borderlessButtonMouseLeave(object sender, EventArgs e)
        {
            ((DevExpress.XtraEditors.SimpleButton)sender).ButtonStyle = BorderStyles.NoBorder;
        }
        #endregion

        #region Other procedures

        /// <summary>
        /// SVG colors are overriden once they are drawn with strong colors.
        /// This replaces the fill of the path elements of the SVG images
        /// with the color matching the current skin.
        /// </summary>
        /// <param name="element">SVG element which will be cloned</param>
        /// <param name="hashtable">The map of data to check to which element to change</param>
        private void UpdateStyle(SvgElement element, Hashtable hashtable)
        {
            // White on the Dark skin; on Light and on any other skin name, the accent paint color.
            var textColor = Helper.SkinHelper.CurrentSkinName() == "Dark" ? Color.White : Helper.SkinHelper.GetSvgPaletteColor("Accent Paint");
            // Turned into a hex string because the SVG attribute table holds text values.
            var hexColor = Helper.SkinHelper.HexConverter(textColor);
            // Called by SvgImage.Clone for each element; only path elements get their Fill
            // replaced, and every other element keeps its original attributes.
            if (element.ToString() == "DevExpress.Utils.Svg.SvgPath")
                hashtable["Fill"] = hexColor;
        }

        /// <summary>
        /// It will change colors on the home icons and labels for the
        /// current skin.
        /// </summary>
        private void updateSkinSettings()
        {
            var assembly = Assembly.GetExecutingAssembly();
            try
            {
                SvgImage browseSvgImage;
                // Each image is read again from the embedded resource on every call, so recoloring
                // always starts from the original colors rather than from an earlier recolored
                // copy.
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(@"garnotro.Resources.welcome-browse.svg"))
                    browseSvgImage = SvgImage.FromStream(stream);
                // The recolored clone is assigned, not the loaded image; the same pattern repeats
                // for the other two buttons.
                btnBrowse.ImageOptions.SvgImage = browseSvgImage.Clone(UpdateStyle);
                SvgImage openSvgImage;
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(@"garnotro.Resources.welcome-open.svg"))
                    openSvgImage = SvgImage.FromStream(stream);
                btnOpen.ImageOptions.SvgImage = openSvgImage.Clone(UpdateStyle);
                SvgImage convertSvgImage;
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(@"garnotro.Resources.welcome-convert.svg"))
                    convertSvgImage = SvgImage.FromStream(stream);
                btnConvert.ImageOptions.SvgImage = convertSvgImage.Clone(UpdateStyle);
            }
            catch (Exception ex)
            {

                // An exception stops the remaining images from loading and leaves those buttons
                // with their earlier icons; the label and button colors below are still applied.
                Console.WriteLine("HomeControl2 couldn't load SVGs for buttons: " + ex.Message);
            }


            // Only the skin names "Light" and "Dark" are handled; any other skin leaves the colors
            // from the previous call or the designer defaults.
            if (Helper.SkinHelper.CurrentSkinName() == "Light")
            {
                welcomeLabel.Appearance.ForeColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Dark");
                // A near-black gray used for the Light skin's secondary text.
                questionLabel.Appearance.ForeColor = Color.FromArgb(33, 33, 33);
                btnBrowse.Appearance.ForeColor = Color.FromArgb(33, 33, 33);
                btnBrowse.Appearance.BackColor = Color.White;
                btnBrowse.AppearanceHovered.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Lighter");
                btnBrowse.AppearancePressed.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Light");
                btnOpen.Appearance.ForeColor = Color.FromArgb(33, 33, 33);
                btnOpen.Appearance.BackColor = Color.White;
                btnOpen.AppearanceHovered.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Lighter");
                btnOpen.AppearancePressed.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Light");
                btnConvert.Appearance.ForeColor = Color.FromArgb(33, 33, 33);
                btnConvert.Appearance.BackColor = Color.White;
                btnConvert.AppearanceHovered.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Lighter");
                btnConvert.AppearancePressed.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Light");
                bottomPanelControl.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint");

            }
            else if (Helper.SkinHelper.CurrentSkinName() == "Dark")
            {

                // In the Dark skin all text is white, and the buttons take their colors from the
                // skin's neutral paint colors rather than from white.
                Color whiteTextColor = Color.White;
                welcomeLabel.Appearance.ForeColor = whiteTextColor;
                questionLabel.Appearance.ForeColor = whiteTextColor;
                btnBrowse.Appearance.ForeColor = whiteTextColor;
                btnBrowse.Appearance.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Paint");
                btnBrowse.AppearanceHovered.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Paint High");
                btnBrowse.AppearancePressed.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Light");
                btnOpen.Appearance.ForeColor = whiteTextColor;
                btnOpen.Appearance.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Paint");
                btnOpen.AppearanceHovered.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Paint High");
                btnOpen.AppearancePressed.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Light");
                btnConvert.Appearance.ForeColor = whiteTextColor;
                btnConvert.Appearance.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Paint");
                btnConvert.AppearanceHovered.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Paint High");
                btnConvert.AppearancePressed.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Accent Paint Light");
                bottomPanelControl.BackColor = Helper.SkinHelper.GetSvgPaletteColor("Paint Dark");
            }

        }
        #endregion

        #region Event Handling

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            // Rebuilds icons and colors so they match the newly selected skin.
            updateSkinSettings();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (homeOperationsWeakReference != null && homeOperationsWeakReference.TryGetTarget(out IHomeOperations target))
            {
                // Passes a null argument; what the target does with null is up to its
                // implementation.
                target.DoOpenFileExplorer(null);
            }

        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (homeOperationsWeakReference != null && homeOperationsWeakReference.TryGetTarget(out IHomeOperations target))
            {
                target.DoOpenFile();
            }
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            if (homeOperationsWeakReference != null && homeOperationsWeakReference.TryGetTarget(out IHomeOperations target))
            {
                // Passes a null argument, as btnBrowse_Click does.
                target.DoConvertMultipleFiles(null);
            }
        }

        private void simpleButton8_Click(object sender, EventArgs e)
        {
            if (homeOperationsWeakReference != null && homeOperationsWeakReference.TryGetTarget(out IHomeOperations target))
            {
                // The same operation is also reached from the hyperlink label and the help
                // picture.
                target.DoShowHelpMeDecide();
            }
        }

        private void HomeControl2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void hyperlinkLabelControl1_Click(object sender, EventArgs e)
        {
            if (homeOperationsWeakReference != null && homeOperationsWeakReference.TryGetTarget(out IHomeOperations target))
            {
                target.DoShowHelpMeDecide();
            }
        }

        private void HomeControl2_Load(object sender, EventArgs e)
        {
            //We center the welcome labels on bigger screens
            welcomeLabel.Location = new Point(this.Size.Width / 2 - welcomeLabel.Width / 2, welcomeLabel.Location.Y);
            // Centred the same way but shifted left by a DPI-scaled 11 pixels to leave room for
            // the help icon: with the designer size of 1024 and a label width of 507, 512 - 253 -
            // 11 = 248 before scaling.
            questionLabel.Location = new Point(this.Size.Width / 2 - questionLabel.Width / 2 - DpiUtils.GetScaledDpiValue(11), questionLabel.Location.Y);
            // Places the help icon just right of the question label; continuing the example, 248 +
            // 507 + 4 = 759 before scaling.
            helpPictureEdit.Left = questionLabel.Left + questionLabel.Width + DpiUtils.GetScaledDpiValue(4);
            // With the designer width of 1024 and a button width of 108, 512 - 54 = 458, the same
            // x as in the designer.
            simpleButton8.Location = new Point(this.Size.Width / 2 - simpleButton8.Width / 2, simpleButton8.Location.Y);
        }



        private void helpPictureEdit_Click(object sender, EventArgs e)
        {
            if (homeOperationsWeakReference != null && homeOperationsWeakReference.TryGetTarget(out IHomeOperations target))
            {
                // Same operation as the hidden help button and the hyperlink label.
                target.DoShowHelpMeDecide();
            }
        }
        #endregion
    }
}
