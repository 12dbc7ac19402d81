/*
 * Builds frmReportView directly and joins its size and four captions with '|' so that one
 * comparison checks them all. It also checks that an empty address is refused with an
 * ApplicationException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Report;
using Xunit;

namespace Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The report view's size and its captions: window, group, Exit and Print.
        /// </summary>
        private static string Layout(string pstrWindowTitle, string pstrGroupTitle, frmMain.ReportViewWindowSize penuSize, frmMain.InterfaceLanguage penuLanguage)
        {
            using (frmReportView lobjView = new frmReportView("file:///report.html", pstrWindowTitle, pstrGroupTitle, penuSize, penuLanguage))
            {
                // Find with true searches nested controls, and [0] takes the single match for each
                // name.
                return lobjView.Size + "|" + lobjView.Text + "|" + lobjView.Controls.Find("grpMain", true)[0].Text + "|" + lobjView.Controls.Find("cmdExit", true)[0].Text + "|" + lobjView.Controls.Find("cmdPrint", true)[0].Text;
            }
        }

        [Fact]
        public void ReportViewTakesTheSizeAndCaptionsOfItsArguments()
        {
            Assert.Equal(new Size(1024, 768) + "|Title|Group|&Exit|&Print", Layout("Title", "Group", frmMain.ReportViewWindowSize.High, frmMain.InterfaceLanguage.English));
            // Empty titles fall back to the language's defaults; the group default has a space on
            // each side.
            Assert.Equal(new Size(800, 600) + "|Visualización de Informe| Informe |&Salir|&Imprimir", Layout("", "", frmMain.ReportViewWindowSize.Medium, frmMain.InterfaceLanguage.Spanish));
            // Low gives 648 by 480, with the English defaults.
            Assert.Equal(new Size(648, 480) + "|Report View| Report |&Exit|&Print", Layout("", "", frmMain.ReportViewWindowSize.Low, frmMain.InterfaceLanguage.English));
        }

        [Fact]
        public void ReportViewRefusesAnEmptyAddress()
        {
            // The message is compared exactly, so changing its text breaks this test.
            Assert.Equal("No HTML address has been received", Assert.Throws<ApplicationException>(() => new frmReportView("", "", "", frmMain.ReportViewWindowSize.High, frmMain.InterfaceLanguage.English)).Message);
        }
    }
}
