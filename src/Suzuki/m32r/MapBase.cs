using System;

namespace tormemex.com.Suzuki.m32r
{
    /// <summary>
    /// Reads one map's structure from the bin file once, at construction. Header and data arrays
    /// are then loaded lazily and cached. Subclasses must supply ColumnHeaderValues and
    /// RowHeaderValues.
    /// </summary>
    public class MapBase : Interfaces.IMap
    {
        /// <summary>
        /// Reference to the IBinFile object
        /// </summary>
        protected Interfaces.IBinFile _binFile;

        private int[] _columnHeaderValues;
        private int[] _rowHeaderValues;
        private string[] _columnHeaderLabels;
        private string[] _rowHeaderLabels;
        protected double[,] _dataValues;
        protected int[,] _rawDataValues;

        /// <summary>
        /// Implementation Details for Common Map
        /// 
        /// [MapPointerLocation]
        /// word 
        /// [MapStructureLocation] ->
        /// byte #Select
        /// byte ColumnCount
        /// byte RowCount
        /// byte NullByte
        /// word ColumnHeaderDataLocation
        /// word RowHeaderDataLocation
        /// word DataLocation
        /// word NullWord
        /// [ColumnHeaderDataLocation]
        /// row= ColumnCount * bytes
        /// [RowHeaderDataLocation]
        /// column = RowCount * byte
        /// [DataLocation]
        /// RowCount * ColumnCount * short (row,column)
        /// </summary>
        /// <param name="binFile"></param>
        /// <param name="mapPointerLocation"></param>
        public MapBase(Interfaces.IBinFile binFile, int mapPointerLocation, string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
        {
            _binFile = binFile;
            this.MapPointerLocation = mapPointerLocation;
            // The pointer location holds a word that is the address of the map structure, not the
            // map data itself.
            this.MapStructureLocation = binFile.GetWord(MapPointerLocation);
            this.MapType = mapType;
            this.MapSelect = mapSelect;
            this.MapMode = mapMode;
            this.Cylinder = cylinder;
            this.GearGroup = gearGroup;

            // The first four fields are single bytes at offsets 0 to 3. The four addresses after
            // them sit at offsets 4, 8, 12 and 16, one 4-byte word apiece.
            this.ECUMapType = _binFile.GetByte(MapStructureLocation);
            this.ColumnCount = _binFile.GetByte(MapStructureLocation + 1);
            this.RowCount = _binFile.GetByte(MapStructureLocation + 2);
            this.NullByte = _binFile.GetByte(MapStructureLocation + 3);
            this.ColumnHeaderDataLocation = _binFile.GetWord(MapStructureLocation + 4);
            this.RowHeaderDataLocation = _binFile.GetWord(MapStructureLocation + 8);
            this.DataLocation = _binFile.GetWord(MapStructureLocation + 12);
            this.NullWord = _binFile.GetWord(MapStructureLocation + 16);
        }

        /// <summary>
        /// Description of Map
        /// </summary>
        public string MapType { get; set; }

        /// <summary>
        /// Cylinder encoded as int value
        /// </summary>
        public int Cylinder { get; set; }

        /// <summary>
        /// Mode of the map
        /// </summary>
        public string MapMode { get; set; }

        /// <summary>
        /// Select as int
        /// </summary>
        public int MapSelect { get; set; }

        /// <summary>
        /// Get the gear group that this map applies to
        /// 0x04181BEC 00 11C3 1 0616 1maF18 00003
        /// Each char after the valid massAirflow hex 1 1 0 1 6 1 6 1 m a F 1 8 of vehicle speed F1 is the gear.mah
        /// For each of these chars you need to add 0x30 to see what the character represents. So lets take a look at what gear the first 1 represents.
        /// 1 is 0x31 
        /// 0x31 + 0x30 = 0x61.. 0x61 in ASCII is a.. So this part of the string tells us that this map is used in 1st gear.. If you take a look at the rest of the characters you should see that they have 1,2,3,or 4 in the second position so those represent the different gears 1,2,3,4
        /// </summary>
        public string GearGroup { get; protected set; }

        /// <summary>
        /// The location of the map
        /// </summary>
        public int MapPointerLocation { get; protected set; }

        /// <summary>
        /// The location of the map structure
        /// </summary>
        public int MapStructureLocation { get; protected set; }

        /// <summary>
        /// 00 = 3 byte column headers
        /// 01 = 2 byte column headers
        /// </summary>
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
                    // Headers are read as 2-byte half words at 2-byte steps. They are cached on
                    // first access, and ResetMapData never clears this cache.
                    _columnHeaderValues = new int[ColumnCount];
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        _columnHeaderValues[i] = _binFile.GetHalfWord(ColumnHeaderDataLocation + (i * 2));
                    }
                }
                return _columnHeaderValues;
            }
        }

        public virtual double[] ColumnHeaderValues
        {
            // The base type throws here, so ColumnHeaderLabels also throws unless a subclass
            // overrides this.
            get { throw new NotImplementedException("Inheriting class must implement settings"); }
        }

        protected virtual int[] RowHeaderData
        {
            get 
            {
                if (_rowHeaderValues == null)
                {
                    _rowHeaderValues = new int[RowCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        _rowHeaderValues[i] = _binFile.GetHalfWord(RowHeaderDataLocation + (i * 2));
                    }
                }
                return _rowHeaderValues; 
            }
        }

        public virtual double[] RowHeaderValues
        {
            get { throw new NotImplementedException("Inheriting class must implement settings");}
        }

        public virtual string[] ColumnHeaderLabels
        {
            get 
            { 
                if(_columnHeaderLabels==null)
                {
                    _columnHeaderLabels = new string[ColumnCount];
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        // ColumnHeaderValues is read once per column. Labels are cached
                        // afterwards, so later header changes are not reflected.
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
                if(_rowHeaderLabels==null)
                {
                    _rowHeaderLabels = new string[RowCount];
                    for (int i = 0; i < RowCount; i++)
                    {
                        // Row labels are always whole numbers. Column labels go through
                        // ConvertMapColumnValue instead.
                        _rowHeaderLabels[i] = RowHeaderValues[i].ToString("0");
                    }
                }
                return _rowHeaderLabels;
            }
        }

        public virtual double[,] DataValues
        {
            get
            {
                if(_dataValues==null)
                {
                    // The array is indexed [row, column], but GetDataValue takes (column, row);
                    // keep the argument order straight.
                    _dataValues = new double[RowCount,ColumnCount];
                    //rows 
                    for (int row = 0; row < RowCount; row++)
                    {
                        //columns:data is always stored row by row
                        for (int column = 0; column < ColumnCount; column++)
                        {
                            _dataValues[row, column] = GetDataValue(column, row);
                        }
                    }
                }
                return _dataValues;
            }
            set
            {
                // The passed array becomes the cache before cells are written. SetDataValue then
                // writes clamped values back into that same array, so the caller's array changes
                // in place. It must be at least RowCount by ColumnCount.
                this._dataValues = value;
                //row
                for (int row = 0; row < RowCount; row++)
                {
                     //column, always data for next byte is "next"
                     //value since all values are word values
                     for (int column = 0; column < ColumnCount; column++)
                     {
                         SetDataValue(column, row, value[row, column]);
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
                    //rows 
                    for (int row = 0; row < RowCount; row++)
                    {
                        //columns:data is always stored row by row
                        for (int column = 0; column < ColumnCount; column++)
                        {
                            _rawDataValues[row, column] = GetRawDataValue(column, row);
                        }
                    }
                }
                return _rawDataValues;
            }
            set
            {
                // Writes the raw cache and the file. SetRawDataValue keeps a DataValues array
                // already read in step.
                this._rawDataValues = value;
                //row
                for (int row = 0; row < RowCount; row++)
                {
                    //column, always data for next byte is "next"
                    //value since all values are word values
                    for (int column = 0; column < ColumnCount; column++)
                    {
                        SetRawDataValue(column, row, value[row, column]);
                    }
                }
            }
        }

        public virtual double GetDataValue(int column, int row)
        {
            // The base type returns the raw value unscaled; subclasses override this to apply a
            // unit conversion.
            return GetRawDataValue(column, row);
        }

        public virtual int GetRawDataValue(int column, int row)
        {
            // Cells are stored row after row, 2 bytes each. With ColumnCount 16, row 2, column 3:
            // DataLocation + (2*16+3)*2 = DataLocation + 70.
            int dataLocation = DataLocation + ((row * ColumnCount + column) * 2);
            return _binFile.GetHalfWord(dataLocation);
        }

        public virtual void SetDataValue(int column, int row, double value)
        {
            // Negatives become 0. The int cast truncates toward zero, so 12.9 is written, and then
            // cached, as 12.
            if (value < 0) value = 0;
            DataValues[row, column] = value;
            this.SetRawDataValue(column, row, (int)value);
        }

        public virtual void SetRawDataValue(int column, int row, int value)
        {
            // Only the lower bound is clamped here. The first call loads the whole raw table
            // before this cell is overwritten.
            if (value < 0) value = 0;
            RawDataValues[row, column] = value;
            int dataLocation = DataLocation + ((row * ColumnCount + column) * 2);
            _binFile.SetHalfWord(dataLocation, value);
            // A converted table already read follows the value just stored.
            if (_dataValues != null)
            {
                _dataValues[row, column] = GetDataValue(column, row);
            }
        }

        public virtual double[,] CompareMapDelta(Interfaces.IMap map)
        {
            // Only dimensions are checked. Cells at the same index are compared even if the header
            // values differ.
            if (map.ColumnCount != this.ColumnCount || map.RowCount != this.RowCount)
            {
                throw new Exception("The Map Dimensions do not match");
            }

            double[,] results = new double[RowCount, ColumnCount];
            for (int row = 0; row < this.RowCount; row++)
            {
                for (int column = 0; column < this.ColumnCount; column++)
                {
                    double value1 = this.DataValues[row, column];
                    double value2 = map.DataValues[row, column];
                    // Each result is a fraction of the other map's value; for example, 110 against
                    // 100 gives 0.1. Both zero is no change, 0; otherwise a cell where the other
                    // map holds 0 yields 1 rather than dividing by zero.
                    if (value1 == 0 && value2 == 0)
                    {
                        results[row, column] = 0;
                    }
                    else if (value2 == 0)
                    {
                        results[row, column] = 1;
                    }
                    else
                    {
                        results[row, column] = (value1 - value2) / value2;
                    }
                }
            }
            return results;
        }

        public double CompareMapDeltaValue(Interfaces.IMap map, int column, int row)
        {
            // Negative indices return 0 before the dimension check. Indices past the end throw
            // from the array.
            if (column < 0 || row < 0) return 0;

            if (map.ColumnCount != this.ColumnCount || map.RowCount != this.RowCount)
            {
                throw new Exception("The Map Dimensions do not match");
            }

            double results = 0;
            double value1 = this.DataValues[row, column];
            double value2 = map.DataValues[row, column];
            // Both zero means no change, so 0. Only the other map at zero gives 1. Otherwise, 90
            // against 100 gives -0.1.
            if (value1 == 0 && value2 == 0)
            {
                results = 0;
            }
            else if (value2 == 0)
            {
                results = 1;
            }
            else
            {
                results = (value1 - value2) / value2;
            }
            return results;
        }

        public virtual string ConvertMapColumnValue(double value)
        {
            // Below 10, one decimal is shown: 7.46 becomes "7.5". Math.Round rounds halves to
            // even, so 12.5 becomes "12".
            if (value < 10)
            {
                return (Math.Round(value, 1)).ToString("0.0");
            }
            else
            {
                return (Math.Round(value, 0)).ToString("0");
            }
        }

        public virtual void ResetMapData()
        {
            // Only the data caches are cleared, and the next access rereads them from the file.
            // Header values and labels stay cached.
            this._dataValues = null;
            this._rawDataValues = null;
        }

        public override string ToString()
        {
            return string.Format("{0} Map Select: {1} Map Mode: {2} Cylinder: {3} Gear Group: {4}", this.MapType, this.MapSelect, this.MapMode, this.Cylinder, this.GearGroup);
        }
    }
}
