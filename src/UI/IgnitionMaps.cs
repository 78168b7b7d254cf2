/*
 * Window for viewing and editing the ignition maps of a loaded bin file alongside a second file
 * used for comparison. The four combo boxes choose a map through GetIgnitionMap on both files.
 * SelectedMap_Changed then loads the chosen map into the grid, colours cells by their difference
 * from the compare map and binds the 3D graph to the grid. A cell edit parses the text, writes it
 * through IMap.SetDataValue and recolours that cell. A shared _formLoading flag silences these
 * handlers while the form, its layout or a map is being loaded, and while code writes cells
 * itself.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using tormemex.com.Interfaces;
using tormemex.com.Utilities;

namespace tormemex.com.UI
{
    public class IgnitionMaps : FormBase
    {
        #region Designer
        private System.Windows.Forms.Panel pnlFormLayout;
        private System.Windows.Forms.FlowLayoutPanel pnlFlowLayout;

        /// <summary>
        /// Releases the designer's component container, if there is one, before the form's own
        /// resources are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two host panels: pnlFlowLayout holds the selector toolbar and pnlFormLayout
        /// holds the grid and graph. It also hooks the Load and Resize handlers. ResizeFormLayout
        /// later repositions both panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFormLayout = new System.Windows.Forms.Panel();
            this.pnlFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // pnlFormLayout
            // 
            this.pnlFormLayout.Location = new System.Drawing.Point(-2, 36);
            this.pnlFormLayout.Name = "pnlFormLayout";
            this.pnlFormLayout.Size = new System.Drawing.Size(1028, 332);
            this.pnlFormLayout.TabIndex = 17;
            // 
            // pnlFlowLayout
            // 
            this.pnlFlowLayout.Location = new System.Drawing.Point(-2, 1);
            this.pnlFlowLayout.Name = "pnlFlowLayout";
            this.pnlFlowLayout.Size = new System.Drawing.Size(1019, 29);
            this.pnlFlowLayout.TabIndex = 31;
            // 
            // IgnitionMaps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1029, 586);
            this.Controls.Add(this.pnlFlowLayout);
            this.Controls.Add(this.pnlFormLayout);
            this.Name = "IgnitionMaps";
            this.Text = "Ignition Maps Editor";
            this.Load += new System.EventHandler(this.IgnitionMaps_Load);
            this.Resize += new System.EventHandler(this.IgnitionMaps_Resize);
            this.ResumeLayout(false);

        }
        #endregion

        // Private Member Variables
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The change, resize and splitter handlers do nothing while this flag is true. It is set
        /// while the form builds, lays out or loads a map, and while code writes a cell.
        /// </summary>
        private bool _formLoading = false;
        /// <summary>
        /// Both maps are fetched again on each selection change, and the grid is reloaded only when
        /// _map is not null.
        /// </summary>
        private IMap _map;
        private IMap _compareMap;
        private ComboBox _cbxMapSelect;
        private ComboBox _cbxMapMode;
        private ComboBox _cbxCylinder;
        private ComboBox _cbxGearGroup;
        private Label _lblSelectedCellDetails;
        private CheckBox _chk3DGraph;
        private Button _btnSettings;

        #region Constructors
        /// <summary>
        /// Builds only the designer controls. The grid, graph and selectors are created solely by
        /// the constructor below.
        /// </summary>
        public IgnitionMaps()
        {
            InitializeComponent();
        }

        public IgnitionMaps(Form parent, IBinFile binFile, IBinFile compareBinFile)
            : base(parent, binFile, compareBinFile)
        {
            // The flag is held for the whole construction, so change events raised while controls
            // are created, bound and laid out are ignored. The first map is loaded later by the
            // Load handler.
            _formLoading = true;
            try
            {
                InitializeComponent();

                // Create a new data grid view
                _dataGridView = CreateDataGridView();
                _dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView_CellValueChanged);
                _dataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(dataGridView_KeyPress);
                _dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(dataGridView_KeyDown);
                _dataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(dataGridView_KeyUp);
                _dataGridView.SelectionChanged += new System.EventHandler(dataGridView_SelectionChanged);

                // Create the 3D graph
                _graph = Create3DGraph();
                _graph.Title = "Ignition Map";

                // Create Detail Controls
                _cbxMapSelect = new ComboBox();
                _cbxMapSelect.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxMapSelect.Width = 50;
                // Each selector is bound to a list supplied by the bin file, and all four share
                // one handler. Changing any of them therefore reloads the map for the whole
                // combination.
                _cbxMapSelect.DataSource = BinFile.MapSelect;
                _cbxMapSelect.SelectedIndexChanged += new System.EventHandler(SelectedMap_Changed);

                _cbxMapMode = new ComboBox();
                _cbxMapMode.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxMapMode.Width = 60;
                _cbxMapMode.DataSource = BinFile.IgnitionMapModes;
                _cbxMapMode.SelectedIndexChanged += new System.EventHandler(SelectedMap_Changed);

                _cbxCylinder = new ComboBox();
                _cbxCylinder.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxCylinder.Width = 60;
                _cbxCylinder.DataSource = BinFile.Cylinders;
                _cbxCylinder.SelectedIndexChanged += new System.EventHandler(SelectedMap_Changed);

                _cbxGearGroup = new ComboBox();
                _cbxGearGroup.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxGearGroup.Width = 150;
                _cbxGearGroup.DataSource = BinFile.IgnitionMapGearGroups;
                _cbxGearGroup.SelectedIndexChanged += new System.EventHandler(SelectedMap_Changed);

                // Shows the selected cell's column and row headers and its difference from the
                // compare map.
                _lblSelectedCellDetails = new Label();
                _lblSelectedCellDetails.Font = new Font("Arial", 16);
                _lblSelectedCellDetails.AutoSize = true;

                // Drawn as a toggle button that switches between grid and graph. LayoutForm places
                // it on the toolbar only in layout 0.
                _chk3DGraph = new CheckBox();
                _chk3DGraph.Text = "3D Graph";
                _chk3DGraph.AutoSize = true;
                _chk3DGraph.Appearance = System.Windows.Forms.Appearance.Button;
                _chk3DGraph.CheckedChanged += new EventHandler(_chk3DGraph_CheckedChanged);

                _btnSettings = new Button();
                _btnSettings.Text = "Settings";
                _btnSettings.Click += new EventHandler(_btnSettings_Click);

                // LayoutForm runs last because it places the controls created above.
                LayoutForm();
            }
            catch (Exception exception)
            {
                // An exception during construction is passed to HandleException, and the form is
                // still returned with whatever controls were already built.
                HandleException(exception);
            }
            _formLoading = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns 0 when nothing is selected. The list items are unboxed as int, so a failed cast
        /// goes to HandleException and 0 is returned.
        /// </summary>
        public int MapSelect
        {
            get
            {
                int result = 0;
                try
                {
                    if (_cbxMapSelect.SelectedIndex > -1)
                    { result = (int)_cbxMapSelect.SelectedItem; }
                }
                catch (Exception exception)
                { HandleException(exception); }
                return result;
            }
        }

        /// <summary>
        /// Returns an empty string when no mode is selected.
        /// </summary>
        public string MapMode
        {
            get
            {
                string result = string.Empty;
                try
                {
                    if (_cbxMapMode.SelectedIndex > -1)
                    { result = _cbxMapMode.SelectedItem.ToString(); }
                }
                catch (Exception exception)
                { HandleException(exception); }
                return result;
            }
        }

        /// <summary>
        /// While cylinder maps are unified in the settings, 0 is returned whatever the combo box
        /// shows, and GetIgnitionMap receives 0 instead of a cylinder number.
        /// </summary>
        public int Cylinder
        {
            get
            {
                int result = 0;
                try
                {
                    if(Setting.IgnitionMapsUnfiyCylinderMaps == false && _cbxCylinder.SelectedIndex > -1)
                    { result = (int)_cbxCylinder.SelectedItem; }
                }
                catch (Exception exception)
                { HandleException(exception); }
                return result;
            }
        }

        /// <summary>
        /// While gear group maps are unified, an empty string is returned in place of the selected
        /// group.
        /// </summary>
        public string GearGroup
        {
            get
            {
                string result = string.Empty;
                try
                {
                    if (Setting.IgnitionMapsUnfiyGearGroupMaps == false &&  _cbxGearGroup.SelectedIndex > -1)
                    { result = _cbxGearGroup.SelectedItem.ToString(); }
                }
                catch (Exception exception)
                { HandleException(exception); }
                return result;
            }
        }
        #endregion

        #region Form Methods

        /// <summary>
        /// The first map is loaded here, after the constructor has cleared the flag. The sender and
        /// arguments passed on are not read by the handler.
        /// </summary>
        private void IgnitionMaps_Load(object sender, EventArgs e)
        {
            try
            {
                SelectedMap_Changed(new object(), new EventArgs());
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>
        /// Rebuilds both panels from scratch. A selector's label and combo box are added only when
        /// its list has more than one entry, and the cylinder and gear group selectors are left out
        /// while those maps are unified. The settings button and details label are added last, so
        /// they follow everything else on the toolbar. It runs again after settings are applied.
        /// </summary>
        private void LayoutForm()
        {
            SuspendLayout();
            try
            {
                pnlFlowLayout.Controls.Clear();
                pnlFormLayout.Controls.Clear();

                Label lblMapSelect;
                Label lblMapMode;
                Label lblCylinder;
                Label lblGearGroup;

                if (BinFile.MapSelect.Count > 1)
                {
                    lblMapSelect = new Label();
                    lblMapSelect.Text = "Map Select:";
                    lblMapSelect.Padding = new Padding(0, 8, 0, 0);
                    lblMapSelect.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lblMapSelect);
                    pnlFlowLayout.Controls.Add(_cbxMapSelect);
                }

                if (BinFile.IgnitionMapModes.Count > 1)
                {
                    lblMapMode = new Label();
                    lblMapMode.Text = "Map Mode:";
                    lblMapMode.Padding = new Padding(0, 8, 0, 0);
                    lblMapMode.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lblMapMode);
                    pnlFlowLayout.Controls.Add(_cbxMapMode);
                }

                if (Setting.IgnitionMapsUnfiyCylinderMaps == false && BinFile.Cylinders.Count > 1)
                {
                    lblCylinder = new Label();
                    lblCylinder.Text = "Cylinder:";
                    lblCylinder.Padding = new Padding(0, 8, 0, 0);
                    lblCylinder.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lblCylinder);
                    pnlFlowLayout.Controls.Add(_cbxCylinder);
                }

                if (Setting.IgnitionMapsUnfiyGearGroupMaps == false && BinFile.IgnitionMapGearGroups.Count > 1)
                {
                    lblGearGroup = new Label();
                    lblGearGroup.Text = "Gear Group:";
                    lblGearGroup.Padding = new Padding(0, 8, 0, 0);
                    lblGearGroup.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lblGearGroup);
                    pnlFlowLayout.Controls.Add(_cbxGearGroup);
                }

                // Layout 0 puts grid and graph in the same panel, each filling it, and shows one
                // at a time through the 3D Graph toggle. Layouts 1 and 2 place them in the two
                // halves of a SplitContainer. Any other value adds neither control.
                switch (Setting.IgnitionMapsFormLayout)
                {
                    case 0: // Data with Options at top
                        _chk3DGraph.Checked = false;
                        _dataGridView.Visible = true;
                        _graph.Visible = false;
                        pnlFlowLayout.Controls.Add(_chk3DGraph);
                        pnlFormLayout.Controls.Add(_dataGridView);
                        pnlFormLayout.Controls.Add(_graph);
                        break;
                    case 1: // Side by side
                        _dataGridView.Visible = true;
                        _graph.Visible = true;
                        SplitContainer splitContainer1 = new SplitContainer();
                        splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitterContainer_SplitterMoved);
                        splitContainer1.Dock = DockStyle.Fill;
                        // Orientation.Vertical gives a vertical splitter, with the grid on the
                        // left and the graph on the right.
                        splitContainer1.Orientation = Orientation.Vertical;
                        splitContainer1.Panel1.Controls.Add(_dataGridView);
                        splitContainer1.Panel2.Controls.Add(_graph);
                        pnlFormLayout.Controls.Add(splitContainer1);
                        // A saved distance of 0 or less leaves the SplitContainer's default split.
                        if (Setting.IgnitionMapsSplitterDistance > 0)
                        {
                            // Panel1 keeps its width when the form takes its saved size.
                            splitContainer1.FixedPanel = FixedPanel.Panel1;
                            splitContainer1.SplitterDistance = Setting.IgnitionMapsSplitterDistance;
                        }
                        break;
                    case 2: // One on top of the other.
                        _dataGridView.Visible = true;
                        _graph.Visible = true;
                        SplitContainer splitContainer2 = new SplitContainer();
                        splitContainer2.SplitterMoved += new SplitterEventHandler(this.splitterContainer_SplitterMoved);
                        splitContainer2.Dock = DockStyle.Fill;
                        // Orientation.Horizontal gives a horizontal splitter, with the grid above
                        // the graph.
                        splitContainer2.Orientation = Orientation.Horizontal;
                        splitContainer2.Panel1.Controls.Add(_dataGridView);
                        splitContainer2.Panel2.Controls.Add(_graph);
                        pnlFormLayout.Controls.Add(splitContainer2);
                        if (Setting.IgnitionMapsSplitterDistance > 0)
                        {
                            // Panel1 keeps its width when the form takes its saved size.
                            splitContainer2.FixedPanel = FixedPanel.Panel1;
                            splitContainer2.SplitterDistance = Setting.IgnitionMapsSplitterDistance;
                        }
                        break;
                }
                pnlFlowLayout.Controls.Add(_btnSettings);
                pnlFlowLayout.Controls.Add(_lblSelectedCellDetails);
                ResizeFormLayout();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
            ResumeLayout();
        }

        /// <summary>
        /// Only splitter moves made after loading are saved. Layouts 1 and 2 share one stored
        /// distance.
        /// </summary>
        private void splitterContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                if (_formLoading == false)
                {
                    ResizeFormLayout();
                    SplitContainer splitContainer = sender as SplitContainer;
                    if (splitContainer != null)
                    {
                        Setting.IgnitionMapsSplitterDistance = splitContainer.SplitterDistance;
                    }
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>
        /// Sizes the panels from the form's outer size. The toolbar spans the width less 20, and
        /// the main panel starts 30 down with the height less 70; a 1000 by 600 form gives panels
        /// 980 wide and a main panel 530 high. The flag is held throughout, so resize and splitter
        /// events raised by these changes are ignored, and it is cleared at the end.
        /// </summary>
        private void ResizeFormLayout()
        {
            _formLoading = true;
            SuspendLayout();
            try
            {
                pnlFlowLayout.Left = 0;
                pnlFlowLayout.Top = 0;
                pnlFlowLayout.Width = this.Width - 20;

                pnlFormLayout.Top = 30;
                pnlFormLayout.Left = 0;
                pnlFormLayout.Width = this.Width - 20;
                pnlFormLayout.Height = this.Height - 70;

                _dataGridView.Top = 0;
                _dataGridView.Left = 0;

                _graph.Top = 0;
                _graph.Left = 0;

                switch (Setting.IgnitionMapsFormLayout)
                {
                    case 0:
                        _dataGridView.Width = pnlFormLayout.Width;
                        _dataGridView.Height = pnlFormLayout.Height;
                        _graph.Width = pnlFormLayout.Width;
                        _graph.Height = pnlFormLayout.Height;
                        break;
                    case 1:
                        // Adjust size of controls.
                        if (pnlFormLayout.Controls.Count > 0)
                        {
                            // In layouts 1 and 2, LayoutForm adds only the SplitContainer to this
                            // panel, so it is looked for at index 0. If it is not there, the sizes
                            // are left unchanged.
                            SplitContainer splitContainer = pnlFormLayout.Controls[0] as SplitContainer;
                            if (splitContainer != null)
                            {
                                _dataGridView.Width = splitContainer.Panel1.Width;
                                _dataGridView.Height = splitContainer.Panel1.Height;
                                _graph.Width = splitContainer.Panel2.Width;
                                // In a vertical split both panels have the same height, so
                                // Panel1's height also fits the graph.
                                _graph.Height = splitContainer.Panel1.Height;
                            }
                        }
                        break;
                    case 2:
                        // Adjust size of controls.
                        if (pnlFormLayout.Controls.Count > 0)
                        {
                            SplitContainer splitContainer = pnlFormLayout.Controls[0] as SplitContainer;
                            if (splitContainer != null)
                            {
                                _dataGridView.Width = splitContainer.Panel1.Width;
                                _dataGridView.Height = splitContainer.Panel1.Height;
                                _graph.Width = splitContainer.Panel2.Width;
                                _graph.Height = splitContainer.Panel2.Height;
                            }
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
            ResumeLayout();
            _formLoading = false;
        }

        private void IgnitionMaps_Resize(object sender, EventArgs e)
        {
            try
            {
                // Auto-scaling resizes the form inside InitializeComponent, before the grid exists;
                // the constructor lays the form out once its controls are made.
                if (_formLoading == false)
                    ResizeFormLayout();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>
        /// Looks up the map for the current selector values in both the main and the compare file.
        /// If the main file has no such map, the grid keeps the previous one.
        /// </summary>
        private void SelectedMap_Changed(object sender, EventArgs e)
        {
            try
            {
                if (_formLoading == false)
                {
                    _map = BinFile.GetIgnitionMap(MapSelect, MapMode, Cylinder, GearGroup);
                    _compareMap = CompareBinFile.GetIgnitionMap(MapSelect, MapMode, Cylinder, GearGroup);
                    if (_map != null)
                    {
                        // Filling cells from code raises CellValueChanged. The flag stops that
                        // handler from writing every loaded cell back into the map.
                        _formLoading = true;
                        // "n1" shows one decimal place with group separators; for example, 1234.56
                        // shows as 1,234.6.
                        LoadMapInDataGridView(_map, _dataGridView, "n1");
                        DataGridView_SetCompareMapCellColours(_dataGridView, _map.CompareMapDelta(_compareMap));
                        SetSelectedCellDetails();
                        _graph.DataSource = _dataGridView; // Note, we set the data source regardless so that we can have a live view.
                        _graph.XAxisTitle = "TPS";
                        _graph.YAxisTitle = "Ignition Advance";
                        _graph.ZAxisTitle = "RPM";
                        _graph.RefreshChart();
                        _formLoading = false;
                    }
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }
        #endregion

        #region DataGridView Events
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Cell writes made by code while the flag is set are skipped here, such as map
                // loading and the normalising write below.
                if (_formLoading == false)
                {
                    double value = 0;
                    // The culture's group separators are removed because the "n1" format inserts
                    // them, e.g. "1,234.5" parses as 1234.5. Text that does not parse is left in the
                    // cell and is not stored in the map.
                    if (double.TryParse(_dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, ""), out value))
                    {
                        _map.SetDataValue(e.ColumnIndex, e.RowIndex, value); // Which in turn updates the RawDataValues.
                        _formLoading = true; // The write below raises CellValueChanged again.
                        _dataGridView[e.ColumnIndex, e.RowIndex].Value = value; // Normalises the number.  Otherwise user would see what they input which may differ from what was stored.
                        _formLoading = false;
                        // Only the edited cell is recoloured, using its new difference from the
                        // compare map, rather than repainting the whole grid.
                        DataGridView_SetCompareMapCellColour(_dataGridView, e.ColumnIndex, e.RowIndex, _map.CompareMapDeltaValue(_compareMap, e.ColumnIndex, e.RowIndex));
                    }
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        private void dataGridView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The base key handling runs first, and the details label is then refreshed for
                // whichever cell is selected afterwards.
                DataGridView_KeyPress(_dataGridView, e.KeyChar);
                SetSelectedCellDetails();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        private void dataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                DataGridView_KeyDown(_dataGridView, e);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        private void dataGridView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                DataGridView_KeyUp(_dataGridView, e);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }
        
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                SetSelectedCellDetails();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>
        /// Writes "column header : row header (delta%)" for the selected cell. With no cell or
        /// several cells selected, the label keeps its previous text.
        /// </summary>
        private void SetSelectedCellDetails()
        {
            try
            {
                if (_dataGridView.SelectedCells.Count == 1) // Note:  We update the Selected Cell Details only if one cell is selected that way it is consistent with the cursor position.
                {
                    int columnIndex = _dataGridView.SelectedCells[0].ColumnIndex;
                    int rowIndex = _dataGridView.SelectedCells[0].RowIndex;
                    // The delta is scaled by 100 to read as a percentage, and the format signs
                    // non-zero values. For example, 0.052 shows "+5.2", -0.01 shows "-1.0" and 0
                    // shows "0".
                    double delta = _map.CompareMapDeltaValue(_compareMap, columnIndex, rowIndex) * 100;
                    _lblSelectedCellDetails.Text = string.Format("{0} : {1} ({2}%)", _map.ColumnHeaderLabels[columnIndex], _map.RowHeaderLabels[rowIndex], delta.ToString("+0.0;-0.0;0"));
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        private void _btnSettings_Click(object sender, EventArgs e)
        {
            // Show settings.
            try
            {
                // Opens the "IgnitionMaps" settings modally. Only when settings were applied is
                // the layout rebuilt and the map reloaded, because the unify options change both
                // which selectors appear and which map the properties select.
                Settings settings = new Settings("IgnitionMaps");
                settings.ShowDialog();
                if (settings.SettingsApplied)
                {
                    LayoutForm();
                    SelectedMap_Changed(sender, e);
                }
                settings.Dispose();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }
        
        /// <summary>
        /// Shows exactly one of the grid and the graph. The graph is bound to the grid only while
        /// it is visible and unbound when hidden, though SelectedMap_Changed binds it again
        /// whatever the toggle state.
        /// </summary>
        private void _chk3DGraph_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _graph.Visible = _chk3DGraph.Checked;
                _dataGridView.Visible = !_chk3DGraph.Checked;

                if (_graph.Visible)
                {
                    _graph.DataSource = _dataGridView;
                }
                else
                {
                    _graph.DataSource = null;
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        #endregion
    }
}
