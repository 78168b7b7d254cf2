/*
 * Describes one selectable option (group, id, name and description). Through static members, it
 * also holds the fixed option lists and reads and writes the user's saved choices. Both static
 * lists build each entry's id from an enum value converted to int and then to text, so the form
 * layout ids are "0" and "1". GetSetting turns a stored id string back into its list entry. Each
 * static preference property reads from Properties.Settings.Default and, when given a different
 * value, writes it there and saves at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace tormemex.com.Utilities
{
    public class Setting
    {
        #region Constants

        /// <summary>
        /// Group label carried by every entry in the navigation method list.
        /// </summary>
        private const string _spreadsheetNavigationMethod = "Spreadsheet Navigation Method";
        /// <summary>
        /// Group label carried by every entry in the form layout list.
        /// </summary>
        private const string _fuelMapFormLayout = "Fuel Map Form Layout";


        #endregion

        #region Enumerations

        /// <summary>
        /// The members are numbered from 0 by default, so the first is 0 and the second is 1. Those
        /// numbers, as text, become the entry ids below.
        /// </summary>
        public enum ESpreadsheetNavigationMethods
        {
            ClassicExcel,
            ZeitronixStyle
        }

        /// <summary>
        /// Open3D is 0 and FullCluster2D is 1. A stored layout preference must hold one of these
        /// numbers as text for GetSetting to find it in FormLayouts.
        /// </summary>
        public enum EFormLayouts
        {
            Open3D,
            FullCluster2D
        }
        #endregion

        #region Variables

        /// <summary>
        /// Built once for the type. Each id is the enum value cast to int and converted to text, so
        /// the first entry gets the id "0".
        /// </summary>
        private static IList<Setting> _spreadsheetNavigationMethods = new List<Setting>() 
        {
            new Setting(_spreadsheetNavigationMethod, ((int)ESpreadsheetNavigationMethods.ClassicExcel).ToString(), "Classic Excel Navigation", @"Use the traditional Excel 2007 spreadsheet behavior when moving between cells."),
            new Setting(_spreadsheetNavigationMethod, ((int)ESpreadsheetNavigationMethods.ZeitronixStyle).ToString(), "Zeitronix Style Navigation", @"Use the Zeitronix Autoron spreadsheet behavior when moving between cells.  This method automatically calculates the delta between the original and current cell values after every keystroke.  Traditional methods calculated the delta between cells when leaving the cell.")
        };

        /// <summary>
        /// The order of these entries sets the order of any combo box bound to FormLayouts.
        /// </summary>
        private static IList<Setting> _formLayouts = new List<Setting>()
        {
            new Setting(_fuelMapFormLayout, ((int)EFormLayouts.Open3D).ToString(), "Integrated 3D Map Form Layout", @"Use the 3D editing form layout when modifying map data values."),
            new Setting(_fuelMapFormLayout, ((int)EFormLayouts.FullCluster2D).ToString(), "2D Cluster Map Form Layout", @"Use the 2D clustered maps that reside in the tabs of the fuel map form.")
        };

        #endregion

        #region Properties

        /// <summary>
        /// Returns the first entry whose Id equals the given text. First throws
        /// InvalidOperationException when nothing matches, for example a stored layout of "2"
        /// looked up in FormLayouts.
        /// </summary>
        public static Setting GetSetting(IList<Setting> settings, string setting)
        {
            return settings.Where(s => s.Id.Equals(setting)).First();
        }

        /// <summary>
        /// Returns the shared static list itself rather than a copy, so changes made through it are
        /// seen by every user of the list.
        /// </summary>
        public static IList<Setting> SpreadsheetNavigationMethods
        {
            get { return _spreadsheetNavigationMethods; }
        }

        public static IList<Setting> FormLayouts
        {
            get { return _formLayouts; }
        }

        /// <summary>
        /// The setter compares before writing and saves only when the value changed, so assigning
        /// the current value triggers no save. The other preference properties below follow the
        /// same pattern.
        /// </summary>
        public static string FuelMapsFormLayout
        {
            get 
            { 
                return Properties.Settings.Default.FuelMapFormLayout; 
            }
            set 
            { 
                if(Properties.Settings.Default.FuelMapFormLayout != value)
                {
                    Properties.Settings.Default.FuelMapFormLayout = value;
                    // Save persists the settings, so the choice is still there after the
                    // application restarts.
                    Properties.Settings.Default.Save();
                }
            }
        }

        public static bool FuelMapsUnfiyCylinderMaps 
        {
            get 
            { 
                return Properties.Settings.Default.FuelMapUnifyCylinder; 
            }
            set 
            { 
                if (Properties.Settings.Default.FuelMapUnifyCylinder != value)
                {
                    Properties.Settings.Default.FuelMapUnifyCylinder = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        public static bool FuelMapsUnfiyGearGroupMaps 
        {
            get 
            { 
                return Properties.Settings.Default.FuelMapUnifyGearGroup; 
            }
            set 
            { 
                if (Properties.Settings.Default.FuelMapUnifyGearGroup != value)
                {
                    Properties.Settings.Default.FuelMapUnifyGearGroup = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        public static string IgnitionMapsFormLayout
        {
            get 
            { 
                return Properties.Settings.Default.IgnitionMapFormLayout; 
            }
            set 
            { 
                if (Properties.Settings.Default.IgnitionMapFormLayout != value)
                {
                    Properties.Settings.Default.IgnitionMapFormLayout = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        public static bool IgnitionMapsUnfiyCylinderMaps 
        {
            get 
            { 
                return Properties.Settings.Default.IgnitionMapUnifyCylinder; 
            }
            set 
            { 
                if (Properties.Settings.Default.IgnitionMapUnifyCylinder != value)
                {
                    Properties.Settings.Default.IgnitionMapUnifyCylinder = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        public static bool IgnitionMapsUnfiyGearGroupMaps 
        {
            get 
            { 
                return Properties.Settings.Default.IgnitionMapUnifyGearGroup; 
            }
            set 
            { 
                if (Properties.Settings.Default.IgnitionMapUnifyGearGroup != value)
                {
                    Properties.Settings.Default.IgnitionMapUnifyGearGroup = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        public static string OtherMapsFormLayout 
        {
            get
            {
                return Properties.Settings.Default.OtherMapFormLayout;
            }
            set
            {
                if (Properties.Settings.Default.OtherMapFormLayout != value)
                {
                    Properties.Settings.Default.OtherMapFormLayout = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        /// <summary>
        /// Stores the four texts as given, without any checks.
        /// </summary>
        public Setting(string settingGroup, string id, string name, string description)
        {
            SettingGroup = settingGroup;
            Id = id;
            Name = name;
            Description = description;
        }

        #region Properties
        public string SettingGroup { get; set; }
        /// <summary>
        /// GetSetting matches on this text, and the preference properties store it.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        #endregion

    }
}
