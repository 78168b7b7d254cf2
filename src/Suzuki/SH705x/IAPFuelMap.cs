/*
 * Presents a fuel map whose column axis values come from the bin file's IAP conversion and whose
 * row axis values come from its RPM conversion. Cell reading and writing are left entirely to
 * MapBase; this class only supplies the two converted header arrays, each built from MapBase's raw
 * header data.
 */
using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.SH705x
{
    public class IAPFuelMap : MapBase
    {
        #region Constructors
        public IAPFuelMap(IBinFile binFile, int mapPointerLocation, string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
            : base(binFile, mapPointerLocation, mapType, mapSelect, mapMode, cylinder, gearGroup)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Filled on the first read of ColumnHeaderValues and reused afterwards; nothing in this
        /// class clears it, so the converted values are never recomputed.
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
                        _columnValues[i] = _binFile.ConvertIAPValue(ColumnHeaderData[i]);
                    }
                }
                return _columnValues;
            }
        }

        /// <summary>
        /// Same one-time fill as the column cache, using the RPM conversion on each raw row header
        /// value.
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
