/*
 * Provides a base window for forms that edit maps in a grid. It remembers its position and size
 * between runs, loads a map's labels and values into a grid, and lets keys edit the selected
 * cells. Position is read from Registry on Load and written on ResizeEnd and on closing. Key edits
 * go through ChangeCellsByPercentage and SetCellValue, which clamp results at zero. KeyDown and
 * KeyUp bracket each keystroke by suspending the form and chart layout, then rebinding and
 * redrawing the chart from the grid. Comparison values become cell background colours through
 * GetCellColor, and errors caught here go to one shared ExceptionViewer window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Super2d3dGraphLibrary;
using System.ComponentModel.Composition;
using tormemex.com.Interfaces;
using tormemex.com.Utilities;

namespace tormemex.com.UI
{
    public partial class FormBase : System.Windows.Forms.Form
    {
        /// <summary>
        /// Form that gets focus back when this one closes; null skips that step.
        /// </summary>
        protected Form _parent = null;

        /// <summary>
        /// Exposed read-only through BinFile and CompareBinFile; this class only stores both.
        /// </summary>
        protected IBinFile _binFile;
        protected IBinFile _compareBinFile;

        /// <summary>
        /// KeyDown and KeyUp use this field and _graph without a null check, so a form that wires
        /// those handlers must assign both first.
        /// </summary>
        protected DataGridView _dataGridView = null;
        protected Super2d3dGraph _graph = null;
        /// <summary>
        /// Help text per control; GetControlHelpText throws KeyNotFoundException for a control that
        /// was never registered here.
        /// </summary>
        protected IDictionary<Control, string> _controlHelpText = new Dictionary<Control, string>();
        /// <summary>
        /// Created on first use and again after the user closes it, so at most one open viewer is
        /// shared by all errors of this form.
        /// </summary>
        protected ExceptionViewer _exceptionViewer = null;

        /// <summary>
        /// Selection saved in KeyDown and selected again in KeyUp.
        /// </summary>
        DataGridViewSelectedCellCollection _selectedCells = null;
        /// <summary>
        /// True between the first KeyDown and the next KeyUp, so repeated KeyDown events from a
        /// held key suspend layout only once.
        /// </summary>
        bool _layoutSuspended = false;

        /// <summary>
        /// Does not call InitializeComponent, so the handlers that load and save the window
        /// position are not attached on this path.
        /// </summary>
        public FormBase()
            : base()
        {
        }

        public FormBase(Form parent, IBinFile binFile, IBinFile compareBinFile)
            : base()
        {
            // Must come first: it attaches the Load, FormClosing and ResizeEnd handlers that
            // restore and save the window position.
            InitializeComponent();
            _parent = parent;

            _binFile = binFile;
            _compareBinFile = compareBinFile;
        }

        public IBinFile BinFile
        {
            get { return _binFile; }
        }

        public IBinFile CompareBinFile
        {
            get { return _compareBinFile; }
        }

        private void FormBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Saves before closing so the next Load can restore the last normal bounds or the
                // maximized state.
                SaveScreenDimensions();

                if (_parent != null)
                    _parent.Focus();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        
        private void FormBase_Load(object sender, EventArgs e)
        {
            try
            {

                // Each saved value is keyed by the form's Name, so forms with the same Name share
                // one saved position.
                int top = Registry.GetIntValue(Name + ".Top");
                // A top outside the primary screen's working area, such as a negative one, is
                // ignored and the designer's position stays.
                if (top >= 0 && top < Screen.PrimaryScreen.WorkingArea.Height)
                    Top = top;

                int left = Registry.GetIntValue(Name + ".Left");
                if (left >= 0 && left < Screen.PrimaryScreen.WorkingArea.Width)
                    Left = left;

                int width = Registry.GetIntValue(Name + ".Width");
                // Sizes of 100 pixels or less are ignored, which keeps an unset or tiny saved
                // value from shrinking the window.
                if (width > 100)
                    Width = width;

                int height = Registry.GetIntValue(Name + ".Height");
                if (height > 100)
                    Height = height;

                // Only a saved 1 maximizes; any other value gives a normal window.
                if (Registry.GetIntValue(Name + ".WindowState") == 1)
                    WindowState = FormWindowState.Maximized;
                else
                    WindowState = FormWindowState.Normal;



            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }

        /// <summary>
        /// The grid's columns and rows come from the label arrays, but the value loop runs over the
        /// lengths of ColumnHeaderValues and RowHeaderValues, so those arrays must not be longer
        /// than the labels. DataValues is indexed [row, column].
        /// </summary>
        protected void LoadMapInDataGridView(IMap map, DataGridView dataGridView, string cellFormat)
        {
            try
            {
                dataGridView.ColumnCount = map.ColumnHeaderLabels.Length;
                for (int i = 0; i < map.ColumnHeaderLabels.Length; i++)
                {
                    dataGridView.Columns[i].Width = 40;
                    dataGridView.Columns[i].HeaderText = map.ColumnHeaderLabels[i];
                    dataGridView.Columns[i].DefaultCellStyle.Format = cellFormat;
                    dataGridView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                dataGridView.RowCount = map.RowHeaderLabels.Length;
                // Fixed widths: 40 pixels per data column and 70 for the row header labels.
                dataGridView.RowHeadersWidth = 70;
                for (int i = 0; i < map.RowHeaderLabels.Length; i++)
                {
                    dataGridView.Rows[i].HeaderCell.Value = map.RowHeaderLabels[i];
                }

                for (int c = 0; c < map.ColumnHeaderValues.Length; c++)
                    for (int r = 0; r < map.RowHeaderValues.Length; r++)
                        dataGridView[c, r].Value = map.DataValues[r, c];

                dataGridView.Update();

            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Called from every catch block here, so it must not throw itself; a disposed viewer means
        /// the user closed it, and a new one is opened.
        /// </summary>
        protected void HandleException(Exception ex)
        {
            if (_exceptionViewer == null || _exceptionViewer.IsDisposed)
            {
                _exceptionViewer = new ExceptionViewer();
                _exceptionViewer.Show();
            }

            _exceptionViewer.ShowException(ex);
        }




        /// <summary>
        /// Plus and minus add or subtract 1.0 from each selected numeric cell; star and slash scale
        /// by 5 percent up or down. Cells whose text does not parse as a double are left alone, and
        /// results below zero become zero in SetCellValue.
        /// </summary>
        protected void DataGridView_KeyPress(DataGridView dataGridView, char key)
        {
            try
            {
                // The '=' key shares the plus key, so treat it as plus.
                if (key=='=')
                    key='+';

                switch (key)
                {
                    case ('+'):
                        foreach (DataGridViewTextBoxCell cell in dataGridView.SelectedCells)
                        {
                            double cellValue = 0.0;
                            if (double.TryParse(cell.Value.ToString(),out cellValue))
                                SetCellValue(cell, cellValue + 1.0);
                        }
                        break;
                    case ('-'):
                        foreach (DataGridViewTextBoxCell cell in dataGridView.SelectedCells)
                        {
                            double cellValue = 0.0;
                            if (double.TryParse(cell.Value.ToString(), out cellValue))
                                SetCellValue(cell, cellValue - 1.0);
                        }
                        break;
                    case ('*'):
                        ChangeCellsByPercentage(dataGridView,0.05);
                        break;
                    case ('/'):
                        ChangeCellsByPercentage(dataGridView,-0.05);
                        break;
                }
              
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        protected void DataGridView_KeyDown(DataGridView dataGridView, KeyEventArgs e)
        {
            try
            {
                // Layout and chart refresh are suspended here and resumed in DataGridView_KeyUp.
                // The two handlers are meant to be used as a pair. A held key repeats KeyDown
                // before its one KeyUp, so layout is suspended on the first KeyDown only.
                if (!_layoutSuspended)
                {
                    this.SuspendLayout();
                    _graph.SuspendLayout();
                    _layoutSuspended = true;
                }
                // Kept for KeyUp, which selects these cells again after the chart is rebound.
                _selectedCells = _dataGridView.SelectedCells;

                _graph.AutoRefresh = false;

                // get min row, and col index
                int rowIndexMin = Int32.MaxValue;
                int colIndexMin = Int32.MaxValue;

                // Row and column minimums are taken separately, so for a rectangular block they
                // give its top-left corner.
                foreach (DataGridViewTextBoxCell cell in dataGridView.SelectedCells)
                {
                    if (cell.RowIndex < rowIndexMin)
                        rowIndexMin = cell.RowIndex;

                    if (cell.ColumnIndex < colIndexMin)
                        colIndexMin = cell.ColumnIndex;
                }

                // Keys D0 to D9 are the top-row digits 0 to 9. With Shift held they become
                // symbols, so those are left out. Digit n changes the selection by n percent, and
                // 0 means 10 percent. With Ctrl held the change is a decrease, so Ctrl+5 scales by
                // 0.95. The key code is read without the modifiers, which Mono's KeyValue keeps.
                if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 && !e.Shift)
                {
                    // Example: D5 gives 5, so the cells scale by 1.05, or by 0.95 with Ctrl; D0
                    // gives 10 percent.
                    double cellValuePct = e.KeyCode - Keys.D0;
                    if (cellValuePct == 0.0)
                        cellValuePct = 10.0;

                    if (e.Control)
                        ChangeCellsByPercentage(dataGridView,-cellValuePct / 100.0);
                    else
                        ChangeCellsByPercentage(dataGridView,cellValuePct / 100.0);
                }


                // Opens a modal editor preset with the value at the smallest row and column of the
                // selection; when ApplyValues is true, that one value is written to every selected
                // cell.
                if (e.KeyCode == Keys.S)
                {
                    MapSelectedValueEditor mapSelectedValueEditor = new MapSelectedValueEditor();
                    mapSelectedValueEditor.Value = double.Parse(_dataGridView[colIndexMin, rowIndexMin].Value.ToString());
                    mapSelectedValueEditor.StartPosition = FormStartPosition.CenterParent;
                    mapSelectedValueEditor.ShowDialog();

                    if (mapSelectedValueEditor.ApplyValues)
                    {
                        foreach (DataGridViewTextBoxCell cell in dataGridView.SelectedCells)
                        {
                            SetCellValue(cell, mapSelectedValueEditor.Value);
                        }
                    }
                }

                // Pastes tab-separated text starting at the top-left of the selection. For
                // example, text "1\t2", a line break, then "3\t4" with that corner at column 2,
                // row 1 sets (2,1)=1, (3,1)=2, (2,2)=3, (3,2)=4.
                if (e.Control && e.KeyCode == Keys.V)
                {
                    // Splits on both CR and LF characters with empty entries removed, so a CRLF
                    // pair or a blank line produces no empty row.
                    string[] rows = Clipboard.GetText().Split(System.Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string row in rows)
                    {
                        int colIndex = colIndexMin;
                        string[] columns = row.Split("\t".ToCharArray());
                        foreach (string column in columns)
                        {
                            // Removes the literal two-character text backslash-r and backslash-n,
                            // not real line-break characters, which the row split already dropped.
                            string newColumnValue = column.Replace("\\r", "").Replace("\\n", "");

                            double val = 0.0;
                            // Values beyond the grid's right or bottom edge and text that does not
                            // parse are skipped, but still advance the column.
                            if (colIndex < dataGridView.ColumnCount && rowIndexMin < dataGridView.RowCount && double.TryParse(newColumnValue, out val))
                            {
                                SetCellValue(dataGridView[colIndex, rowIndexMin], val);
                            }

                            colIndex++;
                        }
                        // Each clipboard line moves one grid row down; the same variable is reused
                        // as the current paste row.
                        rowIndexMin++;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            
        }

        /// <summary>
        /// Ends the edit started in KeyDown. The chart's layout and refresh come back on, shown or
        /// not; when it is visible it is rebound to the grid and redrawn, so it shows the edited
        /// values.
        /// </summary>
        protected void DataGridView_KeyUp(DataGridView dataGridView, KeyEventArgs e)
        {
            // Runs even when the chart is hidden, so a later show still finds layout resumed and
            // auto refresh on.
            _graph.ResumeLayout();
            _graph.AutoRefresh = true;
            if (_graph.Visible)
            {
                _graph.DataSource = dataGridView;
                _graph.RefreshChart();
            }

            // Null until the first KeyDown has run.
            if (_selectedCells != null)
            {
                foreach (DataGridViewCell cell in _selectedCells)
                {
                    cell.Selected = true;
                }
            }

            this.ResumeLayout();
            // Cleared last so the next KeyDown suspends layout again.
            _layoutSuspended = false;
        }

        /// <summary>
        /// Multiplies each selected numeric cell by 1 plus percentage, so 0.05 gives 1.05 and -0.05
        /// gives 0.95. Non-numeric cells are skipped, and a null cell value throws, which is caught
        /// below.
        /// </summary>
        protected void ChangeCellsByPercentage(DataGridView dataGridView, double percentage)
        {
            try
            {

                foreach (DataGridViewTextBoxCell cell in dataGridView.SelectedCells)
                {
                    double cellValue = 0.0;
                    if (double.TryParse(cell.Value.ToString(), out cellValue))
                        SetCellValue(cell, cellValue * (1.0+percentage));
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            
        }

        /// <summary>
        /// All edits from this class go through here, so no cell is set below 0.0; a result of -0.5
        /// becomes 0.0.
        /// </summary>
        protected void SetCellValue(DataGridViewCell cell, double value)
        {
            if (value < 0.0)
                value = 0.0;

            cell.Value = value;
        }

        /// <summary>
        /// compareMap is indexed [row, column] and must cover at least the grid's rows and columns;
        /// a smaller array throws partway, leaving earlier cells already coloured.
        /// </summary>
        protected void DataGridView_SetCompareMapCellColours(DataGridView dataGridView, double[,] compareMap)
        {
            try
            {
                for (int r = 0; r < dataGridView.RowCount; r++)
                {
                    for (int c = 0; c < dataGridView.ColumnCount; c++)
                    {
                        dataGridView[c, r].Style.BackColor = GetCellColor(compareMap[r, c]);
                    }
                }
                // Forces a repaint so the new background colours appear.
                dataGridView.Invalidate();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Colours one cell, for updates after a single value changes instead of recolouring the
        /// whole grid.
        /// </summary>
        protected void DataGridView_SetCompareMapCellColour(DataGridView dataGridView, int columnIndex, int rowIndex, double compareValue)
        {
            try
            {
                dataGridView[columnIndex, rowIndex].Style.BackColor = GetCellColor(compareValue);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Zero returns white, a positive difference gives blue and a negative one red, with
        /// strength growing with the size. The difference is scaled by 500 and capped at 255, so
        /// any size of 0.51 or more gives the full colour.
        /// </summary>
        protected Color GetCellColor(double percentageDifference)
        {
            Color color = Color.White;
            try
            {
                double maxPercentageDifference = 500.0;
                int colorDifference;

                if (percentageDifference > 0.0)
                {
                    colorDifference = (int)(percentageDifference * maxPercentageDifference);
                    if (colorDifference > 255)
                        colorDifference = 255;
                    // Example: 0.1 gives 50, so the colour is (205, 223, 255), since 50 * 0.65
                    // truncates to 32.
                    color = Color.FromArgb(255 - colorDifference, 255 - (int)(colorDifference * 0.65), 255);
                }
                else if (percentageDifference < 0.0)
                {
                    colorDifference = Math.Abs((int)(percentageDifference * maxPercentageDifference));
                    if (colorDifference > 255)
                        colorDifference = 255;
                    // Example: -0.1 gives 50, so the colour is (255, 205, 205).
                    color = Color.FromArgb(255, 255 - colorDifference, 255 - colorDifference);
                }
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }



            return color;
        }

        private void FormBase_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                SaveScreenDimensions();
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }
        }

        private void SaveScreenDimensions()
        {
            try
            {
                // When maximized, only the state is stored, so the saved bounds stay those of the
                // last normal window and Load restores them under the maximize.
                if (WindowState == FormWindowState.Maximized)
                    Registry.SetIntValue(Name + ".WindowState", 1);
                else
                {
                    Registry.SetIntValue(Name + ".WindowState", 0);
                    Registry.SetIntValue(Name + ".Top", Top);
                    Registry.SetIntValue(Name + ".Left", Left);
                    Registry.SetIntValue(Name + ".Width", Width);
                    Registry.SetIntValue(Name + ".Height", Height);
                }
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Gives a grid that can't add, delete or reorder rows and columns and that only changes
        /// from code, so typed keys reach the key handlers instead of starting a cell edit.
        /// </summary>
        protected DataGridView CreateDataGridView()
        {
            DataGridView dataGridView = new DataGridView();
            try
            {
                dataGridView.AllowUserToAddRows = false;
                dataGridView.AllowUserToDeleteRows = false;
                dataGridView.AllowUserToOrderColumns = false;
                dataGridView.AllowUserToAddRows = false;
                dataGridView.AllowUserToResizeColumns = true;
                dataGridView.AllowUserToResizeRows = true;
                dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
                // Mono's grid starts an edit on a typed key in any edit mode unless it is read-only.
                dataGridView.ReadOnly = true;
                // Once docked with Fill inside a container, the location and size set here are
                // overridden by the container's bounds.
                dataGridView.Location = new System.Drawing.Point(47, 126);
                dataGridView.Name = "dataGridView";
                dataGridView.Size = new System.Drawing.Size(973, 391);
                dataGridView.TabIndex = 0;
                // Fills the panel or splitter panel that holds it. Under Mono a split panel has no
                // size yet when the forms size the grid from it in their layout.
                dataGridView.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return dataGridView;
        }

        protected Super2d3dGraph Create3DGraph()
        {
            // AutoRefresh stays off while the properties are set and is turned back on near the
            // end, so the chart does not redraw after each setting.
            Super2d3dGraph graph = new Super2d3dGraph();
            try
            {
                graph.AutoRefresh = false;
                graph.LicenseeIdentifier = "YOUR_LICENSEE_ID";
                graph.BackStyle = STYLEBACKGROUND.STYLE_BACKGROUND_VERTICALGRADIENT;
                graph.WallsBackStyle = STYLEWALLBACKGROUND.STYLE_WALLBACKGROUND_SOLIDANDLINE;
                graph.WallsBackColorPrincipal = Color.White;
                graph.BorderColor = Color.LightGray;
                graph.ShowDataTable = false;
                graph.ShowValues = false;
                graph.ShowLegend = false;
                graph.Style = (STYLE2D3D._2D_SURFACE_BITMAP_COLOR | STYLE2D3D._2D | STYLE2D3D._3D | STYLE2D3D._3D_BOX_WIREFRAME | STYLE2D3D._3D_FACES_SHOW_RANGE);
                graph.SurfaceGradientType = SURFACE_GRADIENT_TYPE.SURFACE_GRADIENT_HUE_HORIZONTAL;
                // Hue runs from 0 to 360 degrees at half saturation and full brightness, so the
                // surface colour spans the whole hue circle across its range.
                graph.SurfaceGradientHueStart = new HsbColorUtil(0, 0.5, 1.0);
                graph.SurfaceGradientHueEnd = new HsbColorUtil(360, 0.5, 1.0);
                graph.SetAllSeriesLineStyle(new Pen(Color.Black));
                graph.ShowYAxis = true;
                graph.YAxisTitle = "";
                graph.YAxisDividersCount = 5;
                graph.YAxisNumericFormat = "0";
                graph.ShowXAxis = true;
                graph.XAxisTitle = "";
                graph.XAxisNumericFormat = "0";
                graph.XAxisDividersCount = 5;
                graph.ShowDividersX = true;
                graph.ShowZAxis = true;
                graph.ZAxisTitle = "";
                graph.ZAxisDividersCount = 5;
                graph.ShowDividersZ = true;
                graph.ZAxisNumericFormat = "0";
                graph.HotSpotOutlineEnabled = true;
                graph.AutoRefresh = true;
                graph.DataSourceMode = DATASOURCE_SCHEME.DATASOURCE_SCHEME_EXCEL;
                graph.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return graph;

        }

        /// <summary>
        /// Replaces any earlier text for the same control instead of throwing on a duplicate.
        /// </summary>
        protected void SetControlHelpText(System.Windows.Forms.Control control, string helpText)
        {
            _controlHelpText[control] = helpText;
        }

        protected string GetControlHelpText(System.Windows.Forms.Control control)
        {
            return _controlHelpText[control];
        }

    }
}
