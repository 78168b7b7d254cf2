/*
 * Holds a raw ECU image as a byte array, loaded from a file or a caller's array and written back
 * whole, with big-endian 8-, 16- and 32-bit accessors over it. After loading, maps are registered
 * through the Add methods. Fuel and ignition maps are also gathered into GroupMap aggregates,
 * where cylinder 0 and an empty gear group stand for all. The distinct gear groups, cylinders,
 * selects, types and modes seen are collected for lookups. Every Load clears all of these lists,
 * so maps must be registered after Load, and each Get method resets a found map's data before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace tormemex.com.Interfaces
{
	public class BinFileBase
	{
        /// <summary>
        /// These distinct-value lists are filled only by the Add methods and emptied by ClearMaps;
        /// values keep their first-seen order.
        /// </summary>
        private IList<string> _fuelMapTypes = new List<string>();
        private IList<string> _fuelMapGearGroups = new List<string>();
        private IList<string> _fuelMapModes = new List<string>();
        private IList<string> _ignitionMapGearGroups = new List<string>();
        private IList<string> _ignitionMapModes = new List<string>();
        private IList<string> _otherMapTypes = new List<string>();
        /// <summary>
        /// Shared by fuel and ignition maps, so it holds the selects of both kinds.
        /// </summary>
        private IList<int> _mapSelect = new List<int>();
        /// <summary>
        /// Shared by fuel and ignition maps; it gets 0 only if a registered map itself has cylinder
        /// 0, since group maps do not pass through the Add methods.
        /// </summary>
        private IList<int> _cylinders = new List<int>();
        /// <summary>
        /// Holds both registered maps and the GroupMap aggregates built for them, so a search must
        /// match every key field to tell them apart.
        /// </summary>
        private IList<IMap> _fuelMaps = new List<IMap>();
        private IList<IMap> _ignitionMaps = new List<IMap>();
        private IList<IMap> _otherMaps = new List<IMap>();
        private IList<BinFileSetting> _binSettings = new List<BinFileSetting>();

        private string _fileECUID;

		public virtual string ECUID
		{
			get { return _fileECUID; }
			set { _fileECUID = value; }
		}

        private string _manufacturer;
        public virtual string Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        private string _fileModel;
        public virtual string Model
        {
            get { return _fileModel; }
            set { _fileModel = value; }
        }

        private string _fileYear;
        public virtual string Year
        {
            get { return _fileYear; }
            set { _fileYear = value; }
        }

        private string _filePath;
		public string FilePath
		{
			get { return _filePath; }
			set { _filePath = value; }
		}

        /// <summary>
        /// Null until a Load; all Get and Set accessors index straight into it and throw outside
        /// its bounds.
        /// </summary>
        byte[] _binaryData;
        public byte[] BinaryData
        {
            get { return _binaryData; }
            set { _binaryData = value; }
        }

        public IList<IMap> FuelMaps
        {
            get { return _fuelMaps; }
        }

        public IList<IMap> TPSFuelMaps
        {
            get
            {
                // Filters FuelMaps, so TPS group maps are included too; a new list is built on
                // each call, and adding to it does not change FuelMaps.
                return FuelMaps.Where(map => map.MapType == "TPS").ToList();
            }
        }

        public IList<IMap> IAPFuelMaps
        {
            get
            {
                // Same as TPSFuelMaps, for maps whose type is "IAP".
                return FuelMaps.Where(map => map.MapType == "IAP").ToList();
            }
        }

        public IList<IMap> IgnitionMaps
        {
            get { return _ignitionMaps; }
        }

        public IList<string> OtherMapTypes
        {
            get { return _otherMapTypes; }
        }

        public IList<IMap> OtherMaps
        {
            get { return _otherMaps; }
        }

        public IList<string> FuelMapTypes
        {
            get { return _fuelMapTypes; }
        }

		public IList<string> FuelMapGearGroups
		{
			get { return _fuelMapGearGroups; }
			private set { _fuelMapGearGroups = value; }
		}

		public IList<string> IgnitionMapGearGroups
		{
			get { return _ignitionMapGearGroups; }
			private set { _ignitionMapGearGroups = value; }
		}

        public IList<int> MapSelect
        {
            get { return _mapSelect; }
        }

        public IList<string> FuelMapModes
        {
            get { return _fuelMapModes; }
        }

        public IList<string> IgnitionMapModes
        {
            get { return _ignitionMapModes; }
        }

        public IList<int> Cylinders
        {
            get { return _cylinders; }
        }

        public IList<BinFileSetting> BinFileSettings
        {
            get { return _binSettings; }
        }

		/// <summary>
		/// Clears all registered maps first, then reads the whole file into a new buffer sized to
		/// the stream length. FileShare.ReadWrite lets the file open while another process holds it
		/// for writing.
		/// </summary>
		public virtual void Load(string filePath)
		{
            ClearMaps();
            this.FilePath = filePath;

            using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    this.BinaryData = new byte[br.BaseStream.Length];
                    // The length is cast to int, so the buffer size is bounded by int.MaxValue.
                    br.Read(this.BinaryData, 0, (int)br.BaseStream.Length);
                    br.Close();
                }
                fs.Close();
            }
		}

		/// <summary>
		/// The caller's array is stored by reference, so Set calls change it in place. FilePath is
		/// left as it was, so Save writes to whatever path was set before.
		/// </summary>
		public virtual void Load(byte[] binFileData)
		{
            ClearMaps();
            this.BinaryData = binFileData;
		}

        /// <summary>
        /// Each load starts with empty lists, so that the maps and settings a model registers after
        /// loading are held once, and read the image just loaded.
        /// </summary>
        private void ClearMaps()
        {
            _fuelMapTypes.Clear();
            _fuelMapGearGroups.Clear();
            _fuelMapModes.Clear();
            _ignitionMapGearGroups.Clear();
            _ignitionMapModes.Clear();
            _otherMapTypes.Clear();
            _mapSelect.Clear();
            _cylinders.Clear();
            _fuelMaps.Clear();
            _ignitionMaps.Clear();
            _otherMaps.Clear();
            _binSettings.Clear();
        }

		/// <summary>
		/// FileMode.Create truncates an existing file, and the whole buffer is written over it;
		/// FilePath must be set first, by Load(string) or directly.
		/// </summary>
		public virtual void Save()
		{
            using (FileStream fs = File.Open(this.FilePath, FileMode.Create, FileAccess.ReadWrite))
            {
                fs.Write(this.BinaryData, 0, this.BinaryData.Length);
                fs.Close();
            }
		}

        /// <summary>
        /// Writes the buffer to a new path without changing FilePath, so a later Save still targets
        /// the old path.
        /// </summary>
        public virtual void SaveAs(string filePath)
		{
            using (FileStream fs = File.Open(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                fs.Write(this.BinaryData, 0, this.BinaryData.Length);
                fs.Close();
            }
		}

        public byte GetByte(int location)
        {
            return this.BinaryData[location];
        }

        /// <summary>
        /// Big-endian: bytes 0x12, 0x34 give 0x1234 = 4660; the result is 0 to 65535 and needs
        /// location + 1 in range.
        /// </summary>
        public int GetHalfWord(int location)
        {
            return (this.BinaryData[location] << 8) + (this.BinaryData[location + 1]);
        }

        public int GetWord(int location)
        {
            // Big-endian: bytes 0x00, 0x01, 0x02, 0x03 give 0x00010203 = 66051. A first byte of
            // 0x80 or above shifts into the sign bit, so the result is negative.
            return (this.BinaryData[location] << 24) + (this.BinaryData[location + 1] << 16) + (this.BinaryData[location + 2] << 8) + (this.BinaryData[location + 3]);
        }

        public void SetByte(int location, byte value)
        {
            this.BinaryData[location] = value;
        }

        public void SetHalfWord(int location, int value)
        {
            // Only the low 16 bits are kept: 0x1234 writes 0x12 then 0x34, and 0x12345 also writes
            // 0x23, 0x45.
            this.BinaryData[location] = (byte)(value >> 8);
            this.BinaryData[location + 1] = (byte)(value);
        }

        /// <summary>
        /// Big-endian 32-bit write, the counterpart of GetWord.
        /// </summary>
        public void SetWord(int location, int value)
        {
            this.BinaryData[location] = (byte)(value >> 24);
            this.BinaryData[location + 1] = (byte)(value >> 16);
            this.BinaryData[location + 2] = (byte)(value >> 8);
            this.BinaryData[location + 3] = (byte)(value);
        }

        /// <summary>
        /// Records the map's key values in the distinct lists, then adds it to up to three group
        /// maps before appending it. For example, TPS/select 1/mode A/cylinder 2/gear G1 joins
        /// groups (cyl 0, G1), (cyl 2, all gears) and (cyl 0, all gears). Each group is created on
        /// first use.
        /// </summary>
        public void AddFuelMap(IMap map)
        {
            if (!FuelMapGearGroups.Contains(map.GearGroup))
            {
                FuelMapGearGroups.Add(map.GearGroup);
            }
            if (!Cylinders.Contains(map.Cylinder))
            {
                Cylinders.Add(map.Cylinder);
            }
            if (!MapSelect.Contains(map.MapSelect))
            {
                MapSelect.Add(map.MapSelect);
            }
            if (!FuelMapTypes.Contains(map.MapType))
            {
                FuelMapTypes.Add(map.MapType);
            }
            if (!FuelMapModes.Contains(map.MapMode))
            {
                FuelMapModes.Add(map.MapMode);
            }

            // Add fuel map for all cylinders (per gear)
            GroupMap wildCardMap = GetFuelMap(map.MapType, map.MapSelect, map.MapMode, 0, map.GearGroup) as GroupMap;
            // No group with this key exists yet, so one is created and appended; later maps with
            // the same type, select, mode and gear group find and join it.
            if (wildCardMap == null)
            {
                wildCardMap = new GroupMap(map.MapType, map.MapSelect, map.MapMode, 0, map.GearGroup);
                this.FuelMaps.Add(wildCardMap);
            }
            // With an empty gear group this key equals the all-gears key below, so wildCardMap and
            // gearsMap resolve to the same group object.
            wildCardMap.AddMap(map);

            // A map with no gear group already has the same key as the all-gears group. Adding a
            // per-cylinder group here, for it or for a later map of its cylinder, would create a
            // second entry with that key and make GetFuelMap throw.
            if (!string.IsNullOrEmpty(map.GearGroup))
            {
                // Add per cylinder (all gears)
                IMap allGearsMap = GetFuelMap(map.MapType, map.MapSelect, map.MapMode, map.Cylinder, string.Empty);
                GroupMap cylindersMap = allGearsMap as GroupMap;
                // The null test is on the lookup, not the cast. If a non-group map already holds
                // this key, nothing is created, cylindersMap stays null, and the ?. call below
                // skips it.
                if (allGearsMap == null)
                {
                    cylindersMap = new GroupMap(map.MapType, map.MapSelect, map.MapMode, map.Cylinder, string.Empty);
                    this.FuelMaps.Add(cylindersMap);
                }
                cylindersMap?.AddMap(map);
            }

            // Add for all cylinders and all gears
            GroupMap gearsMap = GetFuelMap(map.MapType, map.MapSelect, map.MapMode, 0, string.Empty) as GroupMap;
            if (gearsMap == null)
            {
                gearsMap = new GroupMap(map.MapType, map.MapSelect, map.MapMode, 0, string.Empty);
                this.FuelMaps.Add(gearsMap);
            }
            gearsMap.AddMap(map);

            // Add per cylinder and per gear
            FuelMaps.Add(map);
        }

        /// <summary>
        /// All five key fields must match; string == compares values, and a null gear group does
        /// not equal string.Empty. SingleOrDefault returns null for no match and throws
        /// InvalidOperationException for two or more.
        /// </summary>
        public IMap GetFuelMap(string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
        {
            IEnumerable<IMap> foundMaps = FuelMaps.Where(map => map.MapType == mapType && map.MapSelect == mapSelect && map.MapMode == mapMode && map.Cylinder == cylinder && map.GearGroup == gearGroup);
            IMap map = foundMaps.SingleOrDefault();
            if (map != null)
            {
                // Every successful lookup resets the map's data, including the internal lookups
                // made while maps are being added.
                map.ResetMapData();
            }
            return map;
        }

        /// <summary>
        /// Works like AddFuelMap, with three differences. Empty gear groups and modes are not
        /// recorded in the distinct lists. Groups are typed "Ignition" whatever the map's own type
        /// is. All groups are found or created before any AddMap call.
        /// </summary>
        public void AddIgnitionMap(IMap map)
        {
            if (!string.IsNullOrEmpty(map.GearGroup))
            {
                if (!IgnitionMapGearGroups.Contains(map.GearGroup))
                {
                    IgnitionMapGearGroups.Add(map.GearGroup);
                }
            }
            if (!Cylinders.Contains(map.Cylinder))
            {
                Cylinders.Add(map.Cylinder);
            }
            if (!MapSelect.Contains(map.MapSelect))
            {
                MapSelect.Add(map.MapSelect);
            }
            if (!string.IsNullOrEmpty(map.MapMode))
            {
                if (!IgnitionMapModes.Contains(map.MapMode))
                {
                    IgnitionMapModes.Add(map.MapMode);
                }
            }

            // Add ignition map for all cylinders (per gear)
            GroupMap wildCardMap = GetIgnitionMap(map.MapSelect, map.MapMode, 0, map.GearGroup) as GroupMap;
            // For an empty gear group this key is (0, empty), the same as gearMap below, so both
            // resolve to one group object.
            if (wildCardMap == null)
            {
                wildCardMap = new GroupMap("Ignition", map.MapSelect, map.MapMode, 0, map.GearGroup);
                this.IgnitionMaps.Add(wildCardMap);
            }

            // Add per cylinder (all gears). A map with no gear group has that key itself and stands
            // for all gears of its cylinder, so no group is made beside it.
            IMap allGearsMap = string.IsNullOrEmpty(map.GearGroup) ? map : GetIgnitionMap(map.MapSelect, map.MapMode, map.Cylinder, string.Empty);
            // When the gear group is empty, allGearsMap is the map itself. The cast then yields
            // null unless the map is itself a GroupMap, so cylinderMap.AddMap is skipped.
            GroupMap cylinderMap = allGearsMap as GroupMap;
            if (allGearsMap == null)
            {
                cylinderMap = new GroupMap("Ignition", map.MapSelect, map.MapMode, map.Cylinder, string.Empty);
                this.IgnitionMaps.Add(cylinderMap);
            }

            // Add for all cylinders and all gears
            GroupMap gearMap = GetIgnitionMap(map.MapSelect, map.MapMode, 0, string.Empty) as GroupMap;
            if (gearMap == null)
            {
                gearMap = new GroupMap("Ignition", map.MapSelect, map.MapMode, 0, string.Empty);
                this.IgnitionMaps.Add(gearMap);
            }

            wildCardMap.AddMap(map);
            cylinderMap?.AddMap(map);
            gearMap.AddMap(map);
            // Add per cylinder and per gear
            IgnitionMaps.Add(map);
        }

        /// <summary>
        /// Matches like GetFuelMap but without a map type, so all ignition maps share one key
        /// space.
        /// </summary>
        public IMap GetIgnitionMap(int mapSelect, string mapMode, int cylinder, string gearGroup)
        {
            IEnumerable<IMap> foundMaps = IgnitionMaps.Where(map => map.MapSelect == mapSelect && map.MapMode == mapMode && map.Cylinder == cylinder && map.GearGroup == gearGroup);
            IMap map = foundMaps.SingleOrDefault();
            if (map != null)
            {
                map.ResetMapData();
            }
            return map;
        }

        /// <summary>
        /// Other maps are neither grouped nor checked for duplicates; only their type is recorded
        /// once.
        /// </summary>
        public void AddOtherMap(IMap map)
        {
            if (!OtherMapTypes.Contains(map.MapType))
            {
                OtherMapTypes.Add(map.MapType);
            }

            OtherMaps.Add(map);
        }

        /// <summary>
        /// Same matching, throwing and reset rules as GetFuelMap, over OtherMaps.
        /// </summary>
        public IMap GetOtherMap(string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup)
        {
            IEnumerable<IMap> foundMaps = OtherMaps.Where(map => map.MapType == mapType && map.MapSelect == mapSelect && map.MapMode == mapMode && map.Cylinder == cylinder && map.GearGroup == gearGroup);
            IMap map = foundMaps.SingleOrDefault();
            if (map != null)
            {
                map.ResetMapData();
            }
            return map;
        }

        /// <summary>
        /// Scans only maps of the given type and returns their distinct selects in first-seen
        /// order; an unknown type gives an empty list.
        /// </summary>
        public IList<int> GetMapSelectsForOtherMap(string mapType)
        {
            IList<int> mapSelects = new List<int>();
            IEnumerable<IMap> maps = OtherMaps.Where(map => map.MapType == mapType);
            foreach (IMap map in maps)
            {
                if (!mapSelects.Contains(map.MapSelect))
                {
                    mapSelects.Add(map.MapSelect);
                }
            }

            return mapSelects;
        }

        /// <summary>
        /// Same scan as GetMapSelectsForOtherMap, collecting distinct modes.
        /// </summary>
        public IList<string> GetMapModesForOtherMap(string mapType)
        {
            IList<string> mapModes = new List<string>();
            IEnumerable<IMap> maps = OtherMaps.Where(map => map.MapType == mapType);
            foreach (IMap map in maps)
            {
                if (!mapModes.Contains(map.MapMode))
                {
                    mapModes.Add(map.MapMode);
                }
            }

            return mapModes;
        }

        /// <summary>
        /// Same scan, collecting distinct cylinders.
        /// </summary>
        public IList<int> GetCylindersForOtherMap(string mapType)
        {
            IList<int> cylinders = new List<int>();
            IEnumerable<IMap> maps = OtherMaps.Where(map => map.MapType == mapType);
            foreach (IMap map in maps)
            {
                if (!cylinders.Contains(map.Cylinder))
                {
                    cylinders.Add(map.Cylinder);
                }
            }

            return cylinders;
        }

        /// <summary>
        /// Same scan, collecting distinct gear groups; an empty or null group is kept as a value of
        /// its own.
        /// </summary>
        public IList<string> GetGearGroupsForOtherMap(string mapType)
        {
            IList<string> gearGroups = new List<string>();
            IEnumerable<IMap> maps = OtherMaps.Where(map => map.MapType == mapType);
            foreach (IMap map in maps)
            {
                if (!gearGroups.Contains(map.GearGroup))
                {
                    gearGroups.Add(map.GearGroup);
                }
            }

            return gearGroups;
        }

        /// <summary>
        /// Returns a string representation of this binfile.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // string.Format writes a null part as empty text, so an unset field leaves extra
            // spaces rather than throwing.
            return string.Format("{0} {1} {2}", this.Manufacturer, this.Model, this.Year);
        }
	}
}
