/*
 * Groups several IMap instances behind the IMap interface so that callers can treat them as one
 * map. Reads (sizes, headers, data arrays, single cells and comparisons) are answered by the first
 * map in Maps alone. When the group is empty, reads return 0, an empty array or a 0 by 0 array.
 * Writes go to every map in list order. The first single-cell write first copies the first map's
 * raw data onto the others through SyncronizeMaps, so all maps start from the same values before
 * the edit is applied to each.
 */
using System;
using System.Collections.Generic;

namespace tormemex.com.Interfaces
{
    public class GroupMap: IMap
    {
        #region vars

        private string _mapType;
        private int _mapSelect;
        private string _mapMode;
        private int _cylinder;
        private string _gearGroup;

        /// <summary>
        /// Set by SyncronizeMaps and never cleared in this class. SetDataValue and SetRawDataValue
        /// therefore trigger the copy only on the first call to either of them, while a direct call
        /// to SyncronizeMaps copies every time.
        /// </summary>
        private bool _mapsSyncronized = false;

        /// <summary>
        /// Member maps. Index 0 answers every read, so the order of AddMap calls decides which
        /// map's values the group reports.
        /// </summary>
        private IList<IMap> _maps = new List<IMap>();

        #endregion

        #region Properties

        public GroupMap(string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
        {
            MapType = mapType;
            MapSelect = mapSelect;
            MapMode = mapMode;
            Cylinder = cylinder;
            GearGroup = gearGroup;
        }

        public string MapType
        {
            get { return _mapType; }
            set { _mapType = value; }
        }

        public int MapSelect
        {
            get { return _mapSelect; }
            set { _mapSelect = value; }
        }

        public string MapMode
        {
            get { return _mapMode; }
            set { _mapMode = value; }
        }

        public int Cylinder
        {
            get { return _cylinder; }
            set { _cylinder = value; }
        }

        public string GearGroup
        {
            get { return _gearGroup; }
            // The setter is protected, so code outside this class and its subclasses can set the
            // gear group only through the constructor.
            protected set { _gearGroup = value; }
        }

        /// <summary>
        /// Reports the first map's column count, or 0 for an empty group. The sizes of the other
        /// maps are not checked.
        /// </summary>
        public int ColumnCount
        {
            get 
            {
                int columnCount = 0;
                if (Maps.Count > 0)
                {
                    columnCount = Maps[0].ColumnCount;
                }

                return columnCount;
            }
        }

        public int RowCount
        {
            get 
            {
                int rowCount = 0;
                if (Maps.Count > 0)
                {
                    rowCount = Maps[0].RowCount;
                }

                return rowCount;
            }

        }

        public double[] ColumnHeaderValues
        {
            get
            {
                double[] columns = new double[0];
                if (Maps.Count > 0)
                {
                    columns = Maps[0].ColumnHeaderValues;
                }

                return columns;
            }
        }

        public double[] RowHeaderValues
        {
            get 
            {
                double[] rows = new double[0];
                if (Maps.Count > 0)
                {
                    rows = Maps[0].RowHeaderValues;
                }

                return rows;
            }
        }

        public string[] ColumnHeaderLabels
        {
            get
            {
                string[] columns = new string[0];
                if (Maps.Count > 0)
                {
                    columns = Maps[0].ColumnHeaderLabels;
                }

                return columns;
            }
        }

        public string[] RowHeaderLabels
        {
            get
            {
                string[] rows = new string[0];
                if (Maps.Count > 0)
                {
                    rows = Maps[0].RowHeaderLabels;
                }

                return rows;
            }
        }

        /// <summary>
        /// The getter returns the first map's array, or a new 0 by 0 array when the group is empty.
        /// The setter passes the same array reference to each map in turn and does nothing when the
        /// group is empty.
        /// </summary>
        public double[,] DataValues
        {
            get
            {
                double[,] values = new double[0,0];
                if (Maps.Count > 0)
                {
                    values = Maps[0].DataValues;
                }

                return values;
            }
            set
            {
                foreach (IMap map in Maps)
                {
                    map.DataValues = value;
                }
            }
        }

        public int[,] RawDataValues
        {
            get 
            {
                int[,] values = new int[0,0];
                if (Maps.Count > 0)
                {
                    values = Maps[0].RawDataValues;
                }

                return values;
            }
            set 
            {
                foreach (IMap map in Maps)
                {
                    map.RawDataValues = value;
                }
            }
        }

        /// <summary>
        /// The setter keeps the caller's list itself, so later AddMap calls add to that same list.
        /// </summary>
        public IList<IMap> Maps 
        { 
            set
            {
                _maps = value;
            }

            get 
            { 
                return _maps; 
            } 
        }

        public void AddMap(IMap map)
        {
            Maps.Add(map);
        }

        /// <summary>
        /// Reads from the first map only. An empty group returns 0, which cannot be told apart from
        /// a stored 0.
        /// </summary>
        public double GetDataValue(int column, int row)
        {
            double dataValue = 0;
            if (Maps.Count > 0) 
            {
                dataValue = Maps[0].GetDataValue(column, row);
            }

            return dataValue;
        }

        public int GetRawDataValue(int column, int row)
        {
            int dataValue = 0;
            if (Maps.Count > 0)
            {
                dataValue = Maps[0].GetRawDataValue(column, row);
            }

            return dataValue;
        }

        /// <summary>
        /// Example with maps A, B and C and the flag still false: SetDataValue(2, 5, 1.5) first
        /// assigns A.RawDataValues to B and C, then calls SetDataValue(2, 5, 1.5) on A, B and C in
        /// that order.
        /// </summary>
        public void SetDataValue(int column, int row, double value)
        {
            if (!_mapsSyncronized)
            {
                SyncronizeMaps();
            }

            foreach (IMap map in Maps)
            {
                map.SetDataValue(column, row, value);
            }
        }

        /// <summary>
        /// Follows the same sequence as SetDataValue, but writes raw integer cells.
        /// </summary>
        public void SetRawDataValue(int column, int row, int value)
        {
            if (!_mapsSyncronized)
            {
                SyncronizeMaps();
            }

            foreach (IMap map in Maps)
            {
                map.SetRawDataValue(column, row, value);
            }
        }

        /// <summary>
        /// Compares the given map against the first member only.
        /// </summary>
        public double[,] CompareMapDelta(IMap map)
        {
            double[,] compareData = new double[0,0];
            if (Maps.Count > 0) 
            {
                compareData = Maps[0].CompareMapDelta(map);
            }

            return compareData;
        }

        public double CompareMapDeltaValue(IMap map, int column, int row)
        {
            double compareData = 0;
            if (Maps.Count > 0)
            {
                compareData = Maps[0].CompareMapDeltaValue(map, column, row);
            }

            return compareData;
        }

        /// <summary>
        /// Sets the flag before copying, so it becomes true even for an empty group. With two maps,
        /// only Maps[1] is assigned Maps[0].RawDataValues; with one map, the loop body never runs.
        /// </summary>
        public void SyncronizeMaps()
        {
            _mapsSyncronized = true;

            if (Maps.Count > 0)
            {
                for (int i = 1; i < Maps.Count; i++)
                {
                    Maps[i].RawDataValues = Maps[0].RawDataValues;
                }
            }
        }


        /// <summary>
        /// Virtual so that a derived group can change how it resets. Here each member resets
        /// itself, and the sync flag keeps its value.
        /// </summary>
        public virtual void ResetMapData()
        {
            foreach (IMap map in Maps)
            {
                map.ResetMapData();
            }
        }
        #endregion

        public override string ToString()
        {
            return String.Format("Group Map: {0} Map Select: {1} Map Mode: {2} Cylinder: {3} Gear Group: {4}",
                MapType, MapSelect, MapMode, Cylinder, GearGroup);
        }
    }
}
