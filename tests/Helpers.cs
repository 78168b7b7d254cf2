using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using tormemex.com.Interfaces;
using tormemex.com.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tormemex.Tests
{
    /// <summary>
    /// Drives the forms as a user does: menu clicks, grid key events, and a timer that answers
    /// modal dialogs. Every test closes the forms it left open.
    /// </summary>
    public abstract class FormsTest : IDisposable
    {
        protected readonly string TempDir = Path.Combine(Path.GetTempPath(), "tormemex-tests-" + Guid.NewGuid().ToString("N"));

        protected FormsTest()
        {
            Directory.CreateDirectory(TempDir);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Directory.Delete(TempDir, true);
        }

        protected static string Template(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "BinFiles", name);
        }

        /// <summary>A main window holding a new image of the model whose years are given.</summary>
        protected static MainForm NewImage(string years)
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            ClickMenu(mainForm, "File", "New", "Suzuki Hayabusa " + years);
            return mainForm;
        }

        protected static void ClickMenu(Form form, params string[] path)
        {
            ToolStripItemCollection items = form.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == text);
                items = item.DropDownItems;
            }
            item.PerformClick();
        }

        protected static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        protected static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }

        protected static DataGridView Grid(Form editor)
        {
            return Field<DataGridView>(editor, "_dataGridView");
        }

        protected static ComboBox Combo(Form editor, string name)
        {
            return Field<ComboBox>(editor, name);
        }

        protected static void Select(DataGridView grid, int column, int row, int columns = 1, int rows = 1)
        {
            grid.ClearSelection();
            grid.CurrentCell = grid[column, row];
            for (int c = column; c < column + columns; c++)
                for (int r = row; r < row + rows; r++)
                    grid[c, r].Selected = true;
        }

        /// <summary>
        /// A key stroke on the grid: key down, its character, key up. A plain key goes through the
        /// grid's own key message handling; the modifier state cannot be sent in a message, so a
        /// key with Ctrl raises the grid's key events directly.
        /// </summary>
        protected static void Press(DataGridView grid, Keys keys, char keyChar = '\0')
        {
            if ((keys & Keys.Modifiers) == Keys.None)
            {
                Send(grid, 0x100, (int)keys);
                if (keyChar != '\0')
                    Send(grid, 0x102, keyChar);
                Send(grid, 0x101, (int)keys);
                return;
            }
            Raise(grid, "OnKeyDown", new KeyEventArgs(keys));
            Raise(grid, "OnKeyUp", new KeyEventArgs(keys));
        }

        /// <summary>
        /// Hands a key message to the focused control as the message loop does: the grid, or its
        /// editing box while a cell is being edited.
        /// </summary>
        private static void Send(DataGridView grid, int msg, int wParam)
        {
            Control control = grid.IsCurrentCellInEditMode ? grid.EditingControl : grid;
            Message message = Message.Create(control.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            if (control.PreProcessMessage(ref message))
                return;
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { message });
        }

        protected static void Raise(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>Runs the action on the next modal dialog of type T once it is shown.</summary>
        protected static void WhenShown<T>(Action<T> action) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().LastOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    action(dialog);
                }
            };
            timer.Start();
        }

        protected static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }
    }
}
