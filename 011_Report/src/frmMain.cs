using System;
using System.Drawing;
using System.Windows.Forms;

namespace Report
{
    /// <summary>
    /// Main window: opens the report view on an address, with a window size and a language.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Sizes of the report view.
        /// </summary>
        public enum ReportViewWindowSize
        {
            High,
            Medium,
            Low
        }

        /// <summary>
        /// Languages of the report view's captions.
        /// </summary>
        public enum InterfaceLanguage
        {
            English,
            Spanish
        }

        private TextBox txtAddress = new TextBox();
        private ComboBox cboWindowSize = new ComboBox();
        private ComboBox cboLanguage = new ComboBox();
        private Button cmdShow = new Button();

        /// <summary>
        /// Builds the window.
        /// </summary>
        public frmMain()
        {
            AddRow("Report address:", txtAddress, 0);
            AddRow("Window size:", cboWindowSize, 1);
            AddRow("Language:", cboLanguage, 2);
            txtAddress.Width = 300;
            cboWindowSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cboWindowSize.Items.AddRange(new object[] { ReportViewWindowSize.High, ReportViewWindowSize.Medium, ReportViewWindowSize.Low });
            cboWindowSize.SelectedIndex = 0;
            cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cboLanguage.Items.AddRange(new object[] { InterfaceLanguage.English, InterfaceLanguage.Spanish });
            cboLanguage.SelectedIndex = 0;
            cmdShow.Text = "&Show report";
            cmdShow.SetBounds(120, 102, 120, 30);
            cmdShow.Click += new EventHandler(cmdShow_Click);
            Controls.Add(cmdShow);
            AcceptButton = cmdShow;
            ClientSize = new Size(440, 145);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Report";
        }

        private void AddRow(string pstrCaption, Control pobjControl, int pintRow)
        {
            // The caption on the left, the control on the right.
            Controls.Add(new Label { Text = pstrCaption, Location = new Point(12, 15 + 30 * pintRow), AutoSize = true });
            pobjControl.Location = new Point(120, 12 + 30 * pintRow);
            Controls.Add(pobjControl);
        }

        private void cmdShow_Click(object sender, EventArgs e)
        {
            // Empty titles let the report view's own captions apply; what it throws is shown here.
            try
            {
                using (frmReportView lobjView = new frmReportView(txtAddress.Text, "", "", (ReportViewWindowSize)cboWindowSize.SelectedItem, (InterfaceLanguage)cboLanguage.SelectedItem))
                {
                    // Exit disposes the view; ending the dialog there too lets ShowDialog return
                    // under Mono.
                    lobjView.Disposed += (pobjSender, pobjArgs) => lobjView.DialogResult = DialogResult.Cancel;
                    lobjView.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text);
            }
        }
    }
}
