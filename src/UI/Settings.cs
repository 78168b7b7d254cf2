using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using tormemex.com.Utilities;

namespace tormemex.com.UI
{
    public partial class Settings : FormBase
    {
        private bool _settingsApplied;

        /// <summary>
        /// An unrecognized or null tab name leaves the first tab, Fuel Map, selected. The tab is
        /// chosen before LoadSettings runs, so setting data cannot be lost by switching tabs.
        /// </summary>
        public Settings(string settingsTabFocus)
        {
            try
            {
                InitializeComponent();

                switch (settingsTabFocus)
                {
                    case "FuelMaps":
                        tabSettings.SelectedTab = tabFuelMaps;

                        break;
                    case "IgnitionMaps":
                        tabSettings.SelectedTab = tabIgnitionMaps;

                        break;
                    case "OtherMaps":
                        tabSettings.SelectedTab = tabOtherMaps;

                        break;
                    default:
                        break;
                }

                LoadSettings();
            }
            catch (Exception e)
            {
                // Exceptions here are handed to HandleException, so the form can still open with
                // controls not loaded.
                this.HandleException(e);
            }
        }

        #region Properties

        /// <summary>
        /// The caller reads this after the dialog closes to decide whether to reload settings. It
        /// stays false on Cancel.
        /// </summary>
        public bool SettingsApplied
        {
            get { return _settingsApplied; }
            set { _settingsApplied = value; }
        }

        #endregion

        /// <summary>
        /// This method is loads the form up with the current user settings.
        /// 
        /// <para>
        /// This form presents the user the option of changing the following settings:
        /// </para>
        /// <list type="number">
        /// <item>
        /// <term>Fuel/Ignition Maps Form Layout</term>
        /// <description>Indicates whether the user prefers to use the integrated 3D graphing experience or the 2D cluster map 
        /// experience to edit the fuel/ignition maps.</description>
        /// </item>
        /// <item>
        /// <term>Fuel Maps - Unify Cylinder Convergence</term>
        /// <description>Indicates whether the user prefers to unify all of their cylinder specific fuel maps to a single fuel map so that changes to one 
        /// map will move all cylinder specific maps to the same value.</description>
        /// </item>
        /// <item>
        /// <term>Fuel Maps - Unify Gear Group Convergence</term>
        /// <description>Indicates whether the user prefers to unify all of their gear group specific fuel maps to a single fuel map so that changes to one 
        /// map will move all gear group specific maps to the same value.</description>
        /// </item>
        /// <item>
        /// <term>Ignition Maps - Unify Cylinder Convergence</term>
        /// <description>Indicates whether the user prefers to unify all of their cylinder specific ignition maps to a single ignition map so that changes to one 
        /// map will move all cylinder specific maps to the same value.</description>
        /// </item>
        /// <item>
        /// <term>Ignition Maps - Unify Gear Group Convergence</term>
        /// <description>Indicates whether the user prefers to unify all of their gear group specific ignition maps to a single ignition map so that changes to one 
        /// map will move all gear group specific maps to the same value.</description>
        /// </item>
        /// <item>
        /// <term>Other Maps Form Layout</term>
        /// <description>Indicates whether the user prefers to use the integrated 3D graphing experience or the 2D cluster map 
        /// experience to edit miscellaneous maps.</description>
        /// </item>
        /// </list>
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                //fuel map form layout
                cbxFuelMapsFormLayout.DataSource = Setting.FormLayouts.ToArray<Setting>();
                // SelectedItem must be the same object instance found in FormLayouts, and ToArray
                // copies the references, not the objects. If the stored Id is unknown, GetSetting
                // throws; the remaining controls are then not loaded and the checkboxes keep their
                // designer defaults.
                cbxFuelMapsFormLayout.SelectedItem = Setting.GetSetting(Setting.FormLayouts, Setting.FuelMapsFormLayout);
                chkFuelMapsUnifyCylinderMaps.Checked = Setting.FuelMapsUnfiyCylinderMaps;
                chkFuelMapsUnifyGearGroupMaps.Checked = Setting.FuelMapsUnfiyGearGroupMaps;

                //ignition map form layout 
                cbxIgnitionMapsFormLayout.DataSource = Setting.FormLayouts.ToArray<Setting>();
                // Each combo box gets its own array, so selecting an item in one does not move the
                // others, which would happen if they were bound to the same list.
                cbxIgnitionMapsFormLayout.SelectedItem = Setting.GetSetting(Setting.FormLayouts, Setting.IgnitionMapsFormLayout);
                chkIgnitionMapsUnifyCyliderMaps.Checked = Setting.IgnitionMapsUnfiyCylinderMaps;
                chkIgnitionMapsUnifyGearGroupMaps.Checked = Setting.IgnitionMapsUnfiyGearGroupMaps;

                //other map form layout
                cbxOtherMapsFormLayout.DataSource = Setting.FormLayouts.ToArray<Setting>();
                // Setting SelectedItem fires SelectedIndexChanged, which fills in the description
                // label.
                cbxOtherMapsFormLayout.SelectedItem = Setting.GetSetting(Setting.FormLayouts, Setting.OtherMapsFormLayout);
                
            }
            catch (Exception e)
            {
                this.HandleException(e);
            }
        }

        /// <summary>
        /// This method is fired when the user clicks the OK button of the form.  The onclick event for
        /// the form is wired up in the designer.  The execution of this method simply retrieves the form values and saves
        /// them to the user properties table.  This will allow the user settings to persist across reboots of the application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The flag is raised before saving, so a failure partway through still reports that
            // settings were applied, even though some values may not have been saved.
            try
            {
                // Raise a flag indicating that user settings were changed so that the properties can be refreshed
                // in the main Ecu Editor form.

                this.SettingsApplied = true;

                //fuel map form layout
                Setting.FuelMapsFormLayout = ((Setting)cbxFuelMapsFormLayout.SelectedItem).Id;
                // Each property setter saves on its own, so a failure stops further saving but
                // keeps the values already written.
                Setting.FuelMapsUnfiyCylinderMaps = chkFuelMapsUnifyCylinderMaps.Checked;
                Setting.FuelMapsUnfiyGearGroupMaps = chkFuelMapsUnifyGearGroupMaps.Checked;

                //ignition map form layout 
                Setting.IgnitionMapsFormLayout = ((Setting)cbxIgnitionMapsFormLayout.SelectedItem).Id;
                Setting.IgnitionMapsUnfiyCylinderMaps = chkIgnitionMapsUnifyCyliderMaps.Checked;
                Setting.IgnitionMapsUnfiyGearGroupMaps = chkIgnitionMapsUnifyGearGroupMaps.Checked;

                //other map form layout
                Setting.OtherMapsFormLayout = ((Setting)cbxOtherMapsFormLayout.SelectedItem).Id;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }

            // The form closes even if saving threw an exception.
            this.Close();
        }

        private void cbxFuelMapsFormLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This can fire while DataSource is being bound, before LoadSettings picks the
                // stored item. The cast then reads whichever item is current at that moment.
                lblFuelMapFormLayoutDescription.Text = ((Setting)cbxFuelMapsFormLayout.SelectedItem).Description;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        private void cbxIgnitionMapsFormLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblIgnitionMapFormLayoutDescription.Text = ((Setting)cbxIgnitionMapsFormLayout.SelectedItem).Description;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        private void cbxOtherMapsFormLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblOtherMapsFormLayoutDescription.Text = ((Setting)cbxOtherMapsFormLayout.SelectedItem).Description;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Closes without saving and leaves SettingsApplied false.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }        
    }
}
