/*
 * Defines a simple record of id, name and description, along with a fixed list of form layout
 * choices. Static properties read and write the map form preferences through Registry under dotted
 * key names. GetSetting finds an entry in such a list by its id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace tormemex.com.Utilities
{
    public class Setting
    {
        #region Properties
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        #endregion

        #region constructors
        public Setting(int id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns only the name, so list controls that display items through ToString show the
        /// name.
        /// </summary>
        public override string ToString()
        {            
            return Name;
        }
        #endregion

        #region Static properties
        /// <summary>
        /// Built on the first read of FormLayouts and then shared by every caller, so a change to
        /// the list is seen by all of them.
        /// </summary>
        private static IList<Setting> _formLayouts = null;

        public static IList<Setting> FormLayouts
        {
            get
            {
                if (_formLayouts == null)
                {
                    _formLayouts = new List<Setting>();
                    // The ids 0, 1 and 2 follow the order of the list, so each id is also the
                    // entry's index.
                    _formLayouts.Add(new Setting(0, "Stacked", "Displays Map Grid and 3D Map Chart stacked with a button used to switch between them"));
                    _formLayouts.Add(new Setting(1, "Horizontal", "Displays Map Grid beside 3D Chart with a adjustable splitter to resize the regions"));
                    _formLayouts.Add(new Setting(2, "Vertical", "Displays Map Grid above 3D Chart with a adjustable splitter to resize the regions"));
                }
                return _formLayouts;
            }
        }

        /// <summary>
        /// Each property reads or writes through Registry on every access, with nothing cached
        /// here; the key string is the only link between getter and setter, so both must use the
        /// same text.
        /// </summary>
        public static bool FuelMapsUnfiyCylinderMaps
        {
            get
            {
                return Registry.GetBoolValue("FuelMaps.UnifyCylinderMaps");
            }
            set
            {
                Registry.SetBoolValue("FuelMaps.UnifyCylinderMaps", value);
            }
        }
        public static bool FuelMapsUnfiyGearGroupMaps
        {
            get
            {
                return Registry.GetBoolValue("FuelMaps.UnifyGearGroupMaps");
            }
            set
            {
                Registry.SetBoolValue("FuelMaps.UnifyGearGroupMaps", value);
            }
        }
        /// <summary>
        /// Fuel, ignition and other map forms each keep their own splitter distance and layout
        /// under separate keys.
        /// </summary>
        public static int FuelMapsSplitterDistance
        {
            get
            {
                return Registry.GetIntValue("FuelMaps.SplitterDistance");
            }
            set
            {
                Registry.SetIntValue("FuelMaps.SplitterDistance", value);
            }
        }
        public static int FuelMapsFormLayout
        {
            get
            {
                return Registry.GetIntValue("FuelMaps.FormLayout");
            }
            set
            {
                Registry.SetIntValue("FuelMaps.FormLayout", value);
            }
        }

        public static bool IgnitionMapsUnfiyCylinderMaps
        {
            get
            {
                return Registry.GetBoolValue("IgnitionMaps.UnifyCylinderMaps");
            }
            set
            {
                Registry.SetBoolValue("IgnitionMaps.UnifyCylinderMaps", value);
            }
        }
        public static bool IgnitionMapsUnfiyGearGroupMaps
        {
            get
            {
                return Registry.GetBoolValue("IgnitionMaps.UnifyGearGroupMaps");
            }
            set
            {
                Registry.SetBoolValue("IgnitionMaps.UnifyGearGroupMaps", value);
            }
        }
        public static int IgnitionMapsSplitterDistance
        {
            get
            {
                return Registry.GetIntValue("IgnitionMaps.SplitterDistance");
            }
            set
            {
                Registry.SetIntValue("IgnitionMaps.SplitterDistance", value);
            }
        }
        public static int IgnitionMapsFormLayout
        {
            get
            {
                return Registry.GetIntValue("IgnitionMaps.FormLayout");
            }
            set
            {
                Registry.SetIntValue("IgnitionMaps.FormLayout", value);
            }
        }

        public static int OtherMapsFormLayout
        {
            get
            {
                return Registry.GetIntValue("OtherMaps.FormLayout");
            }
            set
            {
                Registry.SetIntValue("OtherMaps.FormLayout", value);
            }
        }
        public static int OtherMapsSplitterDistance
        {
            get
            {
                return Registry.GetIntValue("OtherMaps.SplitterDistance");
            }
            set
            {
                Registry.SetIntValue("OtherMaps.SplitterDistance", value);
            }
        }
        

        #endregion

        #region Static Methods
        /// <summary>
        /// Returns the first entry whose Id equals id, or null when the list is empty or holds no
        /// such id; with duplicate ids, the earlier entry wins.
        /// </summary>
        public static Setting GetSetting(IList<Setting> settings, int id)
        {
            // The query runs only when FirstOrDefault is called, and it stops at the first match.
            var query = from Setting setting in settings
                        where setting.Id == id
                        select setting;
            return query.FirstOrDefault();
        }
        #endregion
    }
    
}
