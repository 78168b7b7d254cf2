/*
 * Exposes one ignition table of a loaded bin file both as converted values and as raw bytes, each
 * cached on first read. Column headers go through the TPS conversion and row headers through the
 * RPM conversion, and each header array is built once and then reused. Cells are stored one byte
 * each, row after row, starting at DataLocation. Every write path ends in SetRawDataValue, which
 * clamps the byte, writes it to the file and brings both caches into line with what was stored.
 */
using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.SH705x
{
    public class IgnitionMap : MapBase
    {
        /// <summary>
        /// The converted header arrays stay null until the matching property is first read, and are
        /// then kept for the life of the map.
        /// </summary>
        private double[] _columnValues;
        private double[] _rowValues;

        // Constructor
        public IgnitionMap(IBinFile binFile, int mapPointerLocation, int mapSelect, string mapMode, int cylinder, string gearGroup)
            : base(binFile, mapPointerLocation, "Ignition", mapSelect, mapMode, cylinder, gearGroup) { }
        
        #region Header Methods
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
        #endregion

        #region DataValues Methods
        public override double[,] DataValues
        {
            get
            { 
                if(_dataValues == null)
                {
                    _dataValues = new double[RowCount, ColumnCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        for (int j = 0; j < ColumnCount; j++)
                        {
                            // Offsets are row-major. With 12 columns, row 2 column 3 reads the
                            // byte at DataLocation + 27.
                            int index = i * ColumnCount + j;
                            _dataValues[i, j] = _binFile.ConvertIgnitionValue(_binFile.GetByte(DataLocation + index));
                        }
                    }
                }
                return _dataValues;
            }
            set
            {
                // The incoming array becomes the cache first. SetDataValue's write into DataValues
                // then lands in this same array, and the per-cell refresh replaces each entry with
                // the value of the byte actually stored.
                _dataValues = value;
                for (int i = 0; i < RowCount; i++)
                {
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        // SetDataValue takes the column before the row, while the arrays are
                        // indexed [row, column], so the indices appear swapped here.
                        SetDataValue(j, i, value[i, j]);
                    }
                }
            }
        }

        public override int[,] RawDataValues
        {
            get
            { 
                if(_rawDataValues == null)
                {
                    _rawDataValues = new int[RowCount, ColumnCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        for (int j = 0; j < ColumnCount; j++)
                        {
                            int index = i * ColumnCount + j;
                            _rawDataValues[i, j] = _binFile.GetByte(DataLocation + index);
                        }
                    }
                }
                return _rawDataValues;
            }
            set
            {
                // As with DataValues, the given array becomes the raw cache, and each cell is then
                // clamped and written back into it.
                _rawDataValues = value;
                for (int i = 0; i < RowCount; i++)
                {
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        SetRawDataValue(j, i, value[i, j]);
                    }
                }
            }
        }

        public override double GetDataValue(int column, int row)
        {
            // The byte is read straight from the file rather than from a cache, so the result
            // matches what is stored even when no table has been read yet.
            return _binFile.ConvertIgnitionValue(GetRawDataValue(column, row));
        }

        public override int GetRawDataValue(int column, int row)
        {
            int index = DataLocation + (row * ColumnCount + column);
            return _binFile.GetByte(index);
        }

        public override void SetDataValue(int column, int row, double value)
        {
            DataValues[row, column] = value;
            // The engineering value is converted back to a raw byte. That byte is then clamped, and
            // the cached double follows the stored byte.
            SetRawDataValue(column, row, _binFile.RevertIgnitionValue(value));
        }

        public override void SetRawDataValue(int column, int row, int value)
        {
            // Out-of-range values are pinned to one byte before any cache or the file is touched.
            // For example, 300 becomes 255 and -4 becomes 0.
            if (value < 0) { value = 0; }
            if (value > 0xFF) { value = 0xFF; }

            // Reading RawDataValues builds the raw cache from the file first if it is still null,
            // so the cache and the file end up holding the same clamped value.
            RawDataValues[row, column] = value;
            int index = DataLocation + (row * ColumnCount + column);
            _binFile.SetByte(index, (byte)value);
            // A converted table already read follows the value just stored.
            if (_dataValues != null)
            {
                _dataValues[row, column] = GetDataValue(column, row);
            }
        }
        #endregion
    }
}
