/*
 * Starts the invoice viewer. It first stores the configured AñoOffice value on the object returned
 * by Sistema.getInstancia, then asks that object for the invoice. If an invoice comes back, it
 * opens frmFactura with the executable's file version in the title; otherwise it shows a message.
 */
using System;
using System.Windows.Forms;
using FacturaElectronica;
using System.Configuration;
using System.Reflection;
using System.Diagnostics;
namespace FacturaElectronicaWelrefen 
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {

            try
            {
                // A missing AñoOffice key makes ToString throw, and a non-numeric value makes
                // int.Parse throw; both land in the catch below.
                Sistema.getInstancia.AñoOffice = int.Parse(ConfigurationManager.AppSettings["AñoOffice"].ToString());
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Factura Fac = Sistema.getInstancia.ObtenerFactura();
       
                Assembly Ensamblado = Assembly.GetExecutingAssembly();
                FileVersionInfo VersionInfo = FileVersionInfo.GetVersionInfo(Ensamblado.Location);
                String Version = VersionInfo.FileVersion;

                if (Fac != null)
                {
                    Application.Run(new frmFactura(Fac, Version));
                }
                else
                {
                    MessageBox.Show("No se ha podido encontrar la factura.");
                }
            }catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Rethrowing after the message box lets the failure leave Main instead of being
                // hidden.
                throw;
            }
        }
    }
}
