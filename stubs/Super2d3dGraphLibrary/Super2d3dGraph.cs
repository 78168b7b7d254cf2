// Stand-in for the chart control library that the editor forms use, which no registry serves.
// It is not a renderer: it keeps what the forms set and draws the bound grid's numbers as plain
// text, a line per row under the titles, so the 3D Graph view shows the table and follows edits.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Super2d3dGraphLibrary
{
    public enum STYLEBACKGROUND { STYLE_BACKGROUND_VERTICALGRADIENT }

    public enum STYLEWALLBACKGROUND { STYLE_WALLBACKGROUND_SOLIDANDLINE }

    [Flags]
    public enum STYLE2D3D
    {
        _2D = 1,
        _3D = 2,
        _2D_SURFACE_BITMAP_COLOR = 4,
        _3D_BOX_WIREFRAME = 8,
        _3D_FACES_SHOW_RANGE = 16
    }

    public enum SURFACE_GRADIENT_TYPE { SURFACE_GRADIENT_HUE_HORIZONTAL }

    public enum DATASOURCE_SCHEME { DATASOURCE_SCHEME_EXCEL }

    public class HsbColorUtil
    {
        public HsbColorUtil(double hue, double saturation, double brightness)
        {
            _hue = hue;
            _saturation = saturation;
            _brightness = brightness;
        }

        private readonly double _hue;
        private readonly double _saturation;
        private readonly double _brightness;
    }

    public class Super2d3dGraph : Control
    {
        private Pen _seriesLineStyle = new Pen(Color.Black);

        public Super2d3dGraph()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public bool AutoRefresh { get; set; }
        public string LicenseeIdentifier { get; set; }
        public STYLEBACKGROUND BackStyle { get; set; }
        public STYLEWALLBACKGROUND WallsBackStyle { get; set; }
        public Color WallsBackColorPrincipal { get; set; }
        public Color BorderColor { get; set; }
        public bool ShowDataTable { get; set; }
        public bool ShowValues { get; set; }
        public bool ShowLegend { get; set; }
        public STYLE2D3D Style { get; set; }
        public SURFACE_GRADIENT_TYPE SurfaceGradientType { get; set; }
        public HsbColorUtil SurfaceGradientHueStart { get; set; }
        public HsbColorUtil SurfaceGradientHueEnd { get; set; }
        public bool ShowXAxis { get; set; }
        public bool ShowYAxis { get; set; }
        public bool ShowZAxis { get; set; }
        public string XAxisTitle { get; set; }
        public string YAxisTitle { get; set; }
        public string ZAxisTitle { get; set; }
        public int XAxisDividersCount { get; set; }
        public int YAxisDividersCount { get; set; }
        public int ZAxisDividersCount { get; set; }
        public string XAxisNumericFormat { get; set; }
        public string YAxisNumericFormat { get; set; }
        public string ZAxisNumericFormat { get; set; }
        public bool ShowDividersX { get; set; }
        public bool ShowDividersZ { get; set; }
        public bool HotSpotOutlineEnabled { get; set; }
        public DATASOURCE_SCHEME DataSourceMode { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The grid whose cells are drawn; null draws the titles only.
        /// </summary>
        public object DataSource { get; set; }

        public void SetAllSeriesLineStyle(Pen pen)
        {
            _seriesLineStyle = pen;
        }

        public void RefreshChart()
        {
            Invalidate();
        }

        /// <summary>
        /// The text drawn: the title, the axis titles, the column headers, then one line per row
        /// with its header and cell values.
        /// </summary>
        private string ChartText()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(Title);
            text.AppendLine(string.Format("{0} / {1} / {2}", XAxisTitle, ZAxisTitle, YAxisTitle));
            DataGridView grid = DataSource as DataGridView;
            if (grid != null)
            {
                text.Append('\t');
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    text.Append(column.HeaderText).Append('\t');
                }
                text.AppendLine();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    text.Append(row.HeaderCell.Value).Append('\t');
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        text.Append(cell.FormattedValue).Append('\t');
                    }
                    text.AppendLine();
                }
            }
            return text.ToString();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen border = new Pen(BorderColor))
            using (Brush brush = new SolidBrush(_seriesLineStyle.Color))
            using (StringFormat format = new StringFormat())
            {
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
                format.SetTabStops(0, new float[] { 45 });
                e.Graphics.DrawString(ChartText(), Font, brush, new RectangleF(4, 4, Width - 8, Height - 8), format);
            }
        }
    }
}
