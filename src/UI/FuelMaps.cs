/*
 * Shows one fuel map from a bin file for viewing and editing, as a grid, a 3D graph or both. Each
 * cell is coloured by its difference from the same map in a comparison bin file. Five combo boxes
 * choose the map. Any change fetches both maps again through GetFuelMap, using the current
 * selector values, and refills the grid, the colours and the graph. Grid edits are parsed, stored
 * as integers in the map and written back to the cell. The shared _formLoading flag makes the
 * selector, splitter, resize and cell-edit handlers do nothing while it is set, which keeps
 * construction, grid loading and programmatic cell writes from feeding back into the map; the
 * first map is loaded from the Load event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using tormemex.com.Utilities;
using tormemex.com.Interfaces;

using Super2d3dGraphLibrary;

namespace tormemex.com.UI
{
    public class FuelMaps : FormBase
    {
        #region declarations

        /// <summary>
        /// The map being edited: every accepted grid edit is written into it, and it is replaced on
        /// each selector change with whatever GetFuelMap returns for the current values.
        /// </summary>
        private IMap _map;
        /// <summary>
        /// The map with the same selector values from the comparison bin file; it is read only as
        /// the reference for the cell colours and the percentage in the details label.
        /// </summary>
        private IMap _compareMap;

        private ComboBox _cbxFuelMapType;
        private ComboBox _cbxMapSelect;
        private ComboBox _cbxMapMode;
        private ComboBox _cbxCylinder;
        private ComboBox _cbxGearGroup;
        private Label _lblSelectedCellDetails;
        private CheckBox _chk3DGraph;
        private Button _btnSettings;
        /// <summary>
        /// Guard shared by several handlers: while true, SelectedMap_Changed, CellValueChanged,
        /// FuelMap_Resize and splitterContainer_SplitterMoved return without acting; set around
        /// construction, grid loading, resizing and programmatic cell writes.
        /// </summary>
        private bool _formLoading = false;

        #endregion

        #region constructors

        /// <summary>
        /// Builds only the two designer panels; no grid, graph or combo boxes are created.
        /// </summary>
        public FuelMaps()
        {
            InitializeComponent();
        }

        public FuelMaps(Form parent, IBinFile binFile, IBinFile compareBinFile)
            : base(parent, binFile, compareBinFile)
        {
            // Set before the combo boxes get their DataSource, because assigning a non-empty list
            // selects its first item and raises SelectedIndexChanged; SelectedMap_Changed ignores
            // those events, so no map is fetched from half-built selectors.
            _formLoading = true;

            try
            {
                // Reset the form
                InitializeComponent();
                // The grid's handlers are attached before any map is loaded; CellValueChanged
                // writes edits into _map, while SelectionChanged and KeyPress keep the details
                // label current.
                _dataGridView = CreateDataGridView();
                _dataGridView.CellValueChanged += new DataGridViewCellEventHandler(dataGridView_CellValueChanged);
                _dataGridView.KeyPress += new KeyPressEventHandler(dataGridView_KeyPress);
                _dataGridView.KeyDown += new KeyEventHandler(dataGridView_KeyDown);
                _dataGridView.KeyUp += new KeyEventHandler(dataGridView_KeyUp);
                _dataGridView.SelectionChanged += new EventHandler(dataGridView_SelectionChanged);

                _graph = Create3DGraph();
                _graph.Title = "Fuel Map";

                _cbxFuelMapType = new ComboBox();
                _cbxFuelMapType.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxFuelMapType.Width = 60;
                // Each selector list comes from the bin file, so the choices offered depend on
                // what that file defines; all five boxes share SelectedMap_Changed, so changing
                // any of them reloads the map.
                _cbxFuelMapType.DataSource = BinFile.FuelMapTypes;
                _cbxFuelMapType.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

                _cbxMapSelect = new ComboBox();
                _cbxMapSelect.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxMapSelect.Width = 50;
                _cbxMapSelect.DataSource = BinFile.MapSelect;
                _cbxMapSelect.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

                _cbxMapMode = new ComboBox();
                _cbxMapMode.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxMapMode.Width = 60;
                _cbxMapMode.DataSource = BinFile.FuelMapModes;
                _cbxMapMode.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

                _cbxCylinder = new ComboBox();
                _cbxCylinder.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxCylinder.Width = 60;
                _cbxCylinder.DataSource = BinFile.Cylinders;
                _cbxCylinder.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

                _cbxGearGroup = new ComboBox();
                _cbxGearGroup.DropDownStyle = ComboBoxStyle.DropDownList;
                _cbxGearGroup.Width = 150;
                _cbxGearGroup.DataSource = BinFile.FuelMapGearGroups;
                _cbxGearGroup.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

                _lblSelectedCellDetails = new Label();
                _lblSelectedCellDetails.Font = new Font("Arial", 16);
                _lblSelectedCellDetails.AutoSize = true;

                _chk3DGraph = new CheckBox();
                _chk3DGraph.Text = "3D Graph";
                _chk3DGraph.AutoSize = true;
                _chk3DGraph.Appearance = Appearance.Button;
                // The check box is only added to the strip in the grid-only layout, where it swaps
                // the grid for the graph.
                _chk3DGraph.CheckedChanged += new EventHandler(_chk3DGraph_CheckedChanged);

                _btnSettings = new Button();
                _btnSettings.Text = "Settings";
                _btnSettings.Click += new EventHandler(_btnSettings_Click);

                // LayoutForm ends by calling ResizeFormLayout, which clears _formLoading itself,
                // so the flag is already false when this returns; no selector is assigned after
                // this point.
                LayoutForm();
            }
            catch (Exception ex)
            {
                // A failure while building goes to HandleException and the constructor still
                // completes, so the form can open with some controls not yet created.
                HandleException(ex);
            }

            // Cleared even after a failure, so the first SelectedMap_Changed from the Load event
            // is not ignored.
            _formLoading = false;
        }

        #endregion

        #region properties

        /// <summary>
        /// Selected map type text, or an empty string when nothing is selected; besides keying
        /// GetFuelMap, it becomes the graph's X axis title.
        /// </summary>
        public string FuelMapType
        {
            get
            {
                string result = string.Empty;
                try
                {
                    if (_cbxFuelMapType.SelectedIndex > -1)
                    {
                        result = _cbxFuelMapType.SelectedItem.ToString();
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// The selected item is unboxed with (int), so BinFile.MapSelect must hold boxed ints; any
        /// other item type throws InvalidCastException, which goes to HandleException, and 0 is
        /// returned.
        /// </summary>
        public int MapSelect
        {
            get
            {
                int result = 0;
                try
                {
                    if (_cbxMapSelect.SelectedIndex > -1)
                    {
                        result = (int)_cbxMapSelect.SelectedItem;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Selected mode text, or an empty string when nothing is selected.
        /// </summary>
        public string MapMode
        {
            get
            {
                string result = string.Empty;
                try
                {
                    if (_cbxMapMode.SelectedIndex > -1)
                    {
                        result = _cbxMapMode.SelectedItem.ToString();
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// When cylinder maps are unified in the settings, the box is ignored and 0 is passed to
        /// GetFuelMap whatever is selected; LayoutForm hides the box in that case. The same
        /// unboxing rule as MapSelect applies.
        /// </summary>
        public int Cylinder
        {
            get
            {
                int result = 0;
                try
                {
                    if (!Setting.FuelMapsUnfiyCylinderMaps &&  _cbxCylinder.SelectedIndex > -1)
                    {
                        result = (int)_cbxCylinder.SelectedItem;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return result;
            }
        }
        
        /// <summary>
        /// When gear group maps are unified, an empty string is returned regardless of the
        /// selection, and LayoutForm hides the box.
        /// </summary>
        public string GearGroup
        {
            get
            {
                string result = string.Empty;
                try
                {
                    if (!Setting.FuelMapsUnfiyGearGroupMaps && _cbxGearGroup.SelectedIndex > -1)
                    {
                        result = _cbxGearGroup.SelectedItem.ToString();
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return result;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// The first map is loaded here rather than in the constructor, once _formLoading is false;
        /// the sender and arguments are placeholders that SelectedMap_Changed never reads.
        /// </summary>
        private void FuelMaps_Load(object sender, EventArgs e)
        {
            try
            {
                SelectedMap_Changed(new object(), new EventArgs());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Rebuilds both panels from scratch, so it can run again after the settings change: Clear
        /// drops the old labels and any split container, and fresh labels are made on each call.
        /// </summary>
        private void LayoutForm()
        {
            SuspendLayout();
            
            try
            {
                pnlFormLayout.Controls.Clear();
                pnlFlowLayout.Controls.Clear();

                //Form layout.
                pnlFlowLayout.Controls.Add(_cbxFuelMapType);

                // A selector with only one choice is not shown, but its box still has that choice
                // selected by DataSource, so for example MapSelect still returns the single entry.
                if (BinFile.MapSelect.Count > 1)
                {
                    Label lbl = new Label();
                    lbl.Text = "Map Select:";
                    lbl.Padding = new Padding(0, 8, 0, 0);
                    lbl.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lbl);
                    pnlFlowLayout.Controls.Add(_cbxMapSelect);
                }

                if (BinFile.FuelMapModes.Count > 1)
                {
                    Label lbl = new Label();
                    lbl.Text = "Map Mode:";
                    lbl.Padding = new Padding(0, 8, 0, 0);
                    lbl.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lbl);
                    pnlFlowLayout.Controls.Add(_cbxMapMode);
                }

                // The cylinder box is also left out when cylinder maps are unified, matching the
                // Cylinder property returning 0.
                if (!Setting.FuelMapsUnfiyCylinderMaps && BinFile.Cylinders.Count > 1)
                {
                    Label lbl = new Label();
                    lbl.Text = "Cylinder:";
                    lbl.Padding = new Padding(0, 8, 0, 0);
                    lbl.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lbl);
                    pnlFlowLayout.Controls.Add(_cbxCylinder);
                }

                if (!Setting.FuelMapsUnfiyGearGroupMaps && BinFile.FuelMapGearGroups.Count > 1)
                {
                    Label lbl = new Label();
                    lbl.Text = "Gear Group:";
                    lbl.Padding = new Padding(0, 8, 0, 0);
                    lbl.AutoSize = true;
                    pnlFlowLayout.Controls.Add(lbl);
                    pnlFlowLayout.Controls.Add(_cbxGearGroup);
                }

                // Layout 0 stacks the grid and graph in the same panel with one visible at a time;
                // layouts 1 and 2 put them in the two halves of a split container. Any other value
                // adds neither control to the panel.
                switch (Setting.FuelMapsFormLayout)
                {
                    case 0: //DataGridView only.
                        // If the box was checked, resetting it runs _chk3DGraph_CheckedChanged,
                        // which also clears the graph's DataSource; the next two lines give the
                        // same visibility either way.
                        _chk3DGraph.Checked = false;
                        _dataGridView.Visible = true;
                        _graph.Visible = false;

                        pnlFlowLayout.Controls.Add(_chk3DGraph);
                        pnlFormLayout.Controls.Add(_dataGridView);
                        pnlFormLayout.Controls.Add(_graph);
                        break;
                    case 1: //DataGridView and 3DGraph vertical.
                        _dataGridView.Visible = true;
                        _graph.Visible = true;

                        // Vertical orientation puts the grid on the left and the graph on the
                        // right; the SplitterMoved handler stores the distance, so the next layout
                        // restores it.
                        SplitContainer splitContainer1 = new SplitContainer();
                        splitContainer1.SplitterMoved += new SplitterEventHandler(splitterContainer_SplitterMoved);
                        splitContainer1.Dock = DockStyle.Fill;
                        splitContainer1.Orientation = Orientation.Vertical;
                        splitContainer1.Panel1.Controls.Add(_dataGridView);
                        splitContainer1.Panel2.Controls.Add(_graph);
                        pnlFormLayout.Controls.Add(splitContainer1);
                        // A stored distance of 0 means none has been saved yet, and the split
                        // container keeps its own default.
                        if (Setting.FuelMapsSplitterDistance > 0)
                        {
                            // Panel1 keeps its width when the form takes its saved size.
                            splitContainer1.FixedPanel = FixedPanel.Panel1;
                            splitContainer1.SplitterDistance = Setting.FuelMapsSplitterDistance;
                        }
                        break;
                    case 2: //DataGridView and 3DGraph horizontal.
                        _dataGridView.Visible = true;
                        _graph.Visible = true;

                        // Horizontal orientation stacks the grid above the graph.
                        SplitContainer splitContainer2 = new SplitContainer();
                        splitContainer2.SplitterMoved += new SplitterEventHandler(splitterContainer_SplitterMoved);
                        splitContainer2.Dock = DockStyle.Fill;
                        splitContainer2.Orientation = Orientation.Horizontal;
                        splitContainer2.Panel1.Controls.Add(_dataGridView);
                        splitContainer2.Panel2.Controls.Add(_graph);
                        pnlFormLayout.Controls.Add(splitContainer2);
                        if (Setting.FuelMapsSplitterDistance > 0)
                        {
                            // Panel1 keeps its width when the form takes its saved size.
                            splitContainer2.FixedPanel = FixedPanel.Panel1;
                            splitContainer2.SplitterDistance = Setting.FuelMapsSplitterDistance;
                        }
                        break;
                }

                // The settings button and details label are added last, so they follow the
                // selectors and, in layout 0, the check box.
                pnlFlowLayout.Controls.Add(_btnSettings);
                pnlFlowLayout.Controls.Add(_lblSelectedCellDetails);

                // Sizing must follow placement, since layouts 1 and 2 size the grid and graph from
                // the split container's panels.
                ResizeFormLayout();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            
            ResumeLayout();
        }

        /// <summary>
        /// SplitterMoved events raised while the constructor or ResizeFormLayout holds _formLoading
        /// are skipped. A move made by the user resizes the grid and graph to the new panels and
        /// stores the new distance in Setting.
        /// </summary>
        private void splitterContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                if (!_formLoading)
                {
                    ResizeFormLayout();

                    SplitContainer splitContainer = sender as SplitContainer;
                    if (splitContainer != null)
                    {
                        Setting.FuelMapsSplitterDistance = splitContainer.SplitterDistance;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        
        private void FuelMap_Resize(object sender, EventArgs e)
        {
            try
            {
                // Auto-scaling resizes the form inside InitializeComponent, before the grid exists;
                // the constructor lays the form out once its controls are made.
                if (!_formLoading)
                    ResizeFormLayout();                
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Sizes everything from the form's current size: the strip sits at the top, the map area
        /// starts 30 px down, and both are 20 px narrower than the form. The map area is 70 px
        /// shorter; an 800 by 600 form gives a 780 by 530 map area.
        /// </summary>
        private void ResizeFormLayout()
        {
            // Held so that Resize and SplitterMoved events raised by these size changes do not
            // re-enter; it is set false at the end whatever its value was on entry.
            _formLoading = true;

            SuspendLayout();
            
            try
            {
                SplitContainer splitContainer;

                pnlFlowLayout.Top = 0;
                pnlFlowLayout.Left = 0;
                pnlFlowLayout.Width = this.Width - 20;

                pnlFormLayout.Top = 30;
                pnlFormLayout.Left = 0;
                pnlFormLayout.Width = this.Width - 20;
                pnlFormLayout.Height = this.Height - 70;

                _dataGridView.Top = 0;
                _dataGridView.Left = 0;
                _graph.Top = 0;
                _graph.Left = 0;

                switch (Setting.FuelMapsFormLayout)
                {
                    // Grid and graph both fill the whole area because they overlap and only one of
                    // them is visible.
                    case 0: //DataGridView only.
                        _dataGridView.Width = pnlFormLayout.Width;
                        _dataGridView.Height = pnlFormLayout.Height;
                        _graph.Width = pnlFormLayout.Width;
                        _graph.Height = pnlFormLayout.Height;
                        break;
                    case 1: //DataGridView and 3DGraph vertical.
                        // In this layout LayoutForm adds the split container as the panel's only
                        // control; if Controls[0] is anything else, the grid and graph keep their
                        // sizes.
                        if (pnlFormLayout.Controls.Count > 0)
                        {
                            splitContainer = pnlFormLayout.Controls[0] as SplitContainer;
                            if (splitContainer != null)
                            {
                                _dataGridView.Width = splitContainer.Panel1.Width;
                                _dataGridView.Height = splitContainer.Panel1.Height;
                                _graph.Width = splitContainer.Panel2.Width;
                                // In a vertical split both panels share one height, so Panel1's
                                // height also fits the graph.
                                _graph.Height = splitContainer.Panel1.Height;
                            }
                        }
                        break;
                    case 2: //DataGridView and 3DGraph horizontal.
                        if (pnlFormLayout.Controls.Count > 0)
                        {
                            splitContainer = pnlFormLayout.Controls[0] as SplitContainer;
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
            catch (Exception ex)
            {
                HandleException(ex);
            }
            
            ResumeLayout();

            _formLoading = false;
        }

        /// <summary>
        /// Both bin files are queried with the same five selector values, so the grid and colours
        /// always compare like with like. If the main map comes back null, the grid and graph are
        /// left as they were.
        /// </summary>
        private void SelectedMap_Changed(object sender, EventArgs e)
        {
            try
            {
                if (!_formLoading)
                {
                    _map = BinFile.GetFuelMap(FuelMapType, MapSelect, MapMode, Cylinder, GearGroup);
                    _compareMap = CompareBinFile.GetFuelMap(FuelMapType, MapSelect, MapMode, Cylinder, GearGroup);

                    if (_map != null)
                    {
                        // Held while the grid is refilled, so the CellValueChanged events raised
                        // by loading are not written back into _map.
                        _formLoading = true;

                        LoadMapInDataGridView(_map, _dataGridView, "0");
                        // Colours every cell from the delta between the edited map and the
                        // comparison map.
                        DataGridView_SetCompareMapCellColours(_dataGridView, _map.CompareMapDelta(_compareMap));

                        SetSelectedCellDetails();

                        // The graph is bound to the grid rather than to the map, so it plots the
                        // values the grid currently holds.
                        _graph.DataSource = _dataGridView;
                        
                        _graph.XAxisTitle = FuelMapType;
                        _graph.YAxisTitle = "Fuel Value";
                        _graph.ZAxisTitle = "RPM";

                        _graph.RefreshChart();

                        _formLoading = false;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The edited text is parsed and truncated toward zero by the (int) cast before it is
        /// stored in _map at the same column and row, so 12.7 becomes 12 and -3.9 becomes -3. The
        /// cell is then rewritten with that integer, and only that cell's colour is recomputed.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!_formLoading)
                {
                    double value = 0.0;
                    // The culture's thousands separators are removed before parsing, so "1,234"
                    // is read as 1234 and, where the culture writes a decimal comma, "12,7" as 12.7.
                    // Anything that still fails to parse leaves both the map and the cell
                    // unchanged.
                    if (double.TryParse(_dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, ""), out value))
                    {
                        _map.SetDataValue(e.ColumnIndex, e.RowIndex, (int)value);
                        // This write raises CellValueChanged again (under Mono even when the value
                        // is unchanged), so the guard keeps it from coming back here.
                        _formLoading = true;
                        _dataGridView[e.ColumnIndex, e.RowIndex].Value = (int)value;
                        _formLoading = false;
                        DataGridView_SetCompareMapCellColour(_dataGridView, e.ColumnIndex, e.RowIndex, _map.CompareMapDeltaValue(_compareMap, e.ColumnIndex, e.RowIndex));
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The base helper sees the key first; leaving Handled false lets the grid still process
        /// it, so typing reaches the cell editor.
        /// </summary>
        private void dataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                DataGridView_KeyPress(_dataGridView, e.KeyChar);
                SetSelectedCellDetails();
                e.Handled = false;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                DataGridView_KeyDown(_dataGridView, e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void dataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                DataGridView_KeyUp(_dataGridView, e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                SetSelectedCellDetails();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The label changes only when exactly one cell is selected; with none or several it keeps
        /// its last text. The delta is scaled by 100 for a percentage: 0.053 shows "+5.3", -0.02
        /// shows "-2.0", and anything that rounds to zero shows "0".
        /// </summary>
        private void SetSelectedCellDetails()
        {
            try
            {
                if (_dataGridView.SelectedCells.Count == 1)
                {
                    int columnIndex = _dataGridView.SelectedCells[0].ColumnIndex;
                    int rowIndex = _dataGridView.SelectedCells[0].RowIndex;

                    double delta = _map.CompareMapDeltaValue(_compareMap, columnIndex, rowIndex) * 100;
                    _lblSelectedCellDetails.Text = string.Format("{0} : {1} ({2}%)", _map.ColumnHeaderLabels[columnIndex], _map.RowHeaderLabels[rowIndex], delta.ToString("+0.0;-0.0;0"));
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Only one of the grid and graph is shown at a time; the graph loses its DataSource while
        /// hidden and is bound to the grid again when shown.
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
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The dialog is modal. When settings were applied, the panels are rebuilt for the new
        /// layout and unify options, and the map is reloaded because Cylinder and GearGroup may now
        /// return different values. The dialog is disposed whether or not anything was applied.
        /// </summary>
        private void _btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                Settings settings = new Settings("FuelMaps");
                settings.ShowDialog();
                if (settings.SettingsApplied)
                {
                    LayoutForm();
                    SelectedMap_Changed(sender, e);
                }
                settings.Dispose();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is released here, and only when disposing;
            // the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Top strip holding the selectors, check box, settings button and details label, in the
        /// order LayoutForm adds them.
        /// </summary>
        private FlowLayoutPanel pnlFlowLayout;
        /// <summary>
        /// Map area that holds either the overlapping grid and graph or a single split container,
        /// depending on the layout setting.
        /// </summary>
        private Panel pnlFormLayout;
        private IContainer components = null;

        /// <summary>
        /// Creates the strip and map area panels and wires Load and Resize; the positions and sizes
        /// set here are replaced by ResizeFormLayout once the form is laid out.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFormLayout = new System.Windows.Forms.Panel();
            this.pnlFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // pnlFormLayout
            // 
            this.pnlFormLayout.Location = new System.Drawing.Point(2, 35);
            this.pnlFormLayout.Name = "pnlFormLayout";
            this.pnlFormLayout.Size = new System.Drawing.Size(1046, 203);
            this.pnlFormLayout.TabIndex = 16;
            // 
            // pnlFlowLayout
            // 
            this.pnlFlowLayout.Location = new System.Drawing.Point(1, 1);
            this.pnlFlowLayout.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFlowLayout.Name = "pnlFlowLayout";
            this.pnlFlowLayout.Size = new System.Drawing.Size(1047, 28);
            this.pnlFlowLayout.TabIndex = 19;
            // 
            // FuelMaps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1059, 334);
            this.Controls.Add(this.pnlFlowLayout);
            this.Controls.Add(this.pnlFormLayout);
            this.Name = "FuelMaps";
            this.Text = "Fuel Maps Editor";
            this.Load += new System.EventHandler(this.FuelMaps_Load);
            this.Resize += new System.EventHandler(this.FuelMap_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
