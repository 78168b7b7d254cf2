/*
 * Gives one-byte-per-cell access to an STP opening map, converting each stored byte with the bin
 * file's STP position conversion and the axes with its TPS and RPM conversions. Reads turn raw
 * bytes into converted values. Writes end in SetRawDataValue, which clamps to a byte, stores it in
 * the bin file and refreshes both cached tables. The per-cell methods take (column, row), but the
 * tables are indexed [row, column].
 */
using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.m32r
{
    public class STPOpeningMap : MapBase
    {
        #region Constructors
        public STPOpeningMap(IBinFile binFile, int mapPointerLocation, string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
            : base(binFile, mapPointerLocation, mapType, mapSelect, mapMode, cylinder, gearGroup)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The header caches are filled on their first read and never cleared by this class.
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

        /// <summary>
        /// The converted table is built lazily, one GetDataValue call per cell, from the bytes in
        /// the bin file.
        /// </summary>
        public override double[,] DataValues
        {
            get
            {
                if (_dataValues == null)
                {
                    _dataValues = new double[RowCount, ColumnCount];
                    for (int j = 0; j < RowCount; j++)
                    {
                        for (int i = 0; i < ColumnCount; i++)
                        {
                            _dataValues[j, i] = GetDataValue(i, j);
                        }
                    }
                }
                return _dataValues;
            }
            // The assigned array becomes the cache. Each cell then passes through SetDataValue,
            // which replaces it with the value converted back from the stored byte, so the array
            // ends up holding the storable values.
            set
            {
                _dataValues = value;
                for (int j = 0; j < RowCount; j++)
                {
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        SetDataValue(i, j, value[j, i]);
                    }
                }
            }
        }

        /// <summary>
        /// The raw table mirrors the stored bytes. Its setter adopts the caller's array too, and
        /// SetRawDataValue replaces each cell with its clamped value.
        /// </summary>
        public override int[,] RawDataValues
        {
            get
            {
                if (_rawDataValues == null)
                {
                    _rawDataValues = new int[RowCount, ColumnCount];
                    for (int j = 0; j < RowCount; j++)
                    {
                        for (int i = 0; i < ColumnCount; i++)
                        {
                            _rawDataValues[j, i] = GetRawDataValue(i, j);
                        }
                    }
                }
                return _rawDataValues;
            }
            set
            {
                _rawDataValues = value;
                for (int j = 0; j < RowCount; j++)
                {
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        SetRawDataValue(i, j, value[j, i]);
                    }
                }
            }
        }

        public override double GetDataValue(int column, int row)
        {
            return _binFile.ConvertSTPPositionValue(GetRawDataValue(column, row));
        }

        public override int GetRawDataValue(int column, int row)
        {
            // Row-major, one byte per cell: with 12 columns, row 1 column 4 is at DataLocation +
            // 16.
            int offset = DataLocation + (row * ColumnCount + column);
            return _binFile.GetByte(offset);
        }

        public override void SetDataValue(int column, int row, double value)
        {
            // Indexing DataValues first builds the converted cache if it has not been read yet.
            DataValues[row, column] = value;
            // The reverted value is rounded, then clamped to a byte, which the cache then holds.
            SetRawDataValue(column, row, _binFile.RevertSTPPositionValue(value));
        }

        public override void SetRawDataValue(int column, int row, int value)
        {
            // Out-of-range values are clamped, not rejected: -10 becomes 0 and 260 becomes 255.
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 255)
            {
                value = 255;
            }
            RawDataValues[row, column] = value;
            int offset = DataLocation + (row * ColumnCount + column);
            _binFile.SetByte(offset, (byte)value);
            // A converted table already read follows the value just stored.
            if (_dataValues != null)
            {
                _dataValues[row, column] = GetDataValue(column, row);
            }
        }
        #endregion
    }
}
