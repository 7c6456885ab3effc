/*
 * Shows the details of one file as a scrollable column of label rows, first as a "Loading ..."
 * placeholder and then, once RefreshFileInfo is called, as a generated view. RefreshFileInfo swaps
 * the placeholder (or the view built earlier) for a new XtraScrollableControl. It stacks each
 * FileInfoGroup in turn with addFig and addHeaderRow, carrying one running vertical position from
 * call to call, and ends with a group that has a fileinfo.com link button. A corner menu button
 * and right-clicks on the panel or its rows open one popup menu, whose items copy, show or save
 * the current FileInfo. A change of skin either restyles the placeholder or rebuilds the whole
 * view, depending on whether data has arrived yet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using garnotro.Data;
using garnotro.Helper;
using garnotro.Misc;
using garnotro.Exiftool;
using garnotro.Util;

namespace garnotro.Controls
{
    public partial class FileInfoControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The data the view was last built from. It stays null until RefreshFileInfo runs, and the
        /// popup actions read it.
        /// </summary>
        FileInfo fileInfo;

        /// <summary>
        /// Layout sizes in pixels after DPI scaling. They are static, so all instances share them,
        /// and every constructor call computes them again.
        /// </summary>
        static int TITLE_LEFT, TITLE_HEIGHT, ROW_HEIGHT, SPACER_HEIGHT, DEFAULT_XSPLIT_LOCATION;

        /// <summary>
        /// True until the first RefreshFileInfo call. Until then a skin change restyles only the
        /// loading panel and does not rebuild.
        /// </summary>
        private bool isLoading = true;

        /// <summary>
        /// Set for the length of a rebuild, so that a style change raised meanwhile does not start
        /// a second rebuild in the middle of this one.
        /// </summary>
        private bool refreshFileInfoLock = false;

        /// <summary>
        /// The skin that the visible content was last styled for. Default_StyleChanged compares it
        /// with the current skin to ignore style events that leave the skin name unchanged.
        /// </summary>
        private string currentSkinName;

        public FileInfoControl()
        {
            InitializeComponent();

            // This runs after InitializeComponent because it recolors the loading panel, label and
            // image that the designer creates.
            updateLoadingSkinStyles();

            TITLE_LEFT = DpiUtils.GetScaledDpiValue(16);
            TITLE_HEIGHT = DpiUtils.GetScaledDpiValue(20);
            ROW_HEIGHT = DpiUtils.GetScaledDpiValue(18);
            SPACER_HEIGHT = DpiUtils.GetScaledDpiValue(12);
            DEFAULT_XSPLIT_LOCATION = DpiUtils.GetScaledDpiValue(90);

            copyFileInfoButton.Caption = Resources.strings.FileInfoCopyToClipboard;
            showAsTextButton.Caption = Resources.strings.FileInfoShowAsText;
            copyFilePathButton.Caption = Resources.strings.FileInfoCopyFilePath;
            saveButton.Caption = Resources.strings.FileInfoSaveToFile;

            labelControl1.Text = Resources.strings.Loading + "...";

            // The handler is attached to the application-wide look-and-feel, so skin changes made
            // anywhere reach this control.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += new EventHandler(Default_StyleChanged);
        }

        /// <summary>
        /// Colors the loading placeholder for the "Light" and "Dark" skins only. Under any other
        /// skin the designer's colors and image stay as they are.
        /// </summary>
        private void updateLoadingSkinStyles()
        {
            currentSkinName = SkinHelper.CurrentSkinName();
            
            try
            {
                if (SkinHelper.CurrentSkinName() == "Light")
                {
                    initialLoadingPanel.BackColor = Globals.BlueBackgroundLight;
                    labelControl1.Appearance.ForeColor = Globals.Grey1;
                }
                else if (SkinHelper.CurrentSkinName() == "Dark")
                {
                    initialLoadingPanel.BackColor = Globals.DarkSkinBackgroundDark;
                    labelControl1.Appearance.ForeColor = Color.White;

                    // In the dark skin the designer's loading image is swapped for a white one
                    // from an embedded resource. If the stream cannot be read, the designer's
                    // image stays in place.
                    var assembly = System.Reflection.Assembly.GetExecutingAssembly();

                    try
                    {
                        var stream = assembly.GetManifestResourceStream("garnotro.Resources.loading-white-32.gif");
                        pictureEdit1.Image = Image.FromStream(stream);
                    }
                    catch(Exception ex)
                    {

                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        public FileInfo GetCurrentFileInfo()
        {
            return fileInfo;
        }

        /// <summary>
        /// The view is rebuilt from scratch on every call, so calling again with the same data, as
        /// the skin handler does, redraws it in the current skin's colors.
        /// </summary>
        public void RefreshFileInfo(FileInfo newFileInfo)
        {
            // The skin name is recorded before the build, so later style events are compared
            // against the skin this view was drawn in.
            currentSkinName = SkinHelper.CurrentSkinName();

            isLoading = false;
            refreshFileInfoLock = true;

            var scrollableControlName = "fiScrollableControl";

            if (IsDisposed)
            {
                return;
            }

            fileInfo = newFileInfo;

            Control containerToReplace = null;

            // Only the first child named as the loading panel or as a previously built view is
            // replaced. The bar dock controls, which are also children, are skipped.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.Name != null)
                {
                    if (ctrl.Name.Equals("initialLoadingPanel") || ctrl.Name.Equals(scrollableControlName))
                    {
                        containerToReplace = ctrl;
                        break;
                    }
                }
            }

            // When neither container is present, the method returns without adding anything to the
            // control.
            if (containerToReplace == null)
            {
                return;
            }

            XtraScrollableControl scrollableControl = new XtraScrollableControl();
            scrollableControl.Name = scrollableControlName;

            // Skins other than Light and Dark keep the replaced container's background. The two
            // known skins override it just below.
            scrollableControl.BackColor = containerToReplace.BackColor;

            if (SkinHelper.CurrentSkinName() == "Light")
            {
                scrollableControl.BackColor = Globals.BlueBackgroundLight;
            }
            else if (SkinHelper.CurrentSkinName() == "Dark")
            {
                scrollableControl.BackColor = Globals.DarkSkinBackgroundDark;
            }

            scrollableControl.Width = Width;
            
            scrollableControl.Height = Height;

            scrollableControl.Dock = DockStyle.Fill;

            #region submenuIcon
            try
            {
                SimpleButton menuButton = new BorderlessButton();

                // The button is placed at the top right of the old container's width, and its
                // right-top anchor keeps it in that corner when the control is resized.
                menuButton.Location = new Point(containerToReplace.Width - DpiUtils.GetScaledDpiValue(24), 0);
                menuButton.Size = new Size(DpiUtils.GetScaledDpiValue(24), DpiUtils.GetScaledDpiValue(32));
                menuButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                menuButton.Appearance.BackColor = Color.Transparent;
                
                menuButton.Appearance.BorderColor = Globals.BlueBackgroundLight;
                menuButton.Appearance.Options.UseBackColor = true;
                menuButton.AllowFocus = false;
                menuButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
                menuButton.LookAndFeel.UseDefaultLookAndFeel = false;
                menuButton.ShowFocusRectangle = DefaultBoolean.False;
                
                menuButton.TabStop = false;
                menuButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();

                menuButton.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;

                string streamFileName;

                if(SkinHelper.CurrentSkinName() == "Dark")
                {
                    menuButton.Appearance.ForeColor = Color.White;

                    streamFileName = "garnotro.Resources.icons8-menu-vertical-white.svg";
                }
                else
                {
                    menuButton.Appearance.ForeColor = Color.Black;

                    streamFileName = "garnotro.Resources.icons8-menu-vertical-black.svg";
                }

                var stream = assembly.GetManifestResourceStream(streamFileName);

                menuButton.ImageOptions.SvgImage = DevExpress.Utils.Svg.SvgImage.FromStream(stream);
                menuButton.ImageOptions.Location = ImageLocation.MiddleCenter;
                menuButton.ImageOptions.SvgImageSize = new Size(22, 22);
                menuButton.Click += new EventHandler(this.menuButtonClicked);
                menuButton.MouseEnter += new EventHandler(menuButtonMouseEnter);
                menuButton.MouseLeave += new EventHandler(menuButtonMouseLeave);
                menuButton.MouseDown += new MouseEventHandler(menuButtonMouseDown);
                menuButton.MouseUp += new MouseEventHandler(menuButtonMouseUp);
                scrollableControl.Controls.Add(menuButton);
            }
            catch (Exception ex)
            {

            }
            #endregion

            // A right-click on an empty part of the panel opens the same menu as the corner
            // button, at the mouse position.
            scrollableControl.MouseClick += new MouseEventHandler(scrollableControl_MouseClick);

            // vloc is the running top of the next element. Each helper takes it and returns the
            // updated value. Before each later group TITLE_HEIGHT is added as a gap below the
            // previous separator line.
            int vloc = DpiUtils.GetScaledDpiValue(14);

            vloc = addFig(newFileInfo.GeneralFileInfo, scrollableControl, DEFAULT_XSPLIT_LOCATION, vloc);

            vloc = addHeaderRow(scrollableControl, vloc);

            foreach (FileInfoGroup infoGroup in newFileInfo.SpecificFileInfoGroups)
            {
                vloc += TITLE_HEIGHT;
                vloc = addFig(infoGroup, scrollableControl, DEFAULT_XSPLIT_LOCATION, vloc);
                vloc = addHeaderRow(scrollableControl, vloc);
            }

            if (newFileInfo.ExifToolFileInfo != null)
            {
                vloc += TITLE_HEIGHT;
                vloc = addFig(newFileInfo.ExifToolFileInfo, scrollableControl, DEFAULT_XSPLIT_LOCATION, vloc);
                vloc = addHeaderRow(scrollableControl, vloc);
            }

            string extension = FileUtils.GetFileExtensionWithoutDot(fileInfo.FilePath);
            string ftExtension = null;

            // The extension sent to fileinfo.com comes from the detected file type when one is
            // known. Otherwise it comes from the path, so a file named "a.xyz" with an unknown
            // type uses "xyz".
            if (newFileInfo.FileType == null || newFileInfo.FileType.Equals(FileType.unknown))
            {
                ftExtension = extension;
            }
            else
            {
                ftExtension = newFileInfo.FileType.Extension;
            }

            vloc += TITLE_HEIGHT;
            // The button is shown only when the path itself has an extension. The detected type
            // alone is not enough.
            vloc = addFileInfoDotComFig(newFileInfo.FileInfoDotComData, newFileInfo.FileType, scrollableControl, vloc, !string.IsNullOrEmpty(extension), ftExtension);

            Controls.Remove(containerToReplace);
            // The loading panel is kept: the label tooltips measure their text with its label.
            if (containerToReplace != initialLoadingPanel)
                containerToReplace?.Dispose();

            Controls.Add(scrollableControl);

            // The lock is released only after the new panel is in place. The early returns above
            // leave the lock and isLoading at the values set at the start.
            refreshFileInfoLock = false;
        }

        private void menuButtonClicked(object sender, EventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;

            // The popup opens just under the button: at its left edge, one button height down,
            // converted to screen coordinates through its parent.
            popupMenu1.ShowPopup(button.Parent.PointToScreen(new Point(button.Location.X, button.Location.Y + button.Height)));
        }

        /// <summary>
        /// Pressed, hover and idle colors are set by hand because the button uses its own flat
        /// look-and-feel rather than the skin's. MouseUp goes back to the hover color, and
        /// MouseLeave to transparent.
        /// </summary>
        private void menuButtonMouseDown(object sender, MouseEventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;

            if (SkinHelper.CurrentSkinName() == "Light")
            {
                button.Appearance.BackColor = Globals.BlueSkinButtonMouseDown;
            } else if (SkinHelper.CurrentSkinName() == "Dark")
            {
                button.Appearance.BackColor = Globals.DarkSkinButtonMouseDown;
            }
        }

        private void menuButtonMouseEnter(object sender, EventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;

            if (SkinHelper.CurrentSkinName() == "Light")
            {
                button.Appearance.BackColor = Globals.BlueSkinButtonMouseOver;
            } else if (SkinHelper.CurrentSkinName() == "Dark")
            {
                button.Appearance.BackColor = Globals.DarkSkinButtonMouseOver;
            }
        }

        private void menuButtonMouseLeave(object sender, EventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;

            button.Appearance.BackColor = Color.Transparent;
        }

        private void menuButtonMouseUp(object sender, MouseEventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;

            if (SkinHelper.CurrentSkinName() == "Light")
            {
                button.Appearance.BackColor = Globals.BlueSkinButtonMouseOver;
            } else if (SkinHelper.CurrentSkinName() == "Dark") {
                button.Appearance.BackColor = Globals.DarkSkinButtonMouseOver;
            }
        }

        /// <summary>
        /// Adds a group's title, an optional subtitle and one row per item. It returns the top of
        /// the group's last row, not the space below it. For example, with unscaled sizes and vloc
        /// 14 and two items, the title sits at 14, the rows at 34 and 52, and 52 is returned.
        /// </summary>
        private int addFig(FileInfoGroup fig, XtraScrollableControl c, int xSplitLocation, int vloc)
        {
            LabelControl titleLabel = new LabelControl();
            titleLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            titleLabel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;

            titleLabel.Text = fig.Title;
            titleLabel.Font = new Font(titleLabel.Font, FontStyle.Bold);
            // The bold Font is created here, so it is disposed along with the label.
            titleLabel.Disposed += (sender, e) => ((Control)sender).Font.Dispose();

            if (SkinHelper.CurrentSkinName() == "Dark")
            {
                titleLabel.Appearance.ForeColor = Color.White;
            }
            else
            {
                titleLabel.Appearance.ForeColor = Globals.Grey1;
            }

            titleLabel.Location = new Point(TITLE_LEFT, vloc);
            c.Controls.Add(titleLabel);

            // With a subtitle, the rows start two row heights plus a spacer below the title, at
            // vloc + 48 unscaled. Without one they start a title height below it, at vloc + 20.
            if (!string.IsNullOrEmpty(fig.SubTitle))
            {
                vloc += ROW_HEIGHT;

                LabelControl subTitleLabel = new LabelControl();
                subTitleLabel.LookAndFeel.UseDefaultLookAndFeel = false;
                subTitleLabel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;

                if (SkinHelper.CurrentSkinName() == "Dark")
                {
                    subTitleLabel.Appearance.ForeColor = Color.White;
                }
                else
                {
                    subTitleLabel.Appearance.ForeColor = Globals.Grey1;
                }

                subTitleLabel.Text = fig.SubTitle;
                subTitleLabel.Location = new Point(TITLE_LEFT, vloc);
                subTitleLabel.AutoSizeMode = LabelAutoSizeMode.None;
                subTitleLabel.AutoEllipsis = true;
                subTitleLabel.Width = Math.Max(1, c.Width - subTitleLabel.Left - DpiUtils.GetScaledDpiValue(2));
                subTitleLabel.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
                c.Controls.Add(subTitleLabel);

                vloc += ROW_HEIGHT;
                vloc += SPACER_HEIGHT;
            }
            else
            {
                vloc += TITLE_HEIGHT;
            }

            foreach (var item in fig.Items)
            {
                string labelText = item.Item1;
                // An item with an empty label draws nothing and only adds a spacer gap, which lets
                // a group split its rows into blocks.
                if (string.IsNullOrEmpty(labelText))
                {
                    vloc += SPACER_HEIGHT;
                    continue;
                }

                // The label column's width is the split position plus the group's own PixelOffset.
                // The value column starts where that width ends.
                LabelControl labelLabel = createLabel(item.Item1, vloc, xSplitLocation + fig.PixelOffset);
                c.Controls.Add(labelLabel);
                c.Controls.Add(createDescLabel(item.Item2, labelLabel.Width, vloc, c.Width - labelLabel.Width));
                vloc += ROW_HEIGHT;
            }

            // This undoes the advance after the last row. When the group has no items it lands one
            // row height above the point just below the title.
            vloc -= ROW_HEIGHT;

            return vloc;
        }

        /// <summary>
        /// Adds the fileinfo.com group and then a button that opens the site. It returns a position
        /// one row below the last element, so the panel can scroll past the button.
        /// </summary>
        private int addFileInfoDotComFig(FileInfoGroup fig, FileType fileType, XtraScrollableControl c, int vloc, bool hasExtension, string fileInfoDotComExtension)
        {
            vloc = addFig(fig, c, DEFAULT_XSPLIT_LOCATION, vloc);

            // Together these leave a gap of 2*ROW_HEIGHT minus 2 scaled pixels below the last
            // row's top: 34 pixels unscaled.
            vloc += ROW_HEIGHT;
            vloc += ROW_HEIGHT - DpiUtils.GetScaledDpiValue(2);

            string btnLabel, urlDest;

            // when there are no rows there is no info
            // therefore, the form displayed should be Submit instead of Contribute
            // the url displayed should be the submission url
            if (fig.Items.Count == 0)
            {
                btnLabel = Resources.strings.SubmitToFileInfoDotCom;
                urlDest = "https://www.viewer.example/rd/garnotro4/links.php?l=submit";
            }
            else
            {
                btnLabel = Resources.strings.ViewAtFileInfoDotCom;
                urlDest = "https://www.viewer.example/rd/garnotro4/ext.php?t=" + UrlHelper.EncodeUrl(fileInfoDotComExtension);
            }

            if (hasExtension)
            {
                SimpleButton fileInfoDotComButton = new SimpleButton();
                fileInfoDotComButton.AutoSize = false;
                fileInfoDotComButton.Text = btnLabel;
                fileInfoDotComButton.Width = DpiUtils.GetScaledDpiValue(134);
                fileInfoDotComButton.Left = DpiUtils.GetScaledDpiValue(52);
                fileInfoDotComButton.Height = DpiUtils.GetScaledDpiValue(27);
                fileInfoDotComButton.Top = vloc;

                fileInfoDotComButton.Click += delegate (System.Object o, System.EventArgs e)
                {
                    // The address is passed through UrlHelper.GetTrackingUrl and then opened by
                    // UrlHelper.OpenUrl.
                    UrlHelper.OpenUrl(UrlHelper.GetTrackingUrl(urlDest));
                };

                c.Controls.Add(fileInfoDotComButton);
                // The button is at least 134 scaled pixels wide and grows to its best size when a
                // longer, possibly translated, caption needs more room. It never shrinks.
                Size size = fileInfoDotComButton.CalcBestSize();
                if (size.Width > fileInfoDotComButton.Width)
                {
                    fileInfoDotComButton.Width = size.Width;
                }

                vloc += fileInfoDotComButton.Height;
            }

            // This empty label sits below the button and extends the scrollable content, so the
            // button does not end flush with the panel's bottom edge.
            c.Controls.Add(createLabel(string.Empty, vloc, DEFAULT_XSPLIT_LOCATION));

            vloc += ROW_HEIGHT;

            return vloc;
        }

        /// <summary>
        /// Builds a row's left, right-aligned name cell, starting at x = 0 and as wide as the given
        /// split. A colon is added to text that is not empty.
        /// </summary>
        private LabelControl createLabel(string s, int top, int width)
        {
            LabelControl labelControl = new LabelControl();
            labelControl.MouseClick += new MouseEventHandler(labelControl_MouseClick);
            // Name and value labels share the tooltip controller, which shows the full text only
            // when the label has cut it short.
            labelControl.ToolTipController = toolTipController1;

            labelControl.LookAndFeel.UseDefaultLookAndFeel = false;
            labelControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;

            if (SkinHelper.CurrentSkinName() == "Dark")
            {
                labelControl.Appearance.ForeColor = Color.White;
            }
            else
            {
                labelControl.Appearance.ForeColor = Globals.Grey1;
            }

            labelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            labelControl.AutoSizeMode = LabelAutoSizeMode.None;
            // With auto-size off and ellipsis on, long text is cut to the fixed width, and the
            // tooltip handler then offers the full text.
            labelControl.AutoEllipsis = true;

            if (!string.IsNullOrEmpty(s))
            {
                labelControl.Text = s + ":";
            }

            labelControl.Location = new Point(0, top);
            labelControl.Width = width;

            return labelControl;
        }

        /// <summary>
        /// Builds the value cell. It starts 4 scaled pixels right of the name cell and is 6 scaled
        /// pixels narrower than the space left, but never less than 1 pixel wide.
        /// </summary>
        private LabelControl createDescLabel(string s, int left, int top, int width)
        {
            LabelControl labelControl = new LabelControl();
            labelControl.MouseClick += new MouseEventHandler(labelControl_MouseClick);
            labelControl.ToolTipController = toolTipController1;

            labelControl.LookAndFeel.UseDefaultLookAndFeel = false;
            labelControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;

            if (SkinHelper.CurrentSkinName() == "Dark")
            {
                labelControl.Appearance.ForeColor = Color.White;
            }
            else
            {
                labelControl.Appearance.ForeColor = Globals.Grey1;
            }

            if (!string.IsNullOrEmpty(s))
            {
                // Each line break, whether CRLF, a lone CR or LF, becomes "..", so a multi-line
                // value fits on one row. For example "a\r\nb" shows as "a..b".
                s = Regex.Replace(s, @"\r\n?|\n", "..");
            }

            labelControl.Text = s;

            labelControl.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl.AutoEllipsis = true;

            labelControl.Location = new Point(left + DpiUtils.GetScaledDpiValue(4), top);
            labelControl.Width = Math.Max(1, width - DpiUtils.GetScaledDpiValue(6));
            // The left-and-right anchor stretches the value column when the panel is resized,
            // while the name column keeps its width.
            labelControl.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;

            return labelControl;
        }

        /// <summary>
        /// Moves down 16 scaled pixels and draws a full-width separator line there. It returns the
        /// line's own position, so the caller adds the gap before the next group.
        /// </summary>
        private int addHeaderRow(XtraScrollableControl c, int vloc)
        {
            vloc += DpiUtils.GetScaledDpiValue(16);

            LabelControl labelLine = new LabelControl();

            labelLine.Text = string.Empty;
            labelLine.AutoSizeMode = LabelAutoSizeMode.None;
            labelLine.LineVisible = true;
            labelLine.Location = new Point(0, vloc);
            labelLine.Width = c.Width;
            labelLine.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left;
            c.Controls.Add(labelLine);

            return vloc;
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The exact-type check matches only plain LabelControl instances. Title and subtitle
            // labels do get here, but they have no tooltip controller.
            if (e.SelectedControl.GetType() == typeof(LabelControl))
            {
                LabelControl lc = e.SelectedControl as LabelControl;
                // Measuring uses the loading label's graphics, which stays alive after the view is
                // built, as noted in RefreshFileInfo.
                Graphics g = labelControl1.CreateGraphics();
                SizeF size = g.MeasureString(lc.Text, lc.Appearance.Font, lc.ClientRectangle.Location, lc.Appearance.TextOptions.GetStringFormat());
                g.Dispose();
                // A tooltip is set only when the text is wider than the label's client area minus
                // 2 scaled pixels, that is, when it is drawn truncated. Otherwise e.Info is left
                // unset and no tooltip appears.
                if (Convert.ToInt32(size.Width) > lc.ClientSize.Width - DpiUtils.GetScaledDpiValue(2))
                {
                    e.Info = new ToolTipControlInfo(e.SelectedControl, lc.Text);
                }
            }
        }

        private void copyFileInfoButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The menu can only be opened through handlers that RefreshFileInfo attaches, so
            // fileInfo has been set by the time any menu item runs.
            Clipboard.SetText(FileInfoHelper.GetFileInfoPlainText(fileInfo));
        }

        private void scrollableControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) //if right click 
            {
                XtraScrollableControl c = (XtraScrollableControl)sender;
                popupMenu1.ShowPopup(c.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        private void labelControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) //if right click 
            {
                LabelControl c = (LabelControl)sender;
                popupMenu1.ShowPopup(c.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        private void copyButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LabelControl c = (LabelControl)sender;

            MessageBox.Show(c.Text);
        }

        private void showAsTextButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The text form is opened modeless, with this control as its owner.
            FileInfoTextForm fileInfoTextForm = new FileInfoTextForm(fileInfo);
            fileInfoTextForm.Show(this);
        }

        private void copyFilePathButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Clipboard.SetText(fileInfo.FilePath);
        }

        private void saveButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FileInfoHelper.DoSaveFileInfo(this.fileInfo);
        }

        /// <summary>
        /// Style events fire on any look-and-feel change. Only a change of skin name leads to any
        /// work here.
        /// </summary>
        private void Default_StyleChanged(object sender, EventArgs e)
        {
            if (currentSkinName == SkinHelper.CurrentSkinName())
            {
                return;
            }

            if (isLoading)
            {
                updateLoadingSkinStyles();
                return;
            }

            // A full rebuild from the stored data applies the new skin to every generated label
            // and to the menu button's icon.
            if (!refreshFileInfoLock)
            {
                RefreshFileInfo(fileInfo);
            }
        }
    }
}
