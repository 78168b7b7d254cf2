/*
 * Supplies the converted axes for a fuel map: columns through the bin file's TPS conversion and
 * rows through its RPM conversion. All cell reading and writing are inherited from MapBase; this
 * class only computes the two header arrays, from MapBase's raw header data.
 */
using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.m32r
{
    public class TPSFuelMap : MapBase
    {
        #region Constructors
        public TPSFuelMap(IBinFile binFile, int mapPointerLocation, string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
            : base(binFile, mapPointerLocation, mapType, mapSelect, mapMode, cylinder, gearGroup)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Built on the first read of ColumnHeaderValues and reused afterwards; no member here
        /// resets it, so the converted values are not recomputed.
        /// </summary>
        double[] _columnValues = null;

        public override double[] ColumnHeaderValues
        {
            get
            {
                if (_columnValues == null)
                {
                    _columnValues = new double[ColumnCount];
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        _columnValues[i] = _binFile.ConvertTPSValue(ColumnHeaderData[i]);
                    }
                }
                return _columnValues;
            }
        }

        /// <summary>
        /// Filled once in the same way from the raw row headers, using the RPM conversion.
        /// </summary>
        double[] _rowValues = null;

        public override double[] RowHeaderValues
        {
            get
            {
                if (_rowValues == null)
                {
                    _rowValues = new double[RowCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        _rowValues[i] = _binFile.ConvertRPMValue(RowHeaderData[i]);
                    }
                }
                return _rowValues;
            }
        }
        #endregion
    }
}
