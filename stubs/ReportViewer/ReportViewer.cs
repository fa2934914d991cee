// Stand-in for Microsoft.Reporting.WinForms.ReportViewer: no report is rendered. RefreshReport lists
// each parameter that the report declares with its value, one per line, in a read-only text box.
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : Control
    {
        private LocalReport _LocalReport = new LocalReport();
        private PrinterSettings _PrinterSettings = new PrinterSettings();
        private TextBox _Texto = new TextBox();

        public ReportViewer()
        {
            _Texto.Multiline = true;
            _Texto.ReadOnly = true;
            _Texto.ScrollBars = ScrollBars.Both;
            _Texto.Dock = DockStyle.Fill;
            Controls.Add(_Texto);
        }

        public LocalReport LocalReport
        {
            get { return _LocalReport; }
        }

        public PrinterSettings PrinterSettings
        {
            get { return _PrinterSettings; }
            set { _PrinterSettings = value; }
        }

        public void RefreshReport()
        {
            string Texto = "";
            foreach (ReportParameterInfo Parametro in LocalReport.GetParameters())
            {
                Texto += Parametro.Name + ": " + string.Join(" ", Parametro.Values) + Environment.NewLine;
            }
            _Texto.Text = Texto;
        }

        /// <summary>
        /// Opens the print dialog on PrinterSettings and returns what the user chose.
        /// </summary>
        public DialogResult PrintDialog()
        {
            using (System.Windows.Forms.PrintDialog Dialogo = new System.Windows.Forms.PrintDialog())
            {
                Dialogo.PrinterSettings = PrinterSettings;
                return Dialogo.ShowDialog(FindForm());
            }
        }
    }
}
