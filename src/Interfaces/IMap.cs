namespace tormemex.com.Interfaces
{
    /// <summary>
    /// A single calibration table. Scaled and raw views of the same cells are both exposed, and
    /// setters write through to the bin image.
    /// </summary>
    public interface IMap
    {
        #region Properties        
        //Basic properties
        string MapType
        {
            get;
            set;
        }

        int MapSelect
        {
            get;
            set;
        }

        string MapMode
        {
            get;
            set;
        }

        int Cylinder
        {
            get;
            set;
        }

        /// <summary>
        /// The counts fix the bounds for every column and row index used below.
        /// </summary>
        int ColumnCount
        {
            get;
        }

        int RowCount
        {
            get;
        }

        string GearGroup
        {
            get;
        }

        //Header labels
        double[] ColumnHeaderValues
        {
            get;
        }

        double[] RowHeaderValues
        {
            get;
        }

        string[] ColumnHeaderLabels
        {
            get;
        }

        string[] RowHeaderLabels
        {
            get;
        }

        //Data values
        double[,] DataValues
        {
            // Grids are indexed [row, column], while the methods below take column first.
            get;
            set;
        }

        /// <summary>
        /// Raw values are the unscaled numbers as stored in the image.
        /// </summary>
        int[,] RawDataValues
        {
            get;
            set;
        }
        #endregion

        #region Methods
        //Get scaled data
        double GetDataValue(int column, int row);

        //Get unscaled data
        int GetRawDataValue(int column, int row);

        //Set scaled data
        void SetDataValue(int column, int row, double value);

        //Set unscaled data
        void SetRawDataValue(int column, int row, int value);

        //Compare current map with given map
        double[,] CompareMapDelta(IMap map);

        /// <summary>
        /// Compares a single cell against the given map, unlike the full-grid form above.
        /// </summary>
        double CompareMapDeltaValue(IMap map, int column, int row);

        //Resets the current data for this map ONLY. Using this method, discard of the referene to this IMap.
        void ResetMapData();
        #endregion
    }
}
