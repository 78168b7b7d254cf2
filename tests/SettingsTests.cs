/*
 * Exercises the dialogs that change stored choices. These are the advanced settings dialog that
 * writes into the image, the per-editor settings dialog, the saved window bounds and splitter, and
 * the exception viewer. Choices live in the static Setting class and, for window size, under a
 * current-user registry key. For that reason tests first set or clear those values to start from a
 * known state. Changes are made through named controls, as a user would, and then checked against
 * image bytes, Setting values or the laid-out controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using tormemex.com.UI;
using tormemex.com.Utilities;
using Xunit;

namespace tormemex.Tests
{
    public class SettingsTests : FormsTest
    {
        [Fact]
        public void AdvancedSettingsWriteTheirBytesAndReadThemBackWhenReopened()
        {
            MainForm mainForm = NewImage("2008-2012");
            ClickMenu(mainForm, "Maps", "Advanced Settings");
            AdvancedSettings dialog = OpenForm<AdvancedSettings>();

            // Each control writes into the image as soon as it changes, since the bytes below are
            // checked while the dialog is still open.
            Control<ComboBox>(dialog, "0").SelectedItem = "EU";
            Control<CheckBox>(dialog, "1").Checked = true;
            Control<CheckBox>(dialog, "2").Checked = true;
            // Holds the image's own array, so the later check after reopening sees writes made
            // through the second dialog.
            byte[] image = mainForm.BinFile.BinaryData;
            // The combo choice is checked as eight ASCII characters stored at 0xFFFF0.
            Assert.Equal("DJ18SE00", new string(image.Skip(0xFFFF0).Take(8).Select(b => (char)b).ToArray()));
            Assert.Equal(new byte[] { 0x80, 0xFF }, new[] { image[0x73b5d], image[0x7ca17] });
            Assert.Equal(new byte[] { 0xFE, 0xFF, 0xFC, 0xA8 }, image.Skip(0x51794).Take(4));
            dialog.Close();

            // Reopening must read each state back from the image bytes rather than from the closed
            // dialog.
            ClickMenu(mainForm, "Maps", "Advanced Settings");
            dialog = OpenForm<AdvancedSettings>();
            Assert.Equal("EU", Control<ComboBox>(dialog, "0").SelectedItem);
            Assert.True(Control<CheckBox>(dialog, "1").Checked);
            // Clearing the box restores the four bytes at 0x51794 to 70 00 70 00, so the change is
            // undone in the image itself.
            Control<CheckBox>(dialog, "2").Checked = false;
            Assert.Equal(new byte[] { 0x70, 0x00, 0x70, 0x00 }, image.Skip(0x51794).Take(4));

            Control<Button>(dialog, "3").PerformClick();
            Assert.Contains("Not Implemented Yet!!!", Control<TextBox>(OpenForm<ExceptionViewer>(), "txtException").Text);
        }

        [Fact]
        public void SettingsDialogKeepsItsChoicesAndTheEditorThatOpenedItAppliesThem()
        {
            // Setting is static and outlives each test, so both values are fixed first; with
            // cylinder maps unified the cylinder combo has no parent.
            Setting.FuelMapsFormLayout = 0;
            Setting.FuelMapsUnfiyCylinderMaps = true;
            MainForm mainForm = NewImage("2008-2012");
            ClickMenu(mainForm, "Maps", "Fuel Maps");
            FuelMaps editor = OpenForm<FuelMaps>();
            Assert.Null(Combo(editor, "_cbxCylinder").Parent);

            // The dialog actions are supplied before the click that opens the dialog.
            WhenShown<Settings>(dialog =>
            {
                Control<ComboBox>(dialog, "cbxFuelMapsFormLayout").SelectedIndex = 2;
                Control<CheckBox>(dialog, "chkFuelMapsUnifyCylinderMaps").Checked = false;
                Control<Button>(dialog, "btnOK").PerformClick();
            });
            Field<Button>(editor, "_btnSettings").PerformClick();

            // OK stores the choices and the editor rebuilds its layout at once: index 2 gives a
            // horizontal split with the grid filling Panel1, and turning unify off puts the
            // cylinder combo back.
            Assert.Equal(2, Setting.FuelMapsFormLayout);
            Assert.False(Setting.FuelMapsUnfiyCylinderMaps);
            SplitContainer split = (SplitContainer)Field<Panel>(editor, "pnlFormLayout").Controls[0];
            Assert.Equal(Orientation.Horizontal, split.Orientation);
            Assert.Equal(split.Panel1.ClientSize, Grid(editor).Size);
            Assert.True(Grid(editor).Height > 100);
            Assert.NotNull(Combo(editor, "_cbxCylinder").Parent);

            // A fresh dialog for the same editor shows the stored index 2, labelled Vertical;
            // Cancel must report nothing applied and leave Setting at 2.
            Settings again = new Settings("FuelMaps");
            Assert.Equal("Vertical", Control<ComboBox>(again, "cbxFuelMapsFormLayout").SelectedItem.ToString());
            Control<ComboBox>(again, "cbxFuelMapsFormLayout").SelectedIndex = 1;
            Control<Button>(again, "Cancel").PerformClick();
            Assert.False(again.SettingsApplied);
            Assert.Equal(2, Setting.FuelMapsFormLayout);
        }

        [Fact]
        public void EditorWindowsComeBackWhereTheyWereClosedWithTheirSplit()
        {
            // Starts from layout 1, a zero splitter distance and no saved size in the registry, so
            // the first opening does not reuse an earlier test's window.
            Setting.IgnitionMapsFormLayout = 1;
            Setting.IgnitionMapsSplitterDistance = 0;
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\tormemex.com"))
            {
                key.DeleteValue("IgnitionMaps.Width", false);
                key.DeleteValue("IgnitionMaps.Height", false);
            }
            MainForm mainForm = NewImage("2002-2007");
            ClickMenu(mainForm, "Maps", "Ignition Maps");
            IgnitionMaps editor = OpenForm<IgnitionMaps>();
            SplitContainer split = (SplitContainer)Field<Panel>(editor, "pnlFormLayout").Controls[0];
            Assert.Equal(split.Panel1.ClientSize, Grid(editor).Size);
            Assert.True(Grid(editor).Height > 100);
            editor.SetBounds(37, 41, 900, 400);
            split.SplitterDistance = 333;
            // Moving the splitter stores the distance straight away, before the window closes.
            Assert.Equal(333, Setting.IgnitionMapsSplitterDistance);
            editor.Close();

            ClickMenu(mainForm, "Maps", "Ignition Maps");
            editor = OpenForm<IgnitionMaps>();
            // Reopening restores the exact bounds and splitter, and with layout 1 the grid fills
            // Panel1, so its width equals the 333 distance.
            Assert.Equal(new System.Drawing.Rectangle(37, 41, 900, 400), editor.Bounds);
            split = (SplitContainer)Field<Panel>(editor, "pnlFormLayout").Controls[0];
            Assert.Equal(333, split.SplitterDistance);
            Assert.Equal(333, Grid(editor).Width);
        }

        [Fact]
        public void ExceptionViewerShowsInnerErrorsAndCopiesTheText()
        {
            ExceptionViewer viewer = new ExceptionViewer();
            viewer.Show();
            // Wraps one exception in another; the viewer must list the outer message before the
            // inner one.
            viewer.ShowException(new Exception("outer failure", new InvalidOperationException("inner cause")));

            TextBox text = Control<TextBox>(viewer, "txtException");
            Assert.True(text.Text.IndexOf("outer failure") < text.Text.IndexOf("inner cause"));
            Control<Button>(viewer, "btnCopy").PerformClick();
            // Copy places exactly the shown text on the clipboard.
            Assert.Equal(text.Text, Clipboard.GetText());
        }
    }
}
