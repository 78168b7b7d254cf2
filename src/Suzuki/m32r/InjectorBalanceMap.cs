using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.m32r
{
    /// <summary>
    /// Injector balance table with throttle-position columns and engine-speed rows. Raw byte access
    /// and clamping come from MapBase, and only the scaling differs from the fuel table.
    /// </summary>
    public class InjectorBalanceMap : MapBase
    {
        //Header value cache
        private double[] _columnValues;
        private double[] _rowValues;

        //Constructor    
        public InjectorBalanceMap(IBinFile binFile, int mapPointerLocation, string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup) :
            base(binFile, mapPointerLocation, mapType, mapSelect, mapMode, cylinder, gearGroup)
        {
        }

        //Column header label values
        public override double[] ColumnHeaderValues
        {
            get
            {
                // Labels are computed once per object, and later header changes are not reflected.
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
            get
            {
                // Row labels are scaled as engine speed and cached in the same way.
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
                // The scaled grid is read from the image only while the cache is null.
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
            set
            {
                // The caller's array becomes the cache and must cover RowCount by ColumnCount. A
                // smaller array throws partway through, after some cells are already written.
                _dataValues = value;
                for (int y = 0; y < RowCount; y++)
                {
                    for (int x = 0; x < ColumnCount; x++)
                    {
                        // Each cell goes through SetDataValue, so the revert and the byte write
                        // happen per cell.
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
            // The balance scaling comes from the bin file, since factors vary between images.
            return _binFile.ConvertInjectorBalanceValue(GetRawDataValue(column, row));
        }

        //Set scaled data
        public override void SetDataValue(int column, int row, double value)
        {
            // Reading DataValues builds the cache if it is null. The raw setter then replaces the
            // value given with the one read back from what it stored.
            DataValues[row, column] = value;
            // The revert's integer result is passed to the raw setter, which decides the range of
            // the byte stored.
            SetRawDataValue(column, row, _binFile.RevertInjectorBalanceValue(value));
        }
    }
}
