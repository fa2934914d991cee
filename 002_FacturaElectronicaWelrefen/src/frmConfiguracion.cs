using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace FacturaElectronicaWelrefen
{
    /// <summary>
    /// Chooses the printer that the invoice viewer prints on.
    /// </summary>
    public partial class frmConfiguracion : Form
    {
        private ReportViewer _Visor;

        public frmConfiguracion(ReportViewer Visor)
        {
            InitializeComponent();
            _Visor = Visor;
            foreach (string Impresora in PrinterSettings.InstalledPrinters)
            {
                cmbImpresora.Items.Add(Impresora);
            }
            cmbImpresora.SelectedItem = _Visor.PrinterSettings.PrinterName;
        }

        /// <summary>
        /// With no printer chosen the viewer keeps its printer.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (cmbImpresora.SelectedItem != null)
            {
                _Visor.PrinterSettings.PrinterName = cmbImpresora.SelectedItem.ToString();
            }
        }
    }
}
