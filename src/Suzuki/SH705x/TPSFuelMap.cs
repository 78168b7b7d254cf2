/*
 * Fuel map whose headers are converted on first read and cached, using the same scheme as
 * IgnitionMap. Column headers go through the TPS conversion and row headers through the RPM
 * conversion. Reading and writing of cell values are inherited from MapBase unchanged.
 */
using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.SH705x
{
    public class TPSFuelMap : MapBase
    {
        private double[] _columnValues;
        private double[] _rowValues;

        /// <summary>
        /// The map type string is passed through as given, so HayabusaGen1 labels these maps "TPS".
        /// </summary>
        public TPSFuelMap(IBinFile binFile, int mapPointerLocation, string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
            : base(binFile, mapPointerLocation, mapType, mapSelect, mapMode, cylinder, gearGroup) { }

        public override double[] ColumnHeaderValues
        {
            get
            {
                if (_columnValues == null)
                {
                    _columnValues = new double[ColumnCount];
                    for (int i = 0; i < ColumnCount; i++)
                    { _columnValues[i] = _binFile.ConvertTPSValue(ColumnHeaderData[i]); }
                }
                return _columnValues;
            }
        }

        public override double[] RowHeaderValues
        {
            get
            {
                if (_rowValues == null)
                {
                    _rowValues = new double[RowCount];
                    for (int i = 0; i < RowCount; i++)
                    { _rowValues[i] = _binFile.ConvertRPMValue(RowHeaderData[i]); }
                }
                return _rowValues;
            }
        }
    }
}
