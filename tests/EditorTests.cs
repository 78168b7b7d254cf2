/*
 * Drives the editor forms end to end: it makes an image through MainForm, opens editors from its
 * Maps menu and sends key presses to the grid. It then checks the stored bytes by loading them
 * into a fresh model instance, so a passing test shows that the edit reached the binary data and
 * not just the grid. Setting is global state, so each UI test first fixes the layout and unify
 * flags. ClickMenu, OpenForm, Grid, Select, Press, WhenShown, Field, Combo and Raise come from the
 * FormsTest base.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Super2d3dGraphLibrary;
using tormemex.com.Interfaces;
using tormemex.com.UI;
using tormemex.com.Utilities;
using Xunit;

namespace tormemex.Tests
{
    public class EditorTests : FormsTest
    {
        /// <summary>
        /// These values persist between tests, so every editor test sets them first rather than
        /// depending on whichever test ran before. With unify set to true, one edit reaches every
        /// cylinder table and every gear group table.
        /// </summary>
        private static void UseSettings(int layout, bool unify)
        {
            Setting.FuelMapsFormLayout = layout;
            Setting.IgnitionMapsFormLayout = layout;
            Setting.OtherMapsFormLayout = layout;
            Setting.FuelMapsUnfiyCylinderMaps = unify;
            Setting.FuelMapsUnfiyGearGroupMaps = unify;
            Setting.IgnitionMapsUnfiyCylinderMaps = unify;
            Setting.IgnitionMapsUnfiyGearGroupMaps = unify;
        }

        /// <summary>A fresh model instance loaded from a copy of the image's bytes.</summary>
        private static IBinFile Reload(IBinFile image)
        {
            // Clone gives the copy a byte array of its own. The copy therefore reflects the bytes
            // as they are now, and an assert on it tests the stored data rather than the maps the
            // live instance holds.
            IBinFile copy = (IBinFile)Activator.CreateInstance(image.GetType());
            copy.Load((byte[])image.BinaryData.Clone());
            return copy;
        }

        private static T OpenEditor<T>(MainForm mainForm, string entry) where T : Form
        {
            ClickMenu(mainForm, "Maps", entry);
            return OpenForm<T>();
        }

        private static void Choose(Form editor, string combo, object item)
        {
            // The value must match an item in both type and value, for example the int 1 and not
            // the string "1".
            Combo(editor, combo).SelectedItem = item;
        }

        [Fact]
        public void FuelEditKeysChangeTheSelectedCellsAndTheImageBytes()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2008-2012");
            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");
            Choose(editor, "_cbxFuelMapType", "IAP");
            Choose(editor, "_cbxMapSelect", 1);
            Choose(editor, "_cbxMapMode", "B");
            Choose(editor, "_cbxCylinder", 3);
            Choose(editor, "_cbxGearGroup", "Neutral/Clutch In");
            DataGridView grid = Grid(editor);
            // Each call reloads, so every read sees the bytes as the latest key press left them.
            Func<int, int, double> imageCell = (c, r) => Reload(mainForm.BinFile).GetFuelMap("IAP", 1, "B", 3, "Neutral/Clutch In").GetDataValue(c, r);
            double start = imageCell(2, 3);
            Assert.Equal(start, (double)grid[2, 3].Value);

            Select(grid, 2, 3);
            // The + key adds 1 to the selected cell. Pressing - twice afterwards leaves the cell
            // one below where it started.
            Press(grid, Keys.Oemplus, '+');
            Assert.Equal(start + 1, imageCell(2, 3));
            Assert.Equal(start + 1, Convert.ToDouble(grid[2, 3].Value));
            Press(grid, Keys.OemMinus, '-');
            Press(grid, Keys.OemMinus, '-');
            Assert.Equal(start - 1, imageCell(2, 3));

            // The arguments are column, row, column count and row count, so this selects the 2x2
            // block from (0,0) to (1,1).
            Select(grid, 0, 0, 2, 2);
            double[] before = { imageCell(0, 0), imageCell(1, 1) };
            Press(grid, Keys.D0);
            // D0 scales the value by 1.1 and keeps the integer part. For example, a value of 200
            // becomes 220.00000000000003, which is stored as 220.
            Assert.Equal((int)(before[0] * 1.1), imageCell(0, 0));
            Assert.Equal((int)(before[1] * 1.1), imageCell(1, 1));
            before = new[] { imageCell(0, 0), imageCell(1, 1) };
            Press(grid, Keys.Control | Keys.D5);
            Assert.Equal((int)(before[0] * 0.95), imageCell(0, 0));
            before = new[] { imageCell(0, 0), imageCell(1, 1) };
            Press(grid, Keys.Multiply, '*');
            Assert.Equal((int)(before[1] * 1.05), imageCell(1, 1));
            before = new[] { imageCell(0, 0), imageCell(1, 1) };
            Press(grid, Keys.Divide, '/');
            Assert.Equal((int)(before[1] * 0.95), imageCell(1, 1));
            // Cell (5,5) lies outside every selection, so it must still equal the untouched
            // compare image.
            Assert.Equal(imageCell(5, 5), mainForm.CompareBinFile.GetFuelMap("IAP", 1, "B", 3, "Neutral/Clutch In").GetDataValue(5, 5));
        }

        [Fact]
        public void EditsKeepTheirDecimalCommaInACultureThatWritesOne()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting writes a decimal comma. The finally block restores the thread's
            // culture so later tests on this thread are not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                UseSettings(0, false);
                MainForm mainForm = NewImage("2008-2012");
                DataGridView grid = Grid(OpenEditor<FuelMaps>(mainForm, "Fuel Maps"));
                double fuel = (double)grid[1, 0].Value;
                Select(grid, 1, 0);
                Press(grid, Keys.D1);
                grid = Grid(OpenEditor<IgnitionMaps>(mainForm, "Ignition Maps"));
                double ignition = (double)grid[0, 0].Value;
                Select(grid, 0, 0);
                Press(grid, Keys.Oemplus, '+');

                IBinFile image = Reload(mainForm.BinFile);
                // No combo was changed, so this is the table the fuel editor opens on. D1 scales
                // the value by 1.01, truncated.
                Assert.Equal((int)(fuel * 1.01), image.GetFuelMap("TPS", 0, "A", 1, "Gears 1-6").GetDataValue(1, 0));
                // The expected value is ignition+1 passed through RevertIgnitionValue and
                // ConvertIgnitionValue, which is the value the image can actually store. Both
                // sides are compared to 6 decimal places.
                Assert.Equal(image.ConvertIgnitionValue(image.RevertIgnitionValue(ignition + 1)), image.GetIgnitionMap(0, "A", 1, "Neutral/Clutch In").GetDataValue(0, 0), 6);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AHeldKeyLeavesTheEditorsLayoutAndChartRefreshOnOnceReleased()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2008-2012");
            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");
            DataGridView grid = Grid(editor);
            int layouts = 0;
            editor.Layout += delegate { layouts++; };

            // The key is pressed twice before a single release, which imitates a held key.
            Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Raise(grid, "OnKeyUp", new KeyEventArgs(Keys.Right));
            editor.PerformLayout();

            // WinForms raises no Layout event while layout is suspended, so a nonzero count after
            // PerformLayout shows that the key release resumed layout.
            Assert.NotEqual(0, layouts);
            Assert.True(Field<Super2d3dGraph>(editor, "_graph").AutoRefresh);
        }

        [Fact]
        public void SKeySetsTheSelectedCellsOnlyWhenTheDialogIsConfirmed()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2002-2007");
            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");
            DataGridView grid = Grid(editor);
            // This selects two columns in one row: (4,4) and (5,4).
            Select(grid, 4, 4, 2, 1);
            double shown = 0;

            // The callback runs while Press waits on the modal dialog. Cancel must leave the image
            // value equal to the value the dialog showed.
            WhenShown<MapSelectedValueEditor>(dialog => { shown = dialog.Value; Control<Button>(dialog, "btnCancel").PerformClick(); });
            Press(grid, Keys.S);
            Assert.Equal((double)grid[4, 4].Value, shown);
            // This is the table the 2002-2007 editor opens on.
            Assert.Equal(shown, Reload(mainForm.BinFile).GetFuelMap("IAP", 0, "High", 1, "").GetDataValue(4, 4));

            WhenShown<MapSelectedValueEditor>(dialog => { dialog.Value = 321; Control<Button>(dialog, "btnOK").PerformClick(); });
            Press(grid, Keys.S);
            IMap map = Reload(mainForm.BinFile).GetFuelMap("IAP", 0, "High", 1, "");
            Assert.Equal(321, map.GetDataValue(4, 4));
            Assert.Equal(321, map.GetDataValue(5, 4));
            // (4,5) lies in the next row, outside the selection.
            Assert.NotEqual(321, map.GetDataValue(4, 5));
        }

        [Fact]
        public void PasteFillsCellsFromTheSelectionDroppingWhatFallsOutside()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2008-2012");
            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");
            DataGridView grid = Grid(editor);
            int last = grid.ColumnCount - 1;
            Select(grid, last - 1, 0);
            // The text has 3 columns and 2 rows, pasted from column last-1. Row 0 puts 150 in
            // last-1 and 151 in last, and drops 152 past the grid. Row 1 puts 160 in last-1; "x"
            // does not parse, so (last,1) is unchanged; 162 is dropped.
            Clipboard.SetText("150\t151\t152\r\n160\tx\t162\r\n");

            Press(grid, Keys.Control | Keys.V);

            IMap map = Reload(mainForm.BinFile).GetFuelMap("TPS", 0, "A", 1, "Gears 1-6");
            Assert.Equal(new double[] { 150, 151, 160 }, new[] { map.GetDataValue(last - 1, 0), map.GetDataValue(last, 0), map.GetDataValue(last - 1, 1) });
            // The unparsed cell must still hold the compare image's value.
            Assert.Equal(mainForm.CompareBinFile.GetFuelMap("TPS", 0, "A", 1, "Gears 1-6").GetDataValue(last, 1), map.GetDataValue(last, 1));
        }

        [Fact]
        public void ChangedCellsAreColouredAgainstTheCompareImageAndDescribedInTheLabel()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2008-2012");
            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");
            DataGridView grid = Grid(editor);
            Label details = Field<Label>(editor, "_lblSelectedCellDetails");
            Assert.Equal(Color.White, grid[1, 1].Style.BackColor);

            Select(grid, 1, 1);
            for (int i = 0; i < 10; i++)
                Press(grid, Keys.Oemplus, '+');
            Color up = grid[1, 1].Style.BackColor;
            Assert.True(up.B == 255 && up.R < 255, up.ToString());
            // This expects 10 steps over a start of 112, that is 10/112 = +8.9%.
            Assert.Equal(string.Format("5.0 : 1500 ({0:+0.0}%)", 1000.0 / 112), details.Text);

            for (int i = 0; i < 20; i++)
                Press(grid, Keys.OemMinus, '-');
            Color down = grid[1, 1].Style.BackColor;
            // After 20 presses of -, the cell sits 10 below the compare value, and the tint moves
            // from blue to red.
            Assert.True(down.R == 255 && down.B < 255, down.ToString());
            Assert.Equal(Color.White, grid[2, 1].Style.BackColor);
        }

        [Fact]
        public void CellsThatAreZeroInBothImagesLoadUncoloured()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2008-2012");
            // Both instances are set to raw 0 before the editor opens, so its first colouring
            // compares two zeros.
            mainForm.BinFile.GetFuelMap("TPS", 0, "A", 1, "Gears 1-6").SetRawDataValue(0, 0, 0);
            mainForm.CompareBinFile.GetFuelMap("TPS", 0, "A", 1, "Gears 1-6").SetRawDataValue(0, 0, 0);

            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");

            Assert.Equal(Color.White, Grid(editor)[0, 0].Style.BackColor);
        }

        [Fact]
        public void UnifyReachesEveryCylinderAndGearGroupAndOffChangesOnlyTheChosenTable()
        {
            // Unify is set to true before the fuel editor opens.
            UseSettings(0, true);
            MainForm mainForm = NewImage("2008-2012");
            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");
            Choose(editor, "_cbxMapMode", "C");
            DataGridView grid = Grid(editor);
            Select(grid, 3, 2);
            WhenShown<MapSelectedValueEditor>(dialog => { dialog.Value = 400; Control<Button>(dialog, "btnOK").PerformClick(); });
            Press(grid, Keys.S);

            IBinFile image = Reload(mainForm.BinFile);
            // One S edit on mode C must reach all 4 cylinders × 2 gear groups. Mode B must keep
            // its value.
            foreach (int cylinder in new[] { 1, 2, 3, 4 })
                foreach (string gearGroup in new[] { "Gears 1-6", "Neutral/Clutch In" })
                    Assert.Equal(400, image.GetFuelMap("TPS", 0, "C", cylinder, gearGroup).GetDataValue(3, 2));
            Assert.NotEqual(400, image.GetFuelMap("TPS", 0, "B", 1, "Gears 1-6").GetDataValue(3, 2));

            // Unify is switched off before the ignition editor opens, so only cylinder 2, Gear
            // Group 2 may change.
            UseSettings(0, false);
            IgnitionMaps ignition = OpenEditor<IgnitionMaps>(mainForm, "Ignition Maps");
            Choose(ignition, "_cbxCylinder", 2);
            Choose(ignition, "_cbxGearGroup", "Gear Group 2");
            grid = Grid(ignition);
            Select(grid, 3, 2);
            WhenShown<MapSelectedValueEditor>(dialog => { dialog.Value = 39.5; Control<Button>(dialog, "btnOK").PerformClick(); });
            Press(grid, Keys.S);

            image = Reload(mainForm.BinFile);
            Assert.Equal(39.5, image.GetIgnitionMap(0, "A", 2, "Gear Group 2").GetDataValue(3, 2), 6);
            // The neighbouring cylinder and the neighbouring gear group must still match the
            // compare image.
            Assert.Equal(mainForm.CompareBinFile.GetIgnitionMap(0, "A", 1, "Gear Group 2").GetDataValue(3, 2), image.GetIgnitionMap(0, "A", 1, "Gear Group 2").GetDataValue(3, 2));
            Assert.Equal(mainForm.CompareBinFile.GetIgnitionMap(0, "A", 2, "Gear Group 1").GetDataValue(3, 2), image.GetIgnitionMap(0, "A", 2, "Gear Group 1").GetDataValue(3, 2));
        }

        [Theory]
        [InlineData("2002-2007", 10.7)]
        [InlineData("2008-2012", 21.9)]
        public void AnIgnitionValueEnteredReadsBackAsEntered(string years, double entered)
        {
            UseSettings(0, true);
            MainForm mainForm = NewImage(years);
            IgnitionMaps editor = OpenEditor<IgnitionMaps>(mainForm, "Ignition Maps");
            DataGridView grid = Grid(editor);
            Select(grid, 1, 1);
            WhenShown<MapSelectedValueEditor>(dialog => { dialog.Value = entered; Control<Button>(dialog, "btnOK").PerformClick(); });
            Press(grid, Keys.S);
            // Reopening the editor rebuilds the grid from the image, so the check sees the stored
            // value rather than the typed text.
            editor.Close();

            editor = OpenEditor<IgnitionMaps>(mainForm, "Ignition Maps");
            Assert.Equal(entered.ToString("n1"), Grid(editor)[1, 1].FormattedValue);
        }

        [Fact]
        public void IgnitionConversionsRevertEveryRawValueToItself()
        {
            // Each model is built directly rather than through MEF. Every raw byte 0 to 255 must
            // survive Convert followed by Revert.
            foreach (IBinFile model in new IBinFile[] { new tormemex.com.Suzuki.SH705x.Models.HayabusaGen1(), new tormemex.com.Suzuki.m32r.HayabusaGen2() })
                for (int raw = 0; raw < 256; raw++)
                    Assert.Equal(raw, model.RevertIgnitionValue(model.ConvertIgnitionValue(raw)));
        }

        [Fact]
        public void StpFuelWholeValuesRevertToRawValuesThatReadBackAsEntered()
        {
            IBinFile model = new tormemex.com.Suzuki.m32r.HayabusaGen2();
            for (int value = 0; value < 200; value++)
                Assert.Equal(value, Math.Round(model.ConvertSTPFuelValue(model.RevertSTPFuelValue(value))));
        }

        [Fact]
        public void FirstModelGearTwoTablesOfMapSelectOneHaveLocationsOfTheirOwn()
        {
            // This uses the image directly, with no editor, so the settings do not matter.
            MainForm mainForm = NewImage("2002-2007");
            IBinFile image = mainForm.BinFile;
            double gear34 = image.GetIgnitionMap(1, "", 1, "Gear 3 & 4").GetDataValue(0, 0);

            image.GetIgnitionMap(1, "", 2, "Gear 2").SetDataValue(0, 0, 35);
            image.GetIgnitionMap(1, "", 1, "Gear 2").SetDataValue(0, 0, 20);

            Assert.Equal(gear34, image.GetIgnitionMap(1, "", 1, "Gear 3 & 4").GetDataValue(0, 0));
            // Cylinder 3 reads what cylinder 2 wrote, and cylinder 4 reads what cylinder 1 wrote.
            // Neither write changed Gear 3 & 4. Both sides are compared to 0 decimal places.
            Assert.Equal(35, image.GetIgnitionMap(1, "", 3, "Gear 2").GetDataValue(0, 0), 0);
            Assert.Equal(20, image.GetIgnitionMap(1, "", 4, "Gear 2").GetDataValue(0, 0), 0);
        }

        [Fact]
        public void OtherMapsEditsTheChosenSecondModelTable()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2008-2012");
            OtherMaps editor = OpenEditor<OtherMaps>(mainForm, "Other Maps");
            Choose(editor, "_cbxMapType", "Injector Balance");
            Choose(editor, "_cbxMapSelect", 1);
            Choose(editor, "_cbxMapMode", "C");
            DataGridView grid = Grid(editor);
            Assert.Equal("100", grid[0, 0].FormattedValue);

            Select(grid, 0, 0);
            Press(grid, Keys.Oemplus, '+');

            Assert.Equal(mainForm.BinFile.RevertInjectorBalanceValue(101), Reload(mainForm.BinFile).GetOtherMap("Injector Balance", 1, "C", 0, "").GetRawDataValue(0, 0));
            // The same table under map select 0 keeps its raw value.
            Assert.Equal(32768, Reload(mainForm.BinFile).GetOtherMap("Injector Balance", 0, "C", 0, "").GetRawDataValue(0, 0));

            // The test keeps using the same grid object after the type changes, so it relies on
            // the editor refilling that grid rather than replacing it.
            Choose(editor, "_cbxMapType", "STP Opening");
            // This picks the first cell with a fractional value; First throws if there is none.
            DataGridViewCell cell = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => (double)c.Value % 1 != 0);
            double opening = (double)cell.Value;
            Select(grid, cell.ColumnIndex, cell.RowIndex);
            Press(grid, Keys.Oemplus, '+');
            Assert.Equal(Math.Round(opening) + 1, Math.Round(Reload(mainForm.BinFile).GetOtherMap("STP Opening", 0, "A", 0, "Gear 0").GetDataValue(cell.ColumnIndex, cell.RowIndex)));
            Choose(editor, "_cbxMapType", "STP Fuel");
            Assert.Equal("STP Fuel", Field<Super2d3dGraph>(editor, "_graph").Title);
            Assert.Equal(7, Combo(editor, "_cbxGearGroup").Items.Count);
        }

        [Fact]
        public void ThreeDGraphToggleShowsTheChartBoundToTheGrid()
        {
            UseSettings(0, false);
            MainForm mainForm = NewImage("2008-2012");
            FuelMaps editor = OpenEditor<FuelMaps>(mainForm, "Fuel Maps");
            CheckBox toggle = Field<CheckBox>(editor, "_chk3DGraph");
            Super2d3dGraph graph = Field<Super2d3dGraph>(editor, "_graph");

            // Checking the box swaps the grid for the chart and binds the chart to the grid.
            // Unchecking it restores the grid and clears the binding.
            toggle.Checked = true;
            Assert.True(graph.Visible);
            Assert.False(Grid(editor).Visible);
            Assert.Same(Grid(editor), graph.DataSource);

            toggle.Checked = false;
            Assert.True(Grid(editor).Visible);
            Assert.Null(graph.DataSource);
        }
    }
}
