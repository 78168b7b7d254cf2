/*
 * Reads one map table from a binary file and exposes it as header values, labels and a grid of
 * cell values, writing edits back to the same file. The constructor reads a fixed structure at the
 * map's pointer: a type byte, column and row counts, and the locations of the column headers, row
 * headers and cell data. The getters decode headers and cells on first use and keep them in cached
 * arrays. Cell writes go through SetRawDataValue, which updates the raw cache, the file and, if
 * built, the converted cache. ResetMapData drops the cell caches so the next read goes back to the
 * file.
 */
using System;
using tormemex.com.Interfaces;
using tormemex.com.Utilities;
using System.Windows.Forms;

namespace tormemex.com.Suzuki.SH705x
{
    public class MapBase : IMap
    {
        #region Properties

        /// <summary>
        /// The file that every read and write of this map goes to; set once in the constructor.
        /// </summary>
        protected IBinFile _binFile;
        /// <summary>
        /// Caches for decoded headers and their labels; filled on first read and never cleared, not
        /// even by ResetMapData.
        /// </summary>
        private int[] _columnHeaderValues;
        private int[] _rowHeaderValues;
        private string[] _columnHeaderLabels;
        private string[] _rowHeaderLabels;
        /// <summary>
        /// Cell caches indexed [row, column]; null until first read and set back to null by
        /// ResetMapData.
        /// </summary>
        protected double[,] _dataValues;
        protected int[,] _rawDataValues;

        public string MapType { get; set; }
        public int Cylinder { get; set; }
        public string MapMode { get; set; }
        public int MapSelect { get; set; }
        public string GearGroup { get; protected set; }
        public int MapPointerLocation { get; protected set; }
        public int MapStructureLocation { get; protected set; }
        public byte ECUMapType { get; protected set; }
        public int ColumnCount { get; protected set; }
        public int RowCount { get; protected set; }
        public byte NullByte { get; protected set; }
        public int ColumnHeaderDataLocation { get; protected set; }
        public int RowHeaderDataLocation { get; protected set; }
        public int DataLocation { get; protected set; }
        public int NullWord { get; protected set; }
        protected virtual int[] ColumnHeaderData
        {
            get
            {
                if (_columnHeaderValues == null)
                {
                    _columnHeaderValues = new int[ColumnCount];
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        // Each header is two bytes, high byte first, so bytes 0x01 and 0x2C give
                        // 256 + 44 = 300.
                        _columnHeaderValues[i] = (_binFile.BinaryData[ColumnHeaderDataLocation + (i * 2)] << 8) +
                            _binFile.BinaryData[ColumnHeaderDataLocation + (i * 2) + 1];
                    }
                }
                return _columnHeaderValues;
            }
        }
        /// <summary>
        /// Builds a new double array from the cached ints on every call, so changing the returned
        /// array does not touch the cache.
        /// </summary>
        public virtual double[] ColumnHeaderValues
        {
            get
            {
                double[] values = new double[ColumnCount];
                for (int i = 0; i < ColumnCount; i++)
                {
                    values[i] = ColumnHeaderData[i];
                }
                return values;
            }
        }
        /// <summary>
        /// Same decoding as ColumnHeaderData, reading RowCount entries from RowHeaderDataLocation.
        /// </summary>
        protected virtual int[] RowHeaderData
        {
            get
            {
                if (_rowHeaderValues == null)
                {
                    _rowHeaderValues = new int[RowCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        _rowHeaderValues[i] = (_binFile.BinaryData[RowHeaderDataLocation + (i * 2)] << 8) +
                            _binFile.BinaryData[RowHeaderDataLocation + (i * 2) + 1];
                    }
                }
                return _rowHeaderValues;
            }
        }
        public virtual double[] RowHeaderValues
        {
            get
            {
                double[] values = new double[RowCount];
                for (int i = 0; i < RowCount; i++)
                {
                    values[i] = RowHeaderData[i];
                }
                return values;
            }
        }

        public virtual string[] ColumnHeaderLabels
        {
            get
            {
                if (_columnHeaderLabels == null)
                {
                    _columnHeaderLabels = new string[ColumnCount];
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        // Labels are formatted once through ConvertMapColumnValue; an override of
                        // that method only affects labels not yet cached.
                        _columnHeaderLabels[i] = ConvertMapColumnValue(ColumnHeaderValues[i]);
                    }
                }
                return _columnHeaderLabels;
            }
        }
        public virtual string[] RowHeaderLabels
        {
            get
            {
                if (_rowHeaderLabels == null)
                {
                    _rowHeaderLabels = new string[RowCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        // The "0" format rounds, so a fractional value from an override of
                        // RowHeaderValues, such as 1.6, shows as 2.
                        _rowHeaderLabels[i] = RowHeaderValues[i].ToString("0");
                    }
                }
                return _rowHeaderLabels;
            }
        }

        /// <summary>
        /// The grid is indexed [row, column] while GetDataValue and SetDataValue take (column,
        /// row).
        /// </summary>
        public virtual double[,] DataValues
        {
            get
            {
                if (_dataValues == null)
                {
                    _dataValues = new double[RowCount, ColumnCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        for (int j = 0; j < ColumnCount; j++)
                        {
                            _dataValues[i, j] = GetDataValue(j, i);
                        }
                    }
                }
                return _dataValues;
            }
            set
            {
                // The supplied array becomes the cache and each cell is then written through
                // SetDataValue, so the caller's array ends up holding the values as stored: 12.7
                // becomes 12 and -3 becomes 0.
                _dataValues = value;
                for (int i = 0; i < RowCount; i++)
                {
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        SetDataValue(j, i, value[i, j]);
                    }
                }
            }
        }
        public virtual int[,] RawDataValues
        {
            get
            {
                if (_rawDataValues == null)
                {
                    _rawDataValues = new int[RowCount, ColumnCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        for (int j = 0; j < ColumnCount; j++)
                        {
                            _rawDataValues[i, j] = GetRawDataValue(j, i);
                        }
                    }
                }
                return _rawDataValues;
            }
            set
            {
                // As with DataValues, the caller's array becomes the cache and any negative in it
                // is replaced by 0 as each cell is written.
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

        /// <summary>
        /// In this class the converted value is the raw value; SetRawDataValue relies on this
        /// method to refresh the converted cache.
        /// </summary>
        public virtual double GetDataValue(int column, int row)
        {
            return GetRawDataValue(column, row);
        }
        public virtual int GetRawDataValue(int column, int row)
        {
            // Cells are stored row by row, two bytes each; with 16 columns, row 2 column 3 is at
            // DataLocation + (2*16+3)*2 = DataLocation + 70.
            int offset = DataLocation + ((row * ColumnCount) + column) * 2;
            return _binFile.GetHalfWord(offset);
        }
        public virtual void SetDataValue(int column, int row, double value)
        {
            //handle for unsigned values only
            if (value < 0)
            {
                value = 0;
            }
            DataValues[row, column] = value;
            // The cast truncates toward zero, so 12.7 stores 12, and SetRawDataValue then replaces
            // the cached 12.7 with GetDataValue of the stored value.
            SetRawDataValue(column, row, (int)value);
        }
        public virtual void SetRawDataValue(int column, int row, int value)
        {
            //handle for unsigned values only
            if (value < 0)
            {
                value = 0;
            }
            // If the raw cache is null, reading RawDataValues here first builds the whole cache
            // from the file before this cell is overwritten.
            RawDataValues[row, column] = value;
            int offset = DataLocation + ((row * ColumnCount) + column) * 2;
            _binFile.SetHalfWord(offset, value);
            // A converted table already read follows the value just stored.
            if (_dataValues != null)
            {
                _dataValues[row, column] = GetDataValue(column, row);
            }
        }

        /// <summary>
        /// Returns each cell's relative change against the other map, (this - other) / other, so
        /// 110 against 100 gives 0.1; a cell that is zero in the other map gives 1 unless both are
        /// zero, which gives 0.
        /// </summary>
        public virtual double[,] CompareMapDelta(IMap map)
        {
            //make sure the maps are the same dimension
            if (map.ColumnCount != this.ColumnCount ||
                map.RowCount != this.RowCount)
            {
                throw new Exception("The Map Dimensions do not match");
            }
            double[,] returnData = new double[this.RowCount, this.ColumnCount];
            for (int row = 0; row < this.RowCount; row++)
            {
                for (int column = 0; column < this.ColumnCount; column++)
                {
                    double thisValue = this.DataValues[row, column];
                    double otherValue = map.DataValues[row, column];
                    if (thisValue == 0 && otherValue == 0)
                    {
                        returnData[row, column] = 0;
                    }
                    else if (otherValue == 0)
                    {
                        returnData[row, column] = 1;
                    }
                    else
                    {
                        returnData[row, column] = (thisValue - otherValue) / otherValue;
                    }
                }
            }
            return returnData;
        }
        public double CompareMapDeltaValue(IMap map, int column, int row)
        {
            // A negative column or row gives 0 before any dimension check; a positive index past
            // the grid fails on the array access.
            if (column < 0 || row < 0)
            {
                return 0;
            }
            //make sure the maps are the same dimensions
            if (map.ColumnCount != this.ColumnCount ||
                map.RowCount != this.RowCount)
            {
                throw new Exception("The Map Dimensions do not match");
            }

            double compareValue = 0;
            double thisValue = this.DataValues[row, column];
            double otherValue = map.DataValues[row, column];
            if (thisValue == 0 && otherValue == 0)
            {
                compareValue = 0;
            }
            else if (otherValue == 0)
            {
                compareValue = 1;
            }
            else
            {
                compareValue = (thisValue - otherValue) / otherValue;
            }
            return compareValue;
        }

        /// <summary>
        /// Values below 10 keep one decimal and the rest keep none: 3.14 gives 3.1, 9.96 rounds to
        /// 10 and shows as 10.0, and 12.6 gives 13.
        /// </summary>
        public virtual string ConvertMapColumnValue(double value)
        {
            if (value < 10)
            {
                return Math.Round(value, 1).ToString("0.0");
            }
            else
            {
                return Math.Round(value, 0).ToString("0");
            }
        }

        /// <summary>
        /// Only the cell caches are cleared; header values and labels stay as first read.
        /// </summary>
        public virtual void ResetMapData()
        {
            _dataValues = null;
            _rawDataValues = null;
        }

        #endregion

        #region Constructors
        public MapBase(IBinFile binFile, int mapPointerLocation,
            string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
        {
            _binFile = binFile;
            MapPointerLocation = mapPointerLocation;
            MapStructureLocation = mapPointerLocation;

            MapType = mapType;
            MapSelect = mapSelect;
            MapMode = mapMode;
            Cylinder = cylinder;
            GearGroup = gearGroup;

            // Counts come from single bytes, so each is 0 to 255; the header and data locations
            // are read with GetWord at offsets 4, 8, 12 and 16.
            ECUMapType = _binFile.GetByte(MapStructureLocation);
            ColumnCount = _binFile.GetByte(MapStructureLocation + 1);
            RowCount = _binFile.GetByte(MapStructureLocation + 2);
            NullByte = _binFile.GetByte(MapStructureLocation + 3);
            ColumnHeaderDataLocation = _binFile.GetWord(MapStructureLocation + 4);
            RowHeaderDataLocation = _binFile.GetWord(MapStructureLocation + 8);
            DataLocation = _binFile.GetWord(MapStructureLocation + 12);
            NullWord = _binFile.GetWord(MapStructureLocation + 16);
        }
        #endregion
        #region methods
        public override string ToString()
        {
            return string.Format("{0} Map Select: {1} Map Mode: {2} Cylinder: {3} Gear Group: {4}",
                MapType, MapSelect, MapMode, Cylinder, GearGroup);
        }
        #endregion
    }
}
