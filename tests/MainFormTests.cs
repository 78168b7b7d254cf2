/*
 * Drives the main window through its menus and public methods. It covers starting the window,
 * creating a new image from each model's template, opening and refusing files, saving, and opening
 * each map editor and the advanced settings dialog. Each test builds its own MainForm, mostly
 * through the shared NewImage helper given the years part of a model's menu text. It then checks
 * both the loaded image object and what the window shows. Several tests end by asserting that no
 * ExceptionViewer window opened while menus were used.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using tormemex.com.Interfaces;
using tormemex.com.Suzuki.m32r;
using tormemex.com.Suzuki.SH705x.Models;
using tormemex.com.UI;
using Xunit;

namespace tormemex.Tests
{
    public class MainFormTests : FormsTest
    {
        [Fact]
        public void StartListsEveryModelUnderNewAndDisablesTheMapsUntilAnImageIsLoaded()
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();

            // Relies on menu order: File is the first top-level item and New the first entry in
            // its drop-down, while Maps is the second top-level item.
            ToolStripMenuItem file = (ToolStripMenuItem)mainForm.MainMenuStrip.Items[0];
            ToolStripMenuItem newMenu = (ToolStripMenuItem)file.DropDownItems[0];
            // The entries are sorted before comparing, so the check does not depend on the order
            // in which the two models are added to the New menu.
            Assert.Equal(new[] { "Suzuki Hayabusa 2002-2007", "Suzuki Hayabusa 2008-2012" },
                newMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t));
            ToolStripMenuItem maps = (ToolStripMenuItem)mainForm.MainMenuStrip.Items[1];
            // With no image loaded, every Maps entry must be disabled, so no editor can open
            // against an image that was never filled.
            Assert.All(maps.DropDownItems.Cast<ToolStripItem>(), i => Assert.False(i.Enabled));
            Assert.Empty(Application.OpenForms.OfType<ExceptionViewer>());
        }

        [Fact]
        public void NewLoadsEachModelsTemplateIntoAnImageAndASeparateCompareImage()
        {
            MainForm gen1 = NewImage("2002-2007");
            Assert.IsType<HayabusaGen1>(gen1.BinFile);
            // Counts only real maps and leaves out GroupMap entries, which the model tests show
            // are returned for a whole gear group.
            Assert.Equal(32, gen1.BinFile.FuelMaps.Count(m => !(m is GroupMap)));
            // A template-based image has not come from disk, so its path stays empty until it is
            // saved.
            Assert.Equal("", gen1.BinFile.FilePath);

            MainForm gen2 = NewImage("2008-2012");
            Assert.IsType<HayabusaGen2>(gen2.BinFile);
            // The compare image must be its own object with its own byte array yet hold identical
            // bytes, so edits to the working image leave the comparison copy as it was.
            Assert.NotSame(gen2.BinFile, gen2.CompareBinFile);
            Assert.NotSame(gen2.BinFile.BinaryData, gen2.CompareBinFile.BinaryData);
            Assert.Equal(gen2.BinFile.BinaryData, gen2.CompareBinFile.BinaryData);
            Assert.Equal(4, gen2.BinFile.BinFileSettings.Count);
            Assert.StartsWith("Suzuki Hayabusa 2008-2012", gen2.Text);
        }

        [Fact]
        public void OpenLoadsAFileWithTheModelThatAcceptsItAndRefusesOthers()
        {
            string path = Path.Combine(TempDir, "mine.bin");
            File.Copy(Template("K8.bin"), path);
            MainForm mainForm = new MainForm();

            // OpenFile returns whether a model accepted the file; on success both images are
            // loaded and the window title shows the path.
            Assert.True(mainForm.OpenFile(path));
            Assert.IsType<HayabusaGen2>(mainForm.BinFile);
            Assert.IsType<HayabusaGen2>(mainForm.CompareBinFile);
            Assert.NotSame(mainForm.BinFile, mainForm.CompareBinFile);
            Assert.Equal(path, mainForm.BinFile.FilePath);
            Assert.Contains(path, mainForm.Text);

            string wrongSize = Path.Combine(TempDir, "short.bin");
            // A zero-filled file of a size no model accepts.
            File.WriteAllBytes(wrongSize, new byte[0x40001]);
            byte[] wrongId = File.ReadAllBytes(Template("G1BusaEUdefault.bin"));
            // Keeps a size the first model accepts but alters the single byte at 0x3FFF7, which is
            // enough for OpenFile to refuse it.
            wrongId[0x3FFF7] = (byte)'9';
            string wrongIdPath = Path.Combine(TempDir, "other.bin");
            File.WriteAllBytes(wrongIdPath, wrongId);

            Assert.False(mainForm.OpenFile(wrongSize));
            Assert.False(mainForm.OpenFile(wrongIdPath));
            // A refused file leaves the previously loaded image and its path in place.
            Assert.Equal(path, mainForm.BinFile.FilePath);
        }

        [Fact]
        public void SaveAsAndSaveWriteTheImageBytes()
        {
            MainForm mainForm = NewImage("2002-2007");
            // Edits a byte first, so the saved file is compared against changed data rather than
            // an untouched template.
            mainForm.BinFile.SetByte(0x100, 0x42);
            string path = Path.Combine(TempDir, "saved.bin");

            mainForm.SaveFileAs(path);
            Assert.Equal(path, mainForm.BinFile.FilePath);
            Assert.Equal(mainForm.BinFile.BinaryData, File.ReadAllBytes(path));

            // SetWord writes high byte first: 0x12345678 at 0x200 lands as 12 34 56 78, which the
            // last assertion reads back from disk.
            mainForm.BinFile.SetWord(0x200, 0x12345678);
            // Save reuses the path stored by SaveFileAs.
            ClickMenu(mainForm, "File", "Save");
            byte[] saved = File.ReadAllBytes(path);
            Assert.Equal(mainForm.BinFile.BinaryData, saved);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, saved.Skip(0x200).Take(4));
        }

        /// <summary>
        /// Each row gives the model years, the Maps entry text, the editor form type expected to
        /// open, and the header texts of its first and last columns.
        /// </summary>
        [Theory]
        [InlineData("2002-2007", "Fuel Maps", typeof(FuelMaps), "0.5", "4.5")]
        [InlineData("2002-2007", "Ignition Maps", typeof(IgnitionMaps), "0.0", "70")]
        [InlineData("2008-2012", "Fuel Maps", typeof(FuelMaps), "0.0", "100")]
        [InlineData("2008-2012", "Ignition Maps", typeof(IgnitionMaps), "0.0", "100")]
        [InlineData("2008-2012", "Other Maps", typeof(OtherMaps), "0.0", "100")]
        public void EachMapsEntryOpensItsEditorOnATableWithHeaderLabels(string years, string entry, System.Type editorType, string firstColumn, string lastColumn)
        {
            MainForm mainForm = NewImage(years);
            ClickMenu(mainForm, "Maps", entry);

            // Takes the last listed form of exactly this editor type, in case an earlier one is
            // still open.
            Form editor = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == editorType);
            DataGridView grid = Grid(editor);
            Assert.True(grid.ColumnCount > 1 && grid.RowCount > 1);
            Assert.Equal(firstColumn, grid.Columns[0].HeaderText);
            Assert.Equal(lastColumn, grid.Columns[grid.ColumnCount - 1].HeaderText);
            Assert.Equal("1000", grid.Rows[0].HeaderCell.Value);
            Assert.Empty(Application.OpenForms.OfType<ExceptionViewer>());
        }

        [Fact]
        public void AdvancedSettingsOpensWithAControlPerSetting()
        {
            MainForm mainForm = NewImage("2008-2012");
            ClickMenu(mainForm, "Maps", "Advanced Settings");

            // The controls are found by the names 0, 1 and 3, and their values must match the
            // untouched template's defaults.
            AdvancedSettings dialog = OpenForm<AdvancedSettings>();
            Assert.Equal("US", Control<ComboBox>(dialog, "0").SelectedItem);
            Assert.False(Control<CheckBox>(dialog, "1").Checked);
            Assert.Equal("Boostfuel", Control<Button>(dialog, "3").Text);
            Assert.Empty(Application.OpenForms.OfType<ExceptionViewer>());
        }
    }
}
