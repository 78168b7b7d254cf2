using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.m32r
{
    /// <summary>
    /// Calibration table for secondary-throttle fuel, stored as one byte per cell. Columns are
    /// indexed by throttle position and rows by engine speed.
    /// </summary>
    public class STPFuelMap : MapBase
    {
        //Header value cache
        private double[] _columnValues;
        /// <summary>
        /// These header arrays are filled on first read and kept for the life of this object, so
        /// header bytes written later are not picked up.
        /// </summary>
        private double[] _rowValues;

        //Constructor    
        public STPFuelMap(IBinFile binFile, int mapPointerLocation, string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup) :
            base(binFile, mapPointerLocation, mapType, mapSelect, mapMode, cylinder, gearGroup)
        {
        }

        //Column header label values
        public override double[] ColumnHeaderValues
        {
            // The labels are scaled through the bin file because its conversion factors can differ
            // from one image to another.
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
        
        //Row header label values
        public override double[] RowHeaderValues
        {
            // RPM labels follow the same read-once rule as the column labels.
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

        //Scaled data values represented by a multidimensional array.
        //Retrieves data on first call and then on all proceeding calls uses the data
        //stored in the array.
        public override double[,] DataValues
        {
            get
            {
                // The cache is built from the image only when it is null. After that, reads return
                // the array, and edits made through SetDataValue keep it in step.
                if (_dataValues == null)
                {
                    _dataValues = new double[RowCount, ColumnCount];
                    for (int y = 0; y < RowCount; y++)
                    {
                        for (int x = 0; x < ColumnCount; x++)
                        {
                            _dataValues[y, x] = GetDataValue(x, y);
                        }
                    }
                }

                return _dataValues;
            }
            // The given array becomes the cache itself, so the caller shares it. It must be at
            // least [RowCount, ColumnCount], or the loop throws partway and leaves the image half
            // written.
            set
            {
                _dataValues = value;
                for (int y = 0; y < RowCount; y++)
                {
                    for (int x = 0; x < ColumnCount; x++)
                    {
                        // Each element is written back into the same array and also reverted into
                        // the image.
                        SetDataValue(x, y, value[y, x]);
                    }
                }
            }
        }

        //Unscaled data values represented by a multidimensional array.
        //Retrieves data on first call and then on all proceeding calls uses the data
        //stored in the array.
        public override int[,] RawDataValues
        {
            get
            {
                if (_rawDataValues == null)
                {
                    _rawDataValues = new int[RowCount, ColumnCount];
                    for (int y = 0; y < RowCount; y++)
                    {
                        for (int x = 0; x < ColumnCount; x++)
                        {
                            _rawDataValues[y, x] = GetRawDataValue(x, y);
                        }
                    }
                }
            
                return _rawDataValues;
            }
            set
            {
                // Same sharing rule as DataValues. Values outside 0..255 are clamped in this array
                // as they are stored.
                _rawDataValues = value;
                for (int y = 0; y < RowCount; y++)
                {
                    for (int x = 0; x < ColumnCount; x++)
                    {
                        SetRawDataValue(x, y, value[y, x]);
                    }
                }
            }
        }

        //Get scaled data
        public override double GetDataValue(int column, int row)
        {
            return _binFile.ConvertSTPFuelValue(GetRawDataValue(column, row));
        }

        //Get unscaled data
        public override int GetRawDataValue(int column, int row)
        {
            // Cells are stored row-major from DataLocation. With 10 columns, row 2 column 3 is at
            // DataLocation + 23.
            int location = DataLocation + ((row * ColumnCount) + column);
            return _binFile.GetByte(location);
        }

        //Set scaled data
        public override void SetDataValue(int column, int row, double value)
        {
            // Reading DataValues first builds the scaled cache if it is still null, so the index
            // is valid here.
            DataValues[row, column] = value;
            // The value goes through the revert and the clamp, and the scaled cache then holds
            // the value of the byte written to the image.
            SetRawDataValue(column, row, _binFile.RevertSTPFuelValue(value));
        }

        //Set unscaled data
        public override void SetRawDataValue(int column, int row, int value)
        {
            // The revert can yield numbers outside a byte. They are clamped so that, for example,
            // 300 becomes 255 and -4 becomes 0, instead of wrapping in the byte cast.
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 255)
            {
                value = 255;
            }
            // Reading RawDataValues loads the raw cache before this cell is overwritten, so the
            // other cells still come from the image.
            RawDataValues[row, column] = value;
            // This uses the same row-major offset as GetRawDataValue, so reads and writes address
            // the same byte.
            int location = DataLocation + ((row * ColumnCount) + column);
            _binFile.SetByte(location, (byte) value);
            // A converted table already read follows the value just stored.
            if (_dataValues != null)
            {
                _dataValues[row, column] = GetDataValue(column, row);
            }
        }
    }
}
