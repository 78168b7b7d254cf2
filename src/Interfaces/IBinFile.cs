using System;
using System.Collections.Generic;

namespace tormemex.com.Interfaces
{
    /// <summary>
    /// Describes how a BinFileSetting is presented to the user.
    /// </summary>
    public enum BinFileSettingType
    {
        Boolean,
        List,
        Button
    }

    /// <summary>
    /// A loaded controller image. It owns the bytes that maps read and write, and the unit
    /// conversions for them.
    /// </summary>
    public interface IBinFile
    {
        //Identifier
        string ECUID
        {
            get;
        }

        string Manufacturer
        {
            get;
        }

        string Model
        {
            get;
        }

        string Year
        {
            get;
        }

        string FilePath
        {
            get;
            set;
        }

        //Binary data
        byte[] BinaryData
        {
            // Maps address this array by absolute location through the accessors below.
            get;
            set;
        }

        IList<IMap> FuelMaps
        {
            get;
        }

        IList<IMap> TPSFuelMaps
        {
            get;
        }

        IList<IMap> IAPFuelMaps
        {
            get;
        }

        IList<string> FuelMapTypes
        {
            get;
        }

        IList<string> OtherMapTypes
        {
            get;
        }
        
        IList<string> FuelMapGearGroups
        {
            get;
        }

        IList<string> IgnitionMapGearGroups
        {
            get;
        }

        IList<int> MapSelect
        {
            get;
        }

        IList<string> FuelMapModes
        {
            get;
        }

        IList<string> IgnitionMapModes
        {
            get;
        }

        IList<int> Cylinders
        {
            get;
        }

        IList<BinFileSetting> BinFileSettings
        {
            get;
        }

        //Load a bin file from file path
        void Load(string filePath);

        //Load a bin file from binary data
        //Useful in WorkspaceManager to load new bin file from an old one
        void Load(byte[] binFileData);

        //Load a bin file from an empty file
        //Useful in WorkspaceManager to create new bin files
        void LoadNew();

        //Save a bin file to the last saved file path (if possible)
        void Save();

        //Save a bin file to file path
        void SaveAs(string filePath);

        //Check if the given binary data is the same as this bin file.
        bool CheckECUID(byte[] binFileData);

        //Binary data access
        byte GetByte(int location);
        /// <summary>
        /// These multi-byte accessors exist alongside GetByte. The tables in this editor use only
        /// single bytes.
        /// </summary>
        int GetHalfWord(int location);
        int GetWord(int location);
        /// <summary>
        /// SetByte takes a byte, so callers must bring values into 0..255 before the cast.
        /// </summary>
        void SetByte(int location, byte value);
        void SetHalfWord(int location, int value);
        void SetWord(int location, int value);

        //Convert a value back and forth from binary data to unit or percentage.
        //Use these methods to perform value conversions since variables (i.e. conversion factor, linear offset, etc.)
        //can change from bin file to bin file.
        double ConvertTPSValue(int value);
        /// <summary>
        /// These conversions are read-only, with no matching Revert, so the values they scale are
        /// not written back through this interface.
        /// </summary>
        double ConvertIAPValue(int value);
        double ConvertRPMValue(int value);
        double ConvertIgnitionValue(int value);
        /// <summary>
        /// Each Revert returns int and is meant to invert its Convert. The result may fall outside
        /// the stored range, and callers clamp it.
        /// </summary>
        int RevertIgnitionValue(double value);
        double ConvertSTPPositionValue(int value);
        int RevertSTPPositionValue(double value);
        /// <summary>
        /// This pair scales secondary-throttle fuel cells.
        /// </summary>
        double ConvertSTPFuelValue(int value);
        int RevertSTPFuelValue(double value);
        /// <summary>
        /// This pair scales injector balance cells.
        /// </summary>
        double ConvertInjectorBalanceValue(int value);
        int RevertInjectorBalanceValue(double value);

        //Get maps
        //Use these methods to get maps since OEM and aftermarket maps will not be selected from different means.
        IMap GetFuelMap(string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup);
        /// <summary>
        /// Ignition maps take no map type, unlike fuel and other maps.
        /// </summary>
        IMap GetIgnitionMap(int mapSelect, string mapMode, int cylinder, string gearGroup);
        IMap GetOtherMap(string mapType, int mapSelect, string mapMode, int cylinder, string gearGroup);

        //Get modifiable map properties
        IList<int> GetMapSelectsForOtherMap(string mapType);
        IList<string> GetMapModesForOtherMap(string mapType);
        IList<int> GetCylindersForOtherMap(string mapType);
        IList<string> GetGearGroupsForOtherMap(string mapType);
    }
}
