/*
 * Runs the program's entry point against a fresh copy of the sample export and checks the invoice
 * window's report parameters, its viewer text and its printer dialogs. CuandoSeAbra polls
 * Application.OpenForms on a Windows Forms timer, whose ticks run on this thread only while a
 * message loop pumps there, so every check runs from inside Program.Main. Iniciar arms that poll
 * before invoking Main, keeps any exception the check throws, closes the invoice window either way
 * and rethrows the exception once Main has returned. A check that needs a dialog arms a second
 * poll before the click that opens it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using FacturaElectronicaWelrefen;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace FacturaElectronica.Tests
{
    /// <summary>
    /// Starts the program as a user does, through Program.Main in the working folder, and looks at the
    /// windows it opens. Needs a display (xvfb-run) and, for printing, the PDF queue of .ci/run.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Runs Action on the first visible window that Cual accepts, once it shows.
        /// </summary>
        private static void CuandoSeAbra(Func<Form, bool> Cual, Action<Form> Accion)
        {
            Timer Reloj = new Timer();
            Reloj.Interval = 200;
            Reloj.Tick += (s, e) =>
            {
                // Checked every 200 ms; a window that is open but not yet visible is skipped and
                // found on a later tick.
                Form Ventana = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && Cual(f));
                if (Ventana != null)
                {
                    // Stopped before the action runs: an action that opens a modal dialog keeps
                    // the message loop pumping, and a running timer would find the same window
                    // again and run the action a second time.
                    Reloj.Stop();
                    Accion(Ventana);
                }
            };
            Reloj.Start();
        }

        /// <summary>
        /// Runs Program.Main, hands the invoice window to Revisar, closes it and rethrows what Revisar threw.
        /// </summary>
        private static void Iniciar(Action<frmFactura> Revisar)
        {
            Exception Fallo = null;
            CuandoSeAbra(f => f is frmFactura, f =>
            {
                // A failed assertion is caught here rather than thrown out of the tick handler, so
                // the window is still closed and the failure reaches the test through Fallo.
                try
                {
                    Revisar((frmFactura)f);
                }
                catch (Exception e)
                {
                    Fallo = e;
                }
                f.Close();
            });
            // Main is static and non-public, so it is found through reflection; passing null for
            // the arguments fits only a Main without parameters.
            typeof(frmFactura).Assembly.GetType("FacturaElectronicaWelrefen.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            if (Fallo != null)
            {
                // Capture keeps the original stack trace, so xUnit reports the assertion itself
                // rather than a reflection wrapper.
                ExceptionDispatchInfo.Capture(Fallo).Throw();
            }
        }

        private static ReportViewer Visor(frmFactura Ventana)
        {
            // The name indexer looks only at direct children of the window, and a name it does not
            // find gives null.
            return (ReportViewer)Ventana.Controls["reportViewerFactura"];
        }

        private static IEnumerable<Control> Controles(Control Padre)
        {
            // Pre-order walk over every descendant, each control listed before its own children.
            return Padre.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controles(c)));
        }

        [Fact]
        public void Inicio_MuestraLaFacturaEnElVisor()
        {
            Exportacion.Preparar();

            Iniciar(Ventana =>
            {
                ReportParameterInfoCollection Parametros = Visor(Ventana).LocalReport.GetParameters();
                Assert.StartsWith("Factura 1.", Ventana.Text);
                Assert.Equal("Despachos del Sur S.A.", Parametros["RazonSocial"].Values[0]);
                // Total carries a thousands dot, while the amount inside TotalesDetalle is written
                // without one.
                Assert.Equal("2.010,00", Parametros["Total"].Values[0]);
                Assert.Equal("558,00", Parametros["TotalNoGravado"].Values[0]);
                Assert.Contains("Son Pesos: $2010,00", Parametros["TotalesDetalle"].Values[0]);
                Assert.Contains("DOS MIL DIEZ CON 00/100", Parametros["TotalesDetalle"].Values[0]);
                Assert.Contains("Flete interno", Parametros["NoGravadosDetalle"].Values[0]);
                Assert.Contains("Gastos de gestion", Parametros["GravadosDetalle"].Values[0]);
                Assert.Equal("", Parametros["PendienteCAE"].Values[0]);
                // The parameter holds the barcode image path behind a "File:" prefix, which is cut
                // off to check that the image was written.
                Assert.True(File.Exists(Parametros["RutaCodigoBarra"].Values[0].Substring("File:".Length)));
                // Single requires exactly one text box among all the viewer's nested controls.
                Assert.Contains("Total: 2.010,00", Controles(Visor(Ventana)).OfType<TextBox>().Single().Text);
            });
        }

        [Fact]
        public void Inicio_SinDatos_LosGravamenesEmpiezanEnLaMismaLinea()
        {
            Exportacion.Preparar();
            // Without datfac.xml there are no invoice data lines, and the levy name, value and
            // currency columns must all still start on their first line.
            File.Delete("datfac.xml");

            Iniciar(Ventana =>
            {
                ReportParameterInfoCollection Parametros = Visor(Ventana).LocalReport.GetParameters();
                Assert.StartsWith("Derechos de importacion", Parametros["GravamenesDetalle"].Values[0]);
                Assert.Equal("150,00" + Environment.NewLine + "108,00", Parametros["GravamenesDetalleValores"].Values[0]);
                Assert.Equal("$" + Environment.NewLine + "$", Parametros["GravamenesDetallePesos"].Values[0]);
            });
        }

        [Fact]
        public void Inicio_SinCAE_AvisaQueEstaPendiente()
        {
            Exportacion.Preparar();
            // A CAE of a single space must count as missing and bring up the pending notice.
            Exportacion.CambiarImpresion("CAE", " ");

            Iniciar(Ventana => Assert.Equal("Pendiente de Autorizar CAE", Visor(Ventana).LocalReport.GetParameters()["PendienteCAE"].Values[0]));
        }

        [Fact]
        public void Configuracion_EligeLaImpresoraEnLaQueImprimeElVisor()
        {
            Exportacion.Preparar();

            Iniciar(Ventana =>
            {
                // PDF is the machine's default printer: start from none, so that only Aceptar sets it.
                Visor(Ventana).PrinterSettings.PrinterName = "";
                // Armed before the click, since the configuration dialog opens during it and the
                // assertion right after the click expects Aceptar to have run already.
                CuandoSeAbra(f => f is frmConfiguracion, Dialogo =>
                {
                    ((ComboBox)Dialogo.Controls["cmbImpresora"]).SelectedItem = "PDF";
                    ((Button)Dialogo.Controls["btnAceptar"]).PerformClick();
                });
                ((Button)Ventana.Controls["btn_config"]).PerformClick();
                Assert.Equal("PDF", Visor(Ventana).PrinterSettings.PrinterName);

                List<string> ImpresorasMostradas = null;
                // Any window other than the invoice is taken as the print dialog; its combo box
                // texts are gathered from all nested controls before it is closed.
                CuandoSeAbra(f => !(f is frmFactura), Dialogo =>
                {
                    ImpresorasMostradas = Controles(Dialogo).OfType<ComboBox>().Select(c => c.Text).ToList();
                    Dialogo.Close();
                });
                // The print handler is private, so it is called through reflection with a null
                // sender.
                typeof(frmFactura).GetMethod("pictImprimir_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ventana, new object[] { null, EventArgs.Empty });
                Assert.Contains("PDF", ImpresorasMostradas);
            });
        }
    }
}
