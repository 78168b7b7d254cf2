namespace tormemex.com.UI
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Cancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabFuelMaps = new System.Windows.Forms.TabPage();
            this.chkFuelMapsUnifyGearGroupMaps = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkFuelMapsUnifyCylinderMaps = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFuelMapFormLayoutDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxFuelMapsFormLayout = new System.Windows.Forms.ComboBox();
            this.tabIgnitionMaps = new System.Windows.Forms.TabPage();
            this.lblIgnitionMapFormLayoutDescription = new System.Windows.Forms.Label();
            this.chkIgnitionMapsUnifyGearGroupMaps = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkIgnitionMapsUnifyCyliderMaps = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxIgnitionMapsFormLayout = new System.Windows.Forms.ComboBox();
            this.tabOtherMaps = new System.Windows.Forms.TabPage();
            this.lblOtherMapsFormLayoutDescription = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxOtherMapsFormLayout = new System.Windows.Forms.ComboBox();
            this.tabSettings.SuspendLayout();
            this.tabFuelMaps.SuspendLayout();
            this.tabIgnitionMaps.SuspendLayout();
            this.tabOtherMaps.SuspendLayout();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(724, 52);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(724, 22);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tabFuelMaps);
            this.tabSettings.Controls.Add(this.tabIgnitionMaps);
            this.tabSettings.Controls.Add(this.tabOtherMaps);
            this.tabSettings.Location = new System.Drawing.Point(-3, 0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(721, 306);
            this.tabSettings.TabIndex = 0;
            // 
            // tabFuelMaps
            // 
            this.tabFuelMaps.Controls.Add(this.chkFuelMapsUnifyGearGroupMaps);
            this.tabFuelMaps.Controls.Add(this.label3);
            this.tabFuelMaps.Controls.Add(this.chkFuelMapsUnifyCylinderMaps);
            this.tabFuelMaps.Controls.Add(this.label2);
            this.tabFuelMaps.Controls.Add(this.lblFuelMapFormLayoutDescription);
            this.tabFuelMaps.Controls.Add(this.label1);
            this.tabFuelMaps.Controls.Add(this.cbxFuelMapsFormLayout);
            this.tabFuelMaps.Location = new System.Drawing.Point(4, 22);
            this.tabFuelMaps.Name = "tabFuelMaps";
            this.tabFuelMaps.Padding = new System.Windows.Forms.Padding(3);
            this.tabFuelMaps.Size = new System.Drawing.Size(713, 280);
            this.tabFuelMaps.TabIndex = 0;
            this.tabFuelMaps.Text = "Fuel Map";
            this.tabFuelMaps.UseVisualStyleBackColor = true;
            // 
            // chkFuelMapsUnifyGearGroupMaps
            // 
            this.chkFuelMapsUnifyGearGroupMaps.AutoSize = true;
            this.chkFuelMapsUnifyGearGroupMaps.Location = new System.Drawing.Point(128, 57);
            this.chkFuelMapsUnifyGearGroupMaps.Name = "chkFuelMapsUnifyGearGroupMaps";
            this.chkFuelMapsUnifyGearGroupMaps.Size = new System.Drawing.Size(15, 14);
            this.chkFuelMapsUnifyGearGroupMaps.TabIndex = 6;
            this.chkFuelMapsUnifyGearGroupMaps.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Unify Gear Group Maps";
            // 
            // chkFuelMapsUnifyCylinderMaps
            // 
            this.chkFuelMapsUnifyCylinderMaps.AutoSize = true;
            this.chkFuelMapsUnifyCylinderMaps.Location = new System.Drawing.Point(128, 40);
            this.chkFuelMapsUnifyCylinderMaps.Name = "chkFuelMapsUnifyCylinderMaps";
            this.chkFuelMapsUnifyCylinderMaps.Size = new System.Drawing.Size(15, 14);
            this.chkFuelMapsUnifyCylinderMaps.TabIndex = 4;
            this.chkFuelMapsUnifyCylinderMaps.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Unify Cylinder Maps";
            // 
            // lblFuelMapFormLayoutDescription
            // 
            this.lblFuelMapFormLayoutDescription.AutoSize = true;
            this.lblFuelMapFormLayoutDescription.Location = new System.Drawing.Point(253, 15);
            this.lblFuelMapFormLayoutDescription.Name = "lblFuelMapFormLayoutDescription";
            this.lblFuelMapFormLayoutDescription.Size = new System.Drawing.Size(10, 13);
            this.lblFuelMapFormLayoutDescription.TabIndex = 2;
            this.lblFuelMapFormLayoutDescription.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Form Layout";
            // 
            // cbxFuelMapsFormLayout
            // 
            this.cbxFuelMapsFormLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFuelMapsFormLayout.FormattingEnabled = true;
            this.cbxFuelMapsFormLayout.Location = new System.Drawing.Point(127, 12);
            this.cbxFuelMapsFormLayout.Name = "cbxFuelMapsFormLayout";
            this.cbxFuelMapsFormLayout.Size = new System.Drawing.Size(121, 21);
            this.cbxFuelMapsFormLayout.TabIndex = 0;
            this.cbxFuelMapsFormLayout.SelectedIndexChanged += new System.EventHandler(this.cbxFuelMapsFormLayout_SelectedIndexChanged);
            // 
            // tabIgnitionMaps
            // 
            this.tabIgnitionMaps.Controls.Add(this.lblIgnitionMapFormLayoutDescription);
            this.tabIgnitionMaps.Controls.Add(this.chkIgnitionMapsUnifyGearGroupMaps);
            this.tabIgnitionMaps.Controls.Add(this.label4);
            this.tabIgnitionMaps.Controls.Add(this.chkIgnitionMapsUnifyCyliderMaps);
            this.tabIgnitionMaps.Controls.Add(this.label5);
            this.tabIgnitionMaps.Controls.Add(this.label6);
            this.tabIgnitionMaps.Controls.Add(this.cbxIgnitionMapsFormLayout);
            this.tabIgnitionMaps.Location = new System.Drawing.Point(4, 22);
            this.tabIgnitionMaps.Name = "tabIgnitionMaps";
            this.tabIgnitionMaps.Padding = new System.Windows.Forms.Padding(3);
            this.tabIgnitionMaps.Size = new System.Drawing.Size(713, 280);
            this.tabIgnitionMaps.TabIndex = 1;
            this.tabIgnitionMaps.Text = "Ignition Maps";
            this.tabIgnitionMaps.UseVisualStyleBackColor = true;
            // 
            // lblIgnitionMapFormLayoutDescription
            // 
            this.lblIgnitionMapFormLayoutDescription.AutoSize = true;
            this.lblIgnitionMapFormLayoutDescription.Location = new System.Drawing.Point(253, 15);
            this.lblIgnitionMapFormLayoutDescription.Name = "lblIgnitionMapFormLayoutDescription";
            this.lblIgnitionMapFormLayoutDescription.Size = new System.Drawing.Size(10, 13);
            this.lblIgnitionMapFormLayoutDescription.TabIndex = 13;
            this.lblIgnitionMapFormLayoutDescription.Text = "-";
            // 
            // chkIgnitionMapsUnifyGearGroupMaps
            // 
            this.chkIgnitionMapsUnifyGearGroupMaps.AutoSize = true;
            this.chkIgnitionMapsUnifyGearGroupMaps.Location = new System.Drawing.Point(128, 57);
            this.chkIgnitionMapsUnifyGearGroupMaps.Name = "chkIgnitionMapsUnifyGearGroupMaps";
            this.chkIgnitionMapsUnifyGearGroupMaps.Size = new System.Drawing.Size(15, 14);
            this.chkIgnitionMapsUnifyGearGroupMaps.TabIndex = 12;
            this.chkIgnitionMapsUnifyGearGroupMaps.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(118, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Unify Gear Group Maps";
            // 
            // chkIgnitionMapsUnifyCyliderMaps
            // 
            this.chkIgnitionMapsUnifyCyliderMaps.AutoSize = true;
            this.chkIgnitionMapsUnifyCyliderMaps.Location = new System.Drawing.Point(128, 40);
            this.chkIgnitionMapsUnifyCyliderMaps.Name = "chkIgnitionMapsUnifyCyliderMaps";
            this.chkIgnitionMapsUnifyCyliderMaps.Size = new System.Drawing.Size(15, 14);
            this.chkIgnitionMapsUnifyCyliderMaps.TabIndex = 10;
            this.chkIgnitionMapsUnifyCyliderMaps.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Unify Cylinder Maps";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Form Layout";
            // 
            // cbxIgnitionMapsFormLayout
            // 
            this.cbxIgnitionMapsFormLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIgnitionMapsFormLayout.FormattingEnabled = true;
            this.cbxIgnitionMapsFormLayout.Location = new System.Drawing.Point(127, 12);
            this.cbxIgnitionMapsFormLayout.Name = "cbxIgnitionMapsFormLayout";
            this.cbxIgnitionMapsFormLayout.Size = new System.Drawing.Size(121, 21);
            this.cbxIgnitionMapsFormLayout.TabIndex = 7;
            this.cbxIgnitionMapsFormLayout.SelectedIndexChanged += new System.EventHandler(this.cbxIgnitionMapsFormLayout_SelectedIndexChanged);
            // 
            // tabOtherMaps
            // 
            this.tabOtherMaps.Controls.Add(this.lblOtherMapsFormLayoutDescription);
            this.tabOtherMaps.Controls.Add(this.label8);
            this.tabOtherMaps.Controls.Add(this.cbxOtherMapsFormLayout);
            this.tabOtherMaps.Location = new System.Drawing.Point(4, 22);
            this.tabOtherMaps.Name = "tabOtherMaps";
            this.tabOtherMaps.Size = new System.Drawing.Size(713, 280);
            this.tabOtherMaps.TabIndex = 2;
            this.tabOtherMaps.Text = "Other Maps";
            this.tabOtherMaps.UseVisualStyleBackColor = true;
            // 
            // lblOtherMapsFormLayoutDescription
            // 
            this.lblOtherMapsFormLayoutDescription.AutoSize = true;
            this.lblOtherMapsFormLayoutDescription.Location = new System.Drawing.Point(253, 15);
            this.lblOtherMapsFormLayoutDescription.Name = "lblOtherMapsFormLayoutDescription";
            this.lblOtherMapsFormLayoutDescription.Size = new System.Drawing.Size(10, 13);
            this.lblOtherMapsFormLayoutDescription.TabIndex = 16;
            this.lblOtherMapsFormLayoutDescription.Text = "-";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Form Layout";
            // 
            // cbxOtherMapsFormLayout
            // 
            this.cbxOtherMapsFormLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOtherMapsFormLayout.FormattingEnabled = true;
            this.cbxOtherMapsFormLayout.Location = new System.Drawing.Point(127, 12);
            this.cbxOtherMapsFormLayout.Name = "cbxOtherMapsFormLayout";
            this.cbxOtherMapsFormLayout.Size = new System.Drawing.Size(121, 21);
            this.cbxOtherMapsFormLayout.TabIndex = 14;
            this.cbxOtherMapsFormLayout.SelectedIndexChanged += new System.EventHandler(this.cbxOtherMapsFormLayout_SelectedIndexChanged);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 309);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabSettings);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.tabSettings.ResumeLayout(false);
            this.tabFuelMaps.ResumeLayout(false);
            this.tabFuelMaps.PerformLayout();
            this.tabIgnitionMaps.ResumeLayout(false);
            this.tabIgnitionMaps.PerformLayout();
            this.tabOtherMaps.ResumeLayout(false);
            this.tabOtherMaps.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tabFuelMaps;
        private System.Windows.Forms.TabPage tabIgnitionMaps;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxFuelMapsFormLayout;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Label lblFuelMapFormLayoutDescription;
        private System.Windows.Forms.CheckBox chkFuelMapsUnifyCylinderMaps;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkFuelMapsUnifyGearGroupMaps;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkIgnitionMapsUnifyGearGroupMaps;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkIgnitionMapsUnifyCyliderMaps;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbxIgnitionMapsFormLayout;
        private System.Windows.Forms.Label lblIgnitionMapFormLayoutDescription;
        private System.Windows.Forms.TabPage tabOtherMaps;
        private System.Windows.Forms.Label lblOtherMapsFormLayoutDescription;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbxOtherMapsFormLayout;
    }
}
