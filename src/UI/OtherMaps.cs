/*
 * Provides a window for picking one of the bin file's other maps through a type list and up to
 * four dependent selectors. The chosen map is shown in an editable grid and a 3D graph, and cells
 * are coloured by their difference from the same map in the compare file. A type change rebinds
 * the dependent selectors, and any selector change reloads the map through SelectedMap_Changed.
 * Grid edits go straight into the map. The shared _formLoading flag keeps handlers from reacting
 * while the code fills, lays out or resizes controls; the layout and splitter position come from
 * Setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using tormemex.com.Utilities;
using Microsoft.Win32;
using tormemex.com.Interfaces;

namespace tormemex.com.UI
{
	public class OtherMaps : FormBase
	{
		#region member variables
		/// <summary>
		/// _map is the map being shown and edited. _compareMap is fetched from the compare file
		/// with the same selector values and is used only for deltas and cell colours.
		/// </summary>
		IMap _map          = null;
		IMap _compareMap   = null;
		ComboBox _cbxMapType    = null;
		Label    _lblMapSelect  = null;
		ComboBox _cbxMapSelect  = null;
		Label    _lblMapMode    = null;
		ComboBox _cbxMapMode    = null;
		Label    _lblCylinder   = null;
		ComboBox _cbxCylinder   = null;
		Label    _lblGearGroup  = null;
		ComboBox _cbxGearGroup  = null;
		Label    _lblSelectedCellDetails = null;

		CheckBox _chk3DGraph = null;
		Button _btnSettings = null;
		FlowLayoutPanel pnlFlowLayout = null;
		Panel pnlFormLayout = null;

		/// <summary>
		/// While true, SelectedMap_Changed, CellValueChanged, Resize and SplitterMoved do nothing.
		/// It is set around code that changes controls programmatically.
		/// </summary>
		bool _formLoading = false;

		private IContainer components = null;
		#endregion

		/// <summary>
		/// Builds only the designer panels; this constructor does not create the selectors, grid or
		/// graph.
		/// </summary>
		public OtherMaps()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor for the OtherMaps form
		/// </summary>
		public OtherMaps(Form parent, IBinFile binFile, IBinFile compareBinFile)
			: base(parent, binFile, compareBinFile)
		{
			// Set before the controls are built, so events raised while they are created and bound
			// neither load a map nor resize the layout.
			_formLoading = true;

			try
			{
				InitializeComponent();

				// Create instances of all the controls to be added to the form
				_dataGridView = CreateDataGridView();
				_dataGridView.CellValueChanged += new DataGridViewCellEventHandler(dataGridView_CellValueChanged);

				_dataGridView.KeyPress += new KeyPressEventHandler(dataGridView_KeyPress);
				_dataGridView.KeyDown += new KeyEventHandler(dataGridView_KeyDown);
				_dataGridView.KeyUp += new KeyEventHandler(dataGridView_KeyUp);
				_dataGridView.SelectionChanged += new EventHandler(dataGridView_SelectionChanged);

				_graph = Create3DGraph();
				_graph.Title = "Other Map";

				_cbxMapType = new ComboBox();
				_cbxMapType.DropDownStyle = ComboBoxStyle.DropDownList;
				_cbxMapType.Width = 100;
				// Both handlers are attached after DataSource is set, so this binding calls
				// neither of them; OtherMaps_Load runs them once instead.
				_cbxMapType.DataSource = BinFile.OtherMapTypes;
				// Handlers run in the order they were attached. On a type change,
				// SelectedMap_Changed therefore runs first and reads selectors still bound to the
				// previous type's lists. Rebinding those lists afterwards can raise their own
				// change events and reload the map.
				_cbxMapType.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);
				_cbxMapType.SelectedIndexChanged += new EventHandler(_cbxMapType_SelectedIndexChanged);

				_lblMapSelect = new Label();
				_lblMapSelect.Visible = false;
				_lblMapSelect.Text    = "Map Select:";
				_lblMapSelect.Padding = new Padding(0,8,0,0);
				_lblMapSelect.AutoSize = true;
				_cbxMapSelect = new ComboBox();
				_cbxMapSelect.Visible = false;
				_cbxMapSelect.DropDownStyle = ComboBoxStyle.DropDownList;
				_cbxMapSelect.Width = 50;
				_cbxMapSelect.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

				_lblMapMode = new Label();
				_lblMapMode.Visible = false;
				_lblMapMode.Text    = "Map Mode:";
				_lblMapMode.Padding = new Padding(0, 8, 0, 0);
				_lblMapMode.AutoSize = true;
				_cbxMapMode = new ComboBox();
				_cbxMapMode.Visible = false;
				_cbxMapMode.DropDownStyle = ComboBoxStyle.DropDownList;
				_cbxMapMode.Width = 60;
				_cbxMapMode.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

				_lblCylinder = new Label();
				_lblCylinder.Visible = false;
				_lblCylinder.Text = "Cylinder:";
				_lblCylinder.Padding = new Padding(0, 8, 0, 0);
				_lblCylinder.AutoSize = true;
				_cbxCylinder = new ComboBox();
				_cbxCylinder.Visible = false;
				_cbxCylinder.DropDownStyle = ComboBoxStyle.DropDownList;
				_cbxCylinder.Width = 60;
				_cbxCylinder.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);

				_lblGearGroup = new Label();
				_lblGearGroup.Visible = false;
				_lblGearGroup.Text = "Gear Group:";
				_lblGearGroup.Padding = new Padding(0, 8, 0, 0);
				_lblGearGroup.AutoSize = true;
				_cbxGearGroup = new ComboBox();
				_cbxGearGroup.Visible = false;
				_cbxGearGroup.DropDownStyle = ComboBoxStyle.DropDownList;
				_cbxGearGroup.Width = 150;
				_cbxGearGroup.SelectedIndexChanged += new EventHandler(SelectedMap_Changed);


				_lblSelectedCellDetails = new Label();
				_lblSelectedCellDetails.Font = new System.Drawing.Font("Arial", 16f);
				_lblSelectedCellDetails.AutoSize = true;

				_chk3DGraph = new CheckBox();
				_chk3DGraph.Text = "3D Graph";
				_chk3DGraph.AutoSize = true;
				_chk3DGraph.Appearance = Appearance.Button;
				_chk3DGraph.CheckedChanged += new EventHandler(_chk3DGraph_CheckedChanged);

				_btnSettings = new Button();
				_btnSettings.Text = "Settings";
				_btnSettings.Click += new EventHandler(_btnSettings_Click);

				LayoutForm();

			}
			catch (Exception ex)
			{
				HandleException(ex);
			}

			_formLoading = false;
		}

		/// <summary>
		/// Each dependent selector is shown only when it offers more than one choice. With one
		/// choice it stays hidden, but its single item is still selected and passed to GetOtherMap.
		/// With an empty list the matching property returns 0 or an empty string.
		/// </summary>
		protected void _cbxMapType_SelectedIndexChanged(object sender, EventArgs e) 
		{
			IList<int> mapSelects = BinFile.GetMapSelectsForOtherMap(MapType);
			_cbxMapSelect.DataSource = mapSelects;
			if (mapSelects.Count > 1)
			{
				_lblMapSelect.Visible = true;
				_cbxMapSelect.Visible = true;
			}
			else
			{
				_lblMapSelect.Visible = false;
				_cbxMapSelect.Visible = false;
			}

			IList<string> mapModes = BinFile.GetMapModesForOtherMap(MapType);
			_cbxMapMode.DataSource = mapModes;
			if (mapModes.Count > 1)
			{
				_lblMapMode.Visible = true;
				_cbxMapMode.Visible = true;
			}
			else
			{
				_lblMapMode.Visible = false;
				_cbxMapMode.Visible = false;
			}

			IList<int> cylinders = BinFile.GetCylindersForOtherMap(MapType);
			_cbxCylinder.DataSource = cylinders;
			if (cylinders.Count > 1)
			{
				_lblCylinder.Visible = true;
				_cbxCylinder.Visible = true;
			}
			else
			{
				_lblCylinder.Visible = false;
				_cbxCylinder.Visible = false;
			}

			IList<string> gearGroups = BinFile.GetGearGroupsForOtherMap(MapType);
			_cbxGearGroup.DataSource = gearGroups;
			if (gearGroups.Count > 1)
			{
				_lblGearGroup.Visible = true;
				_cbxGearGroup.Visible = true;
			}
			else
			{
				_lblGearGroup.Visible = false;
				_cbxGearGroup.Visible = false;
			}
		}

		#region Properties
		/// <summary>
		/// Each selector property returns an empty string or 0 when nothing is selected. It returns
		/// the same default when reading the selection throws, after passing the exception to
		/// HandleException. MapSelect and Cylinder cast the selected item to int, so their lists
		/// must hold ints.
		/// </summary>
		public string MapType
		{
			get
			{
				string mapType = string.Empty;
				try
				{
					if (_cbxMapType.SelectedIndex > -1)
					{
						mapType = _cbxMapType.SelectedItem.ToString();
					}
				}
				catch (Exception ex)
				{
					HandleException(ex);
				}
				return mapType;
			}
		}

		public int MapSelect
		{
			get
			{
				int mapSelect = 0;
				try
				{
					if (_cbxMapSelect.SelectedIndex > -1)
					{
						mapSelect = (int)_cbxMapSelect.SelectedItem;
					}
				}
				catch (Exception ex)
				{
					HandleException(ex);
				}
				return mapSelect;
			}
		}

		public string MapMode
		{
			get
			{
				string mapMode = string.Empty;
				try
				{
					if (_cbxMapMode.SelectedIndex > -1)
					{
						mapMode = _cbxMapMode.SelectedItem.ToString();
					}
				}
				catch (Exception ex)
				{
					HandleException(ex);
				}
				return mapMode;
			}
		}

		public int Cylinder
		{
			get
			{
				int cylinder = 0;
				try
				{
					if (_cbxCylinder.SelectedIndex > -1)
					{
						cylinder = (int)_cbxCylinder.SelectedItem;
					}
				}
				catch (Exception ex)
				{
					HandleException(ex);
				}
				return cylinder;
			}
		}

		public string GearGroup
		{
			get
			{
				string gearGroup = string.Empty;
				try
				{
					if (_cbxGearGroup.SelectedIndex > -1)
					{
						gearGroup = _cbxGearGroup.SelectedItem.ToString();
					}
				}
				catch (Exception ex)
				{
					HandleException(ex);
				}
				return gearGroup;
			}
		}

		#endregion

		#region Event handlers
		/// <summary>
		/// Load comes after the constructor has cleared _formLoading, so these direct calls fill
		/// the selectors for the first map type and then load that map.
		/// </summary>
		private void OtherMaps_Load(object sender, EventArgs e)
		{
			try
			{
				_cbxMapType_SelectedIndexChanged(new object(), new EventArgs());

				SelectedMap_Changed(new object(), new EventArgs());
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}

		}

		/// <summary>
		/// Rebuilds the toolbar row and the view area from scratch. Both panels are cleared first
		/// so this can run again after the settings dialog without duplicating controls. The
		/// toolbar starts with the type list and the four selector pairs and ends with the settings
		/// button and the cell details label. The layout setting decides what lies between and how
		/// the grid and graph share the area; a value other than 0, 1 or 2 places neither view.
		/// </summary>
		private void LayoutForm()
		{

			this.SuspendLayout();
			try
			{
				pnlFormLayout.Controls.Clear();
				pnlFlowLayout.Controls.Clear();
				pnlFlowLayout.Controls.Add(_cbxMapType);
				pnlFlowLayout.Controls.Add(_lblMapSelect);
				pnlFlowLayout.Controls.Add(_cbxMapSelect);
				pnlFlowLayout.Controls.Add(_lblMapMode);
				pnlFlowLayout.Controls.Add(_cbxMapMode);
				pnlFlowLayout.Controls.Add(_lblCylinder);
				pnlFlowLayout.Controls.Add(_cbxCylinder);
				pnlFlowLayout.Controls.Add(_lblGearGroup);
				pnlFlowLayout.Controls.Add(_cbxGearGroup);
				
				switch(Setting.OtherMapsFormLayout) 
				{
					// Layout 0 shows one view at a time: the 3D Graph button swaps them, and
					// unchecking it here starts on the grid.
					case 0:
						_chk3DGraph.Checked = false;      // Datagrid only
						_dataGridView.Visible = true;
						_graph.Visible = false;
						pnlFlowLayout.Controls.Add(_chk3DGraph);
						pnlFormLayout.Controls.Add(_dataGridView);
						pnlFormLayout.Controls.Add(_graph);
						break;
					// Layout 1: a vertical splitter puts the grid on the left and the graph on the
					// right.
					case 1:
						_dataGridView.Visible = true;
						_graph.Visible = true;
						SplitContainer splitContainer1 = new SplitContainer();
						splitContainer1.SplitterMoved += new SplitterEventHandler(splitterContainer_SplitterMoved);
						splitContainer1.Dock = DockStyle.Fill;
						splitContainer1.Orientation = Orientation.Vertical;
						splitContainer1.Panel1.Controls.Add(_dataGridView);
						splitContainer1.Panel2.Controls.Add(_graph);
						pnlFormLayout.Controls.Add(splitContainer1);
						// A saved distance of 0 means none was stored, so the container keeps its
						// default split.
						if (Setting.OtherMapsSplitterDistance > 0)
						{
							// Panel1 keeps its width when the form takes its saved size.
							splitContainer1.FixedPanel = FixedPanel.Panel1;
							splitContainer1.SplitterDistance = Setting.OtherMapsSplitterDistance;
						}
						break;
					// Layout 2: a horizontal splitter puts the grid above the graph.
					case 2:
						_dataGridView.Visible = true;
						_graph.Visible = true;
						SplitContainer splitContainer2 = new SplitContainer();
						splitContainer2.SplitterMoved += new SplitterEventHandler(splitterContainer_SplitterMoved);
						splitContainer2.Dock = DockStyle.Fill;
						splitContainer2.Orientation = Orientation.Horizontal;
						splitContainer2.Panel1.Controls.Add(_dataGridView);
						splitContainer2.Panel2.Controls.Add(_graph);
						pnlFormLayout.Controls.Add(splitContainer2);
						if (Setting.OtherMapsSplitterDistance > 0)
						{
							// Panel1 keeps its width when the form takes its saved size.
							splitContainer2.FixedPanel = FixedPanel.Panel1;
							splitContainer2.SplitterDistance = Setting.OtherMapsSplitterDistance;
						}
						break;
				}
				pnlFlowLayout.Controls.Add(_btnSettings);
				pnlFlowLayout.Controls.Add(_lblSelectedCellDetails);

				ResizeFormLayout();
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}

			this.ResumeLayout();
		}

		/// <summary>
		/// Moves raised while loading or resizing are ignored, so only moves made outside those
		/// stretches resize the views and are saved to Setting.
		/// </summary>
		private void splitterContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			try
			{
				if (!_formLoading)
				{
					ResizeFormLayout();

					// Save splitter distance
					SplitContainer splitContainer = sender as SplitContainer;
					if (splitContainer != null)
					{
						Setting.OtherMapsSplitterDistance = splitContainer.SplitterDistance;
					}
				}
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}


		private void OtherMaps_Resize(object sender, EventArgs e)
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
		/// Sizes the panels from the form size and leaves room for the toolbar row at the top. For
		/// example, a form 1073 by 284 gives panels 1053 wide and a view area 214 high starting 30
		/// down. It sets _formLoading so its own size changes do not re-enter through Resize or
		/// SplitterMoved, and it clears the flag when done.
		/// </summary>
		private void ResizeFormLayout()
		{
			_formLoading = true;

			this.SuspendLayout();
			try
			{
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

				switch (Setting.OtherMapsFormLayout)
				{
					case 0:
						_dataGridView.Width = pnlFormLayout.Width;
						_dataGridView.Height = pnlFormLayout.Height;
						_graph.Width = pnlFormLayout.Width;
						_graph.Height = pnlFormLayout.Height;
						break;
					case 1:
						// In layouts 1 and 2 LayoutForm adds the SplitContainer as the view area's
						// only control, so it is found at index 0.
						if (pnlFormLayout.Controls.Count > 0)
						{
							SplitContainer splitContainer1 = pnlFormLayout.Controls[0] as SplitContainer;
							if (splitContainer1 != null)
							{
								_dataGridView.Width = splitContainer1.Panel1.Width;
								_dataGridView.Height = splitContainer1.Panel1.Height;
								_graph.Width = splitContainer1.Panel2.Width;
								_graph.Height = splitContainer1.Panel1.Height;
							}
						}
						break;
					case 2:
						if (pnlFormLayout.Controls.Count > 0)
						{
							SplitContainer splitContainer2 = pnlFormLayout.Controls[0] as SplitContainer;
							if (splitContainer2 != null)
							{
								
								_dataGridView.Width = splitContainer2.Panel1.Width;
								_dataGridView.Height = splitContainer2.Panel1.Height;
								_graph.Width = splitContainer2.Panel2.Width;
								_graph.Height= splitContainer2.Panel2.Height;
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}

			this.ResumeLayout();
			_formLoading = false;
		}

		/// <summary>
		/// Reloads the map for the current selector values. If the bin file has no such map, the
		/// previous map and grid stay as they were.
		/// </summary>
		private void SelectedMap_Changed(object sender, EventArgs e)
		{
			try
			{
				if (!_formLoading)
				{
					IMap map = BinFile.GetOtherMap(MapType, MapSelect, MapMode, Cylinder, GearGroup);

					if (map != null)
					{
						_map = map;
						_compareMap = CompareBinFile.GetOtherMap(MapType, MapSelect, MapMode, Cylinder, GearGroup);
						// Set while the grid is filled so the resulting CellValueChanged events
						// are not written back into the map.
						_formLoading = true;
						LoadMapInDataGridView(_map, _dataGridView, "0");

						DataGridView_SetCompareMapCellColours(_dataGridView, _map.CompareMapDelta(_compareMap));
						SetSelectedCellDetails();

						// The graph reads its values from the grid, so it is bound only after the
						// grid holds the new map.
						_graph.DataSource = _dataGridView;

						_graph.Title = _map.MapType;
						_graph.XAxisTitle = MapType;
						_graph.YAxisTitle = "Value";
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
		/// User edit path. Thousands separators are removed, the value is parsed, rounded to the
		/// nearest int and written to the map. The rounded value is then written back to the cell, which
		/// raises this event again with the same value. Unparseable text is left in the cell and
		/// not stored.
		/// </summary>
		private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (!_formLoading)
				{
					double convertedValue = 0;
					// With a comma group separator, "1,234.6" becomes "1234.6", parses to 1234.6
					// and is stored as 1235.
					if (double.TryParse(_dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString().Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, ""), out convertedValue))
					{
						_map.SetDataValue(e.ColumnIndex, e.RowIndex, (int)Math.Round(convertedValue));
						_formLoading = true;
						_dataGridView[e.ColumnIndex, e.RowIndex].Value = (int)Math.Round(convertedValue);
						_formLoading = false;
						// Only this cell's colour is recomputed, from its new delta against the
						// compare map.
						DataGridView_SetCompareMapCellColour(_dataGridView, e.ColumnIndex, e.RowIndex, _map.CompareMapDeltaValue(_compareMap, e.ColumnIndex, e.RowIndex));
					}
				}
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		private void dataGridView_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				DataGridView_KeyPress(_dataGridView, e.KeyChar);
				SetSelectedCellDetails();
				// Left unhandled so the grid still processes the key after the shared handler has
				// seen it.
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
		/// Shows the column label, row label and compare delta of a single selected cell. With none
		/// or several cells selected, the label keeps its previous text. A delta of 0.053 shows as
		/// +5.3%, -0.02 as -2.0% and 0 as 0%.
		/// </summary>
		private void SetSelectedCellDetails()
		{
			try
			{
				if (_dataGridView.SelectedCells.Count == 1)
				{
					int columnIndex = _dataGridView.SelectedCells[0].ColumnIndex;
					int rowIndex = _dataGridView.SelectedCells[0].RowIndex;
					double percentage = _map.CompareMapDeltaValue(_compareMap, columnIndex, rowIndex) * 100;

					_lblSelectedCellDetails.Text = string.Format("{0} : {1} ({2}%)",
						_map.ColumnHeaderLabels[columnIndex],
						_map.RowHeaderLabels[rowIndex],
						percentage.ToString("+0.0;-0.0;0"));
				}
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		/// <summary>
		/// Swaps between grid and graph in layout 0, the only layout that adds this button. The
		/// graph is detached from the grid while hidden and rebound when shown.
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

		private void _btnSettings_Click(object sender, EventArgs e)
		{
			try
			{
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// explicitly below. Applied settings can change the layout, so the views are
				// rebuilt and the map is reloaded into them.
				Settings settings = new Settings("OtherMaps");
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.pnlFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
      this.pnlFormLayout = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // pnlFlowLayout
      // 
      this.pnlFlowLayout.Location = new System.Drawing.Point(1, 0);
      this.pnlFlowLayout.Margin = new System.Windows.Forms.Padding(0);
      this.pnlFlowLayout.Name = "pnlFlowLayout";
      this.pnlFlowLayout.Size = new System.Drawing.Size(1047, 28);
      this.pnlFlowLayout.TabIndex = 21;
      // 
      // pnlFormLayout
      // 
      this.pnlFormLayout.Location = new System.Drawing.Point(2, 34);
      this.pnlFormLayout.Name = "pnlFormLayout";
      this.pnlFormLayout.Size = new System.Drawing.Size(1046, 203);
      this.pnlFormLayout.TabIndex = 20;
      // 
      // OtherMaps
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1057, 245);
      this.Controls.Add(this.pnlFlowLayout);
      this.Controls.Add(this.pnlFormLayout);
      this.Name = "OtherMaps";
      this.Text = "Other Maps";
      this.Load += new System.EventHandler(this.OtherMaps_Load);
      this.Resize += new System.EventHandler(this.OtherMaps_Resize);
      this.ResumeLayout(false);

		}

		#endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // components holds designer-created components and is disposed only on the managed disposing
      // path.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

	}
}
