/*
 * Edits one number. Value fills the text box and parses it back, and Enter and Escape run the OK
 * and Cancel handlers through AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;

namespace tormemex.com.UI
{
    /// <summary>
    /// Dialog behind the S key: shows the first selected cell's value for editing. ApplyValues is
    /// true only when the user confirms with OK.
    /// </summary>
    public class MapSelectedValueEditor : FormBase
    {
        private TextBox txtValue;
        private Button btnOK;
        private Button btnCancel;

        public MapSelectedValueEditor()
        {
            InitializeComponent();
        }

        public double Value
        {
            // The text is parsed with the current culture, so under a culture that writes a
            // decimal comma "39,5" reads as 39.5. Text that does not parse throws FormatException
            // to the caller.
            get { return double.Parse(txtValue.Text); }
            set { txtValue.Text = value.ToString(); }
        }

        public bool ApplyValues { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A value that does not parse keeps the dialog open.
                double.Parse(txtValue.Text);
                ApplyValues = true;
                Close();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(12, 12);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 20);
            this.txtValue.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(118, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(199, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MapSelectedValueEditor
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(286, 45);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapSelectedValueEditor";
            this.Text = "Set Value";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
