using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using garnotro.Controls;
using garnotro.Data;

namespace garnotro.Helper
{
    /// <summary>
    /// Puts a viewer's content beside the file-info panel, and shows, copies and saves the info.
    /// </summary>
    public static class FileInfoHelper
    {
        /// <summary>
        /// Moves content into a layout with a new FileInfoControl on its right, shown while the ShowFileInfoPanel
        /// setting is on. With rememberVisibility, toggling the panel keeps the choice in that setting.
        /// </summary>
        public static Tuple<LayoutControl, FileInfoControl> CreateLayoutControl(Form owner, Control content, bool rememberVisibility)
        {
            Control parent = content.Parent ?? owner;
            int index = parent.Controls.GetChildIndex(content, false);
            var layoutControl = new LayoutControl { Name = "layoutControl", Dock = DockStyle.Fill, Tag = new FileInfoViewState { RememberVisibility = rememberVisibility, Visible = true } };
            var fileInfoControl = new FileInfoControl { Name = "fileInfoControl", Dock = DockStyle.Right, Width = Util.DpiUtils.GetScaledDpiValue(260) };
            parent.Controls.Remove(content);
            content.Dock = DockStyle.Fill;
            layoutControl.Controls.Add(content);
            layoutControl.Controls.Add(new Splitter { Dock = DockStyle.Right });
            layoutControl.Controls.Add(fileInfoControl);
            parent.Controls.Add(layoutControl);
            if (index >= 0)
                parent.Controls.SetChildIndex(layoutControl, index);
            // Hidden when the form loads while the ShowFileInfoPanel setting is off (unless the form hid it already).
            owner.Load += (s, e) =>
            {
                if (!Globals.LocalSettings.ShowFileInfoPanel && IsFileInfoViewVisible(layoutControl))
                    ToggleFileInfoView(layoutControl);
            };
            return new Tuple<LayoutControl, FileInfoControl>(layoutControl, fileInfoControl);
        }

        public static void ToggleFileInfoView(LayoutControl layoutControl)
        {
            var state = (FileInfoViewState)layoutControl.Tag;
            bool visible = state.Visible = !state.Visible;
            foreach (Control control in layoutControl.Controls)
            {
                if (control is FileInfoControl || control is Splitter)
                    control.Visible = visible;
            }
            if (state.RememberVisibility)
            {
                Globals.LocalSettings.ShowFileInfoPanel = visible;
                SettingsHelper.SaveLocalSettings(Globals.LocalSettings);
            }
        }

        public static bool IsFileInfoViewVisible(LayoutControl layoutControl)
        {
            return ((FileInfoViewState)layoutControl.Tag).Visible;
        }

        /// <summary>Whether the panel is shown, whatever the form's own visibility, and whether toggling is kept.</summary>
        class FileInfoViewState
        {
            public bool RememberVisibility;
            public bool Visible;
        }

        public static string GetFileInfoPlainText(Data.FileInfo fileInfo)
        {
            var text = new StringBuilder();
            var groups = new[] { fileInfo.GeneralFileInfo }.Concat(fileInfo.SpecificFileInfoGroups).Concat(new[] { fileInfo.ExifToolFileInfo });
            foreach (FileInfoGroup group in groups.Where(g => g != null))
            {
                text.AppendLine(group.Title);
                if (!string.IsNullOrEmpty(group.SubTitle))
                    text.AppendLine(group.SubTitle);
                foreach (var item in group.Items.Where(i => !string.IsNullOrEmpty(i.Item1)))
                    text.AppendLine(item.Item1 + ": " + item.Item2);
                text.AppendLine();
            }
            return text.ToString();
        }

        public static void DoSaveFileInfo(Data.FileInfo fileInfo)
        {
            using (var dialog = new SaveFileDialog { Filter = "Text (*.txt)|*.txt", FileName = Path.GetFileNameWithoutExtension(fileInfo.FilePath) + ".txt" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    File.WriteAllText(dialog.FileName, GetFileInfoPlainText(fileInfo));
            }
        }
    }
}
