/*
 * Shows a dialog with one control for each bin file setting: a check box for Boolean settings, a
 * labelled drop-down list for List settings and a button for Button settings; settings of other
 * types get no control. Each control's Name holds the setting's index in BinFile.BinFileSettings.
 * The shared event handlers parse that Name back to find the setting and pass the new value to its
 * SetValue delegate. Hovering over a control shows its description in the help label at the
 * bottom, which is repositioned on load and resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using tormemex.com.Interfaces;

namespace tormemex.com.UI
{
    public class AdvancedSettings : FormBase
    {
        /// <summary>
        /// Check boxes and drop-down lists stack in this panel; buttons go in the panel beside it.
        /// </summary>
        private FlowLayoutPanel flpBinFileSettings;
        private FlowLayoutPanel flpBinFileSettingButtons;
        private Label lblHelpText;
        /// <summary>
        /// Disposes the container that holds the tooltip before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.flpBinFileSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.flpBinFileSettingButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // flpBinFileSettings
            // 
            this.flpBinFileSettings.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpBinFileSettings.Location = new System.Drawing.Point(7, 6);
            this.flpBinFileSettings.Margin = new System.Windows.Forms.Padding(0);
            this.flpBinFileSettings.Name = "flpBinFileSettings";
            this.flpBinFileSettings.Size = new System.Drawing.Size(279, 327);
            this.flpBinFileSettings.TabIndex = 0;
            // 
            // flpBinFileSettingButtons
            // 
            this.flpBinFileSettingButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpBinFileSettingButtons.Location = new System.Drawing.Point(292, 6);
            this.flpBinFileSettingButtons.Name = "flpBinFileSettingButtons";
            this.flpBinFileSettingButtons.Size = new System.Drawing.Size(225, 327);
            this.flpBinFileSettingButtons.TabIndex = 2;
            // 
            // lblHelpText
            // 
            this.lblHelpText.Location = new System.Drawing.Point(7, 404);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(510, 83);
            this.lblHelpText.TabIndex = 3;
            this.lblHelpText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // AdvancedSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 487);
            this.Controls.Add(this.lblHelpText);
            this.Controls.Add(this.flpBinFileSettingButtons);
            this.Controls.Add(this.flpBinFileSettings);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedSettings";
            this.Text = "Advanced Settings";
            this.Load += new System.EventHandler(this.AdvancedSettings_Load);
            this.Resize += new System.EventHandler(this.AdvancedSettings_Resize);
            this.ResumeLayout(false);

        }

        #region Properties
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        public AdvancedSettings(System.Windows.Forms.Form parentForm, IBinFile binFile, IBinFile compareBinFile)
            : base(parentForm, binFile, compareBinFile)
        {
            InitializeComponent();

            // The tooltip goes into components, so that it is disposed with the dialog.
            components = new Container();
            ToolTip tooltip = new ToolTip(components);
            tooltip.AutoPopDelay = 10000;

            // The index i becomes each control's Name, so BinFileSettings must keep the same order
            // while the dialog is open.
            for (int i = 0; i < BinFile.BinFileSettings.Count; i++)
            {
                BinFileSetting binFileSetting = BinFile.BinFileSettings[i];
                            
                if (binFileSetting.BinFileSettingType == BinFileSettingType.Boolean)
                {
                    CheckBox cbox = new CheckBox();
                    cbox.Name = i.ToString();
                    cbox.Text = binFileSetting.Text;
                    // GetValue must return a bool for a Boolean setting, or the cast throws while
                    // the dialog is being built.
                    cbox.Checked = (bool)binFileSetting.GetValue();
                    cbox.CheckedChanged += new EventHandler(BinSettingBoolean_CheckChanged);
                    cbox.MouseEnter += new EventHandler(Control_MouseEnter);
                    cbox.MouseLeave += new EventHandler(Control_MouseLeave);
                    SetControlHelpText(cbox, binFileSetting.Description);

                    tooltip.SetToolTip(cbox, binFileSetting.Description);
                    flpBinFileSettings.Controls.Add(cbox);
                }
                else if (binFileSetting.BinFileSettingType == BinFileSettingType.List)
                {
                    FlowLayoutPanel innerFlp = new FlowLayoutPanel();
                    innerFlp.Width = flpBinFileSettings.Width - 20;
                    innerFlp.Height = 30;
                    innerFlp.FlowDirection = FlowDirection.LeftToRight;
                    innerFlp.Margin = new Padding(0);
                    innerFlp.Padding = new Padding(0);

                    Label label = new Label();
                    label.Left = 0;
                    label.Text = binFileSetting.Text;
                    label.TextAlign = ContentAlignment.BottomLeft;

                    innerFlp.Controls.Add(label);

                    ComboBox comboBox = new ComboBox();
                    comboBox.Left = 0;
                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox.Name = i.ToString();
                    comboBox.MouseEnter += new EventHandler(Control_MouseEnter);
                    comboBox.MouseLeave += new EventHandler(Control_MouseLeave);
                    SetControlHelpText(comboBox, binFileSetting.Description);
                    tooltip.SetToolTip(comboBox, binFileSetting.Description);

                    // The current value is matched to the list by its text; with no match nothing
                    // is selected, and with duplicate entries the last match is selected.
                    string value = binFileSetting.GetValue().ToString();
                    for (int j = 0; j < binFileSetting.Values.Count; j++)
                    {
                        comboBox.Items.Add(binFileSetting.Values[j]);
                        if (comboBox.Items[j].ToString() == value)
                        {
                            comboBox.SelectedIndex = j;
                        }
                    }
                    // The current entry is selected before the handler is attached, so it is not
                    // written back through SetValue.
                    comboBox.SelectedIndexChanged += new EventHandler(BinFileSettingList_SelectedIndexChanged);
                    innerFlp.Controls.Add(comboBox);
                    flpBinFileSettings.Controls.Add(innerFlp);
                }
                else if (binFileSetting.BinFileSettingType == BinFileSettingType.Button)
                {
                    Button button = new Button();
                    button.Name = i.ToString();
                    button.Text = binFileSetting.Text;
                    button.AutoSize = true;
                    button.Click += new EventHandler(BinSettingButton_Click);
                    button.MouseEnter += new EventHandler(Control_MouseEnter);
                    button.MouseLeave += new EventHandler(Control_MouseLeave);
                    SetControlHelpText(button, binFileSetting.Description);
                    tooltip.SetToolTip(button, binFileSetting.Description);
                    flpBinFileSettingButtons.Controls.Add(button);
                }
            }
        }
        #endregion

        #region methods

        #region BinFileSetting event handlers
        protected void BinFileSettingList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception from parsing the Name, the lookup or SetValue goes to HandleException
            // instead of escaping the event.
            try
            {
                ComboBox comboBox = (ComboBox)sender;
                int index = Int32.Parse(comboBox.Name);
                BinFileSetting binFileSetting = BinFile.BinFileSettings[index];
                // List settings receive the selected entry's text, the same form that GetValue's
                // result was matched against when the list was filled.
                binFileSetting.SetValue(comboBox.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        protected void BinSettingButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Button button = (Button)sender;
                int index = Int32.Parse(button.Name);
                BinFileSetting binFileSetting = BinFile.BinFileSettings[index];
                // A button has no value to pass, so SetValue is called with null on each click.
                binFileSetting.SetValue(null);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        protected void BinSettingBoolean_CheckChanged(object sender, System.EventArgs e)
        {
            try
            {
                CheckBox checkBox = (CheckBox)sender;
                int index = Int32.Parse(checkBox.Name);
                BinFileSetting binFileSetting = BinFile.BinFileSettings[index];
                // Boolean settings receive the new checked state as a boxed bool.
                binFileSetting.SetValue(checkBox.Checked);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        protected void Control_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                lblHelpText.Text = GetControlHelpText((Control)sender);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        protected void Control_MouseLeave(object sender, EventArgs e)
        {
            // Clearing the text keeps the help visible only while the mouse is over a control.
            lblHelpText.Text = "";
        }
        #endregion

        private void AdvancedSettings_Resize(object sender, System.EventArgs e)
        {
            try
            {
                ResizeFormLayout();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        private void ResizeFormLayout()
        {
            // Keeps the help label 45 pixels above the form's bottom edge: with a form height of
            // 526 and a label height of 83, its top is 398; its width follows the form less 20.
            this.lblHelpText.Top = this.Height - this.lblHelpText.Height - 45;
            this.lblHelpText.Width = this.Width - 20;
        }
        private void AdvancedSettings_Load(object sender, EventArgs e)
        {
            // Runs the same layout once on load, so the label is placed before any resize happens.
            ResizeFormLayout();
        }
        #endregion
    }
}
