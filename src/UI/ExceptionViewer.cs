/*
 * Formats an exception and all of its inner exceptions into the form's multiline text box, where
 * the user can copy the text to the clipboard or open the link shown on the form. ShowException
 * can be called more than once, and each call appends another report. Failures in the two click
 * handlers are passed to HandleException rather than thrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace tormemex.com.UI
{
    /// <summary>
    /// Displays exception information in a popup panel for user to copy/paste to ecuhacking forum
    /// </summary>
    public partial class ExceptionViewer : FormBase
    {
        /// <summary>
        /// default load
        /// </summary>
        public ExceptionViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Displays the exception data to the user
        /// </summary>
        /// <param name="ex"></param>
        public void ShowException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            // Walks from the outermost exception inward, and each level adds its message, stack
            // trace and a tilde separator. A null argument skips the loop and adds only the
            // closing line.
            while (ex != null)
            {
                sb.Append(ex.Message);
                sb.Append(Environment.NewLine);
                sb.Append(ex.StackTrace);
                sb.Append(Environment.NewLine);
                sb.Append("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
                sb.Append(Environment.NewLine);
                ex = ex.InnerException;
            }
            // The plus line closes one whole report, so reports from repeated calls can be told
            // apart.
            sb.Append("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
            sb.Append(Environment.NewLine);
            txtException.AppendText(sb.ToString()); 
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link label's own text is handed to the shell to open.
                Process.Start(linkLabel1.Text);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(txtException.Text);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }
}
