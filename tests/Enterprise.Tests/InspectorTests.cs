/*
 * Checks the byte inspector that opens from the register-to-view window: hex and text renderings
 * of a file, Find next in both modes, and teardown of the hosted view. Inspect writes a temporary
 * file, opens it through MainForm's path constructor, clicks the Inspect button and hands the
 * InspectorForm to the check. The temporary file is deleted in finally even when the check fails.
 * The rendering module is the single control inside hostPanel1.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using garnotro.Forms;
using Xunit;

namespace Enterprise.Tests
{
    public class InspectorTests
    {
        static void Inspect(string content, Action<InspectorForm> check)
        {
            // A new GUID in the name gives each run its own file, so repeated or parallel runs do
            // not share one.
            string path = Path.Combine(Path.GetTempPath(), "inspect-" + Guid.NewGuid().ToString("N") + ".dat");
            File.WriteAllText(path, content);
            try
            {
                using (var main = new MainForm(path))
                {
                    // The licence is expired here: the file opens in RegisterToViewForm, whose Inspect button opens the inspector.
                    main.Show();
                    ((DevExpress.XtraEditors.SimpleButton)Find(main.MdiChildren.OfType<RegisterToViewForm>().Single(), "inspectButton")).PerformClick();
                    check(main.MdiChildren.OfType<InspectorForm>().Single());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        static Control Find(Form form, string name) => form.Controls.Find(name, true).Single();

        static Control Module(Form form) => Find(form, "hostPanel1").Controls.Cast<Control>().Single();

        [Fact]
        public void ShowsTheBytesAsHexAndAsText()
        {
            Inspect("Hello, inspector!\nline two\n", inspector =>
            {
                Control module = Module(inspector);
                Assert.Equal("HxmodVisualPlugin", module.GetType().Name);
                // The module's type comes from an assembly in a folder named lib, not from the
                // test or application folder.
                Assert.Equal("lib", Path.GetFileName(Path.GetDirectoryName(module.GetType().Assembly.Location)));
                // Each row holds an eight-digit hex offset, then sixteen bytes in two groups of
                // eight, then the text between bars. Control bytes such as the newline show as
                // dots, and the short last row is padded so its text column lines up.
                Assert.Equal(new[] {
                    "00000000  48 65 6C 6C 6F 2C 20 69  6E 73 70 65 63 74 6F 72  |Hello, inspector|",
                    "00000010  21 0A 6C 69 6E 65 20 74  77 6F 0A                 |!.line two.|" }, module.Text.Split('\n'));
                // The count is 16 bytes on the first row plus 11 on the second, which is 27.
                Assert.Equal("27 bytes", Find(inspector, "statusLabel").Text);

                ((RadioButton)Find(inspector, "textRadioButton")).Checked = true;
                Assert.StartsWith("Hello, inspector!\nline two\n", module.Text);

                // TearDown removes the module from the host panel, leaving the panel empty.
                inspector.TearDown();
                Assert.Empty(Find(inspector, "hostPanel1").Controls);
            });
        }

        [Fact]
        public void FindNextGoesToTheNextMatchAndSaysWhenThereIsNone()
        {
            Inspect("abc hello xyz\nHELLO again", inspector =>
            {
                var find = (DevExpress.XtraEditors.SimpleButton)Find(inspector, "findNextButton");
                Control status = Find(inspector, "statusLabel");
                Find(inspector, "searchTextBox").Text = "hello";
                find.PerformClick();
                // Hex search ignores case. "hello" is found at offset 4, then "HELLO" at 0x0E
                // (14), just after the newline at 13. A third click, past the last match, reports
                // that nothing more was found.
                Assert.Equal("Match at offset 0x00000004", status.Text);
                find.PerformClick();
                Assert.Equal("Match at offset 0x0000000E", status.Text);
                find.PerformClick();
                Assert.Equal("No match for \"hello\"", status.Text);

                ((RadioButton)Find(inspector, "textRadioButton")).Checked = true;
                find.PerformClick();
                find.PerformClick();
                Assert.Equal("Match at line 2, column 1", status.Text);
            });
        }
    }
}
