/*
 * Finds the image models by reading every IBinFile export of this assembly through a MEF
 * container, and adds one New submenu entry per model. Opening or creating an image builds two
 * separate instances of the chosen model type: the working image, and a compare image that keeps
 * the content as loaded. It stores both, then hands both to every editor it opens. UpdateView runs
 * after each change of image so that the save and map menus are enabled only while BinFile is set.
 * Every menu handler passes failures to HandleException rather than letting them leave the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using tormemex.com.Interfaces;

namespace tormemex.com.UI
{
    /// <summary>
    /// The main window. It finds the image models through MEF, opens, creates and saves images,
    /// and opens the editors on the loaded image and its compare image (the image as opened).
    /// </summary>
    public class MainForm : FormBase
    {
        /// <summary>
        /// One instance per discovered model. In this form they serve only for the ID check, the
        /// menu text and their runtime type; they are never loaded. The field stays null when
        /// discovery throws.
        /// </summary>
        private IList<IBinFile> _models;

        private MenuStrip menuStrip;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuNew;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuMaps;
        private ToolStripMenuItem mnuFuelMaps;
        private ToolStripMenuItem mnuIgnitionMaps;
        private ToolStripMenuItem mnuOtherMaps;
        private ToolStripMenuItem mnuAdvancedSettings;

        public MainForm()
        {
            InitializeComponent();

            try
            {
                // The catalog covers this assembly only, so a model class in another assembly gets
                // no menu entry and is never tried by OpenFile. The values are copied into a list
                // before the container is disposed.
                using (CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(MainForm).Assembly)))
                {
                    _models = container.GetExportedValues<IBinFile>().ToList();
                }

                foreach (IBinFile model in _models)
                {
                    // The Tag carries the model, so the one shared handler mnuNewModel_Click knows
                    // which entry was clicked.
                    ToolStripMenuItem item = new ToolStripMenuItem(model.ToString());
                    item.Tag = model;
                    item.Click += new EventHandler(mnuNewModel_Click);
                    mnuNew.DropDownItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            // This runs even after a failed discovery, so the form always starts with the save and
            // map menus set to match BinFile.
            UpdateView();
        }

        /// <summary>
        /// Loads the file with the first model whose ID check accepts it, into a fresh instance
        /// for the image and another for the compare image. Returns false, changing nothing, when
        /// no model accepts the file.
        /// </summary>
        public bool OpenFile(string filePath)
        {
            // The whole file is read here only for the ID check; Load later reads it again by
            // path. When several models accept the bytes, the first in discovery order wins.
            byte[] binFileData = File.ReadAllBytes(filePath);
            IBinFile model = _models.FirstOrDefault(m => m.CheckECUID(binFileData));
            if (model == null)
            {
                return false;
            }

            // Both instances are loaded before either field is assigned, so a Load that throws
            // leaves the previous image and compare image in place.
            IBinFile binFile = CreateInstance(model);
            binFile.Load(filePath);
            IBinFile compareBinFile = CreateInstance(model);
            compareBinFile.Load(filePath);

            _binFile = binFile;
            _compareBinFile = compareBinFile;
            UpdateView();
            return true;
        }

        /// <summary>
        /// Loads the model's template image, into fresh instances for the image and the compare
        /// image.
        /// </summary>
        public void NewFile(IBinFile model)
        {
            // As in OpenFile, the fields change only after both LoadNew calls succeed.
            IBinFile binFile = CreateInstance(model);
            binFile.LoadNew();
            IBinFile compareBinFile = CreateInstance(model);
            compareBinFile.LoadNew();

            _binFile = binFile;
            _compareBinFile = compareBinFile;
            UpdateView();
        }

        public void SaveFileAs(string filePath)
        {
            // The write comes before the path change, so a failed write keeps the old FilePath.
            // Only the working image gets the new path; the compare image is untouched.
            BinFile.SaveAs(filePath);
            BinFile.FilePath = filePath;
            UpdateView();
        }

        /// <summary>
        /// Each image needs an instance of its own, since a Load replaces the image and maps that
        /// the open editors were given.
        /// </summary>
        private static IBinFile CreateInstance(IBinFile model)
        {
            // Every model type needs a public parameterless constructor. Otherwise
            // Activator.CreateInstance throws MissingMethodException, which the calling menu
            // handler passes on to HandleException.
            return (IBinFile)Activator.CreateInstance(model.GetType());
        }

        private void UpdateView()
        {
            bool loaded = BinFile != null;
            mnuSave.Enabled = loaded;
            mnuSaveAs.Enabled = loaded;
            mnuFuelMaps.Enabled = loaded;
            mnuIgnitionMaps.Enabled = loaded;
            mnuOtherMaps.Enabled = loaded;
            mnuAdvancedSettings.Enabled = loaded;
            // For example, a model whose ToString gives "M" and an image at C:\a.bin produce the
            // title "M - C:\a.bin".
            Text = loaded ? string.Format("{0} - {1}", BinFile, BinFile.FilePath) : "ECU Editor";
        }

        private void mnuNewModel_Click(object sender, EventArgs e)
        {
            try
            {
                NewFile((IBinFile)((ToolStripMenuItem)sender).Tag);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    // OpenFile runs only after the dialog is confirmed. A false result shows the
                    // warning and keeps the current image.
                    if (dialog.ShowDialog(this) == DialogResult.OK && !OpenFile(dialog.FileName))
                    {
                        MessageBox.Show(this, string.Format("{0} is not an image of any known model.", dialog.FileName), "Open", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An image without a FilePath goes through the Save As dialog instead. Cancelling
                // that dialog saves nothing.
                if (string.IsNullOrEmpty(BinFile.FilePath))
                {
                    mnuSaveAs_Click(sender, e);
                }
                else
                {
                    BinFile.Save();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        SaveFileAs(dialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuFuelMaps_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click opens another non-modal editor over the same two instances, so
                // several open editors share one image. This is why CreateInstance gives each
                // image an instance of its own.
                new FuelMaps(this, BinFile, CompareBinFile).Show();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void mnuIgnitionMaps_Click(object sender, EventArgs e)
        {
            try
            {
                new IgnitionMaps(this, BinFile, CompareBinFile).Show();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void mnuOtherMaps_Click(object sender, EventArgs e)
        {
            try
            {
                new OtherMaps(this, BinFile, CompareBinFile).Show();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void mnuAdvancedSettings_Click(object sender, EventArgs e)
        {
            try
            {
                new AdvancedSettings(this, BinFile, CompareBinFile).Show();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// mnuNew gets no Click handler here; the constructor fills its drop-down with one entry
        /// per model.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFuelMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIgnitionMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtherMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvancedSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuMaps });
            this.menuStrip.Name = "menuStrip";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuNew, this.mnuOpen, this.mnuSave, this.mnuSaveAs, this.mnuExit });
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Text = "&New";
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Text = "&Open...";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Text = "Save &As...";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuMaps
            // 
            this.mnuMaps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFuelMaps, this.mnuIgnitionMaps, this.mnuOtherMaps, this.mnuAdvancedSettings });
            this.mnuMaps.Name = "mnuMaps";
            this.mnuMaps.Text = "&Maps";
            // 
            // mnuFuelMaps
            // 
            this.mnuFuelMaps.Name = "mnuFuelMaps";
            this.mnuFuelMaps.Text = "&Fuel Maps";
            this.mnuFuelMaps.Click += new System.EventHandler(this.mnuFuelMaps_Click);
            // 
            // mnuIgnitionMaps
            // 
            this.mnuIgnitionMaps.Name = "mnuIgnitionMaps";
            this.mnuIgnitionMaps.Text = "&Ignition Maps";
            this.mnuIgnitionMaps.Click += new System.EventHandler(this.mnuIgnitionMaps_Click);
            // 
            // mnuOtherMaps
            // 
            this.mnuOtherMaps.Name = "mnuOtherMaps";
            this.mnuOtherMaps.Text = "&Other Maps";
            this.mnuOtherMaps.Click += new System.EventHandler(this.mnuOtherMaps_Click);
            // 
            // mnuAdvancedSettings
            // 
            this.mnuAdvancedSettings.Name = "mnuAdvancedSettings";
            this.mnuAdvancedSettings.Text = "&Advanced Settings";
            this.mnuAdvancedSettings.Click += new System.EventHandler(this.mnuAdvancedSettings_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 120);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
