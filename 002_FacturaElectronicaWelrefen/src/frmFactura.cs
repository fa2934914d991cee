/*
 * Shows one Factura in an embedded RDLC local report and lets the user print it. On load, it sets
 * each report parameter in its own call: issuer data from appSettings, header fields and totals
 * from the invoice, and text blocks built by joining rows with newlines. Those rows cover the data
 * items, levies, untaxed expenses and taxed expenses. The barcode is drawn with iTextSharp's
 * Barcode128, saved to disk, and handed to the report as a "File:" path, which is why external
 * images are enabled before loading. The print picture opens the viewer's print dialog, and the
 * configuration button opens frmConfiguracion with this viewer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Reporting.WinForms;
using System.Configuration;
using FacturaElectronica;

namespace FacturaElectronicaWelrefen
{
    public partial class frmFactura : Form
    {
        /// <summary>
        /// Set only by the two-argument constructor; every report parameter below reads from it.
        /// </summary>
        private Factura _Factura;

        public frmFactura(Factura Factura, string Version)
        {
            InitializeComponent();
            _Factura = Factura;
            this.Text = "Factura " + Version; 
        }

        /// <summary>
        /// Does not call InitializeComponent, so the controls stay null, no Load handler is
        /// attached and _Factura stays null.
        /// </summary>
        public frmFactura()
        {
            

        }


        private void frmFactura_Load(object sender, EventArgs e)
        {
            // The logo and barcode reach the report as "File:" paths, so external images are
            // switched on before CargarReporteFactura refreshes the report.
            reportViewerFactura.LocalReport.EnableExternalImages = true;
            CargarReporteFactura();
        }

        /// <summary>
        /// Reads nine appSettings keys; a missing key throws at ToString. This runs inside
        /// CargarReporteFactura's try, so the error is shown and rethrown. The key "Alquiler" feeds
        /// the parameter "MostrarAlquiler".
        /// </summary>
        private void CargarDatosPersonalizados()
        {
            string RazonSocial = System.Configuration.ConfigurationManager.AppSettings["RazonSocial"].ToString();
            string DomicilioComercial = System.Configuration.ConfigurationManager.AppSettings["DomicilioComercial"].ToString();
            string CondicionIVA = System.Configuration.ConfigurationManager.AppSettings["CondicionIVA"].ToString();
            string CUIT = System.Configuration.ConfigurationManager.AppSettings["CUIT"].ToString();
            string IngresosBrutos = System.Configuration.ConfigurationManager.AppSettings["IngresosBrutos"].ToString();
            string FechaInicioActividades = System.Configuration.ConfigurationManager.AppSettings["FechaInicioActividades"].ToString();
            string RutaLogo = System.Configuration.ConfigurationManager.AppSettings["RutaLogo"].ToString();
            string MostrarAnticipos = System.Configuration.ConfigurationManager.AppSettings["MostrarAnticipos"].ToString();
            string MostrarAlquiler = System.Configuration.ConfigurationManager.AppSettings["Alquiler"].ToString();
            
            AgregarParametroFactura("RazonSocial", RazonSocial);
            AgregarParametroFactura("DomicilioComercial", DomicilioComercial);
            AgregarParametroFactura("CondicionIVA", CondicionIVA);
            AgregarParametroFactura("CUIT", CUIT);
            AgregarParametroFactura("IngresosBrutos", IngresosBrutos);
            AgregarParametroFactura("FechaInicioActividades", FechaInicioActividades);
            // For example, a RutaLogo of C:\logo.png becomes "File:C:\logo.png", which the report
            // can load as an external image.
            AgregarParametroFactura("RutaLogo", "File:" + RutaLogo);
            AgregarParametroFactura("MostrarAnticipos", MostrarAnticipos);
            AgregarParametroFactura("MostrarAlquiler", MostrarAlquiler);
        
        }
        private void CargarReporteFactura()
        {


            try
            {

                CargarDatosPersonalizados();
                
                AgregarParametroFactura("Interno", _Factura.Interno);
                AgregarParametroFactura("TipoFactura", _Factura.TipoFactura.Nombre);
                AgregarParametroFactura("TipoFacturaLetra", _Factura.TipoFactura.Letra);
                AgregarParametroFactura("TipoFacturaCodigo", "Código " + _Factura.TipoFactura.Codigo);
                AgregarParametroFactura("NroFactura", _Factura.NroFactura);
                AgregarParametroFactura("FechaFactura", _Factura.FechaFactura);
                AgregarParametroFactura("NombreCliente", _Factura.NombreCliente);
                // Street and locality are joined with ", ", for example "Calle 1, Ciudad".
                AgregarParametroFactura("DomicilioCliente", _Factura.Domicilio + ", " + _Factura.Localidad);
                AgregarParametroFactura("IVA", _Factura.CondicionIVA);
                AgregarParametroFactura("CUITCliente", _Factura.CUITCliente);
                // "#,##0.00" uses the current culture's separators; in an English culture, 1234.5
                // becomes "1,234.50".
                AgregarParametroFactura("TotalGravado", string.Format("{0:#,##0.00}", _Factura.TotalGravado));
                // The untaxed total shown here also includes the levy total; for example, 100 + 50
                // is shown as "150.00". The same sum is used for SubtotalNoGravadosDetalleValores.
                AgregarParametroFactura("TotalNoGravado", string.Format("{0:#,##0.00}", _Factura.TotalNoGravado + _Factura.TotalGravamenes));
                AgregarParametroFactura("TotalIVA", string.Format("{0:#,##0.00}", _Factura.TotalIVA));
                AgregarParametroFactura("Total", string.Format("{0:#,##0.00}", Math.Round(_Factura.Total, 2)));
                AgregarParametroFactura("Anticipo", string.Format("{0:#,##0.00}",_Factura.Anticipo));
                AgregarParametroFactura("SaldoFavor", string.Format("{0:#,##0.00}", _Factura.SaldoFavor));
                AgregarParametroFactura("CodigoBarra", _Factura.CodigoBarra);
                AgregarParametroFactura("CAE", "CAE: " + _Factura.CAE);
                AgregarParametroFactura("VencimientoCAE", "Fecha VTO.: " + _Factura.VencimientoCAE);
                // Writes the barcode image file to disk while the report is being loaded.
                AgregarParametroFactura("RutaCodigoBarra", ObtenerRutaCodigoBarra(_Factura.CodigoBarra));
                
                // Only a blank or whitespace CAE sets the PendienteCAE parameter; otherwise this
                // method never sets it.
                if (_Factura.CAE.Trim() == "")
                {
                    AgregarParametroFactura("PendienteCAE", "Pendiente de Autorizar CAE");
                }

                // One primero flag serves this loop and the levy, untaxed and taxed loops below.
                bool primero = true;
                string dfDetalle = "";
                string dfDetalle_Valor = "";

                // Builds two parallel newline-separated columns so each name lines up with its
                // value; for example, rows (A,1) and (B,2) give "A\nB" and "1\n2".
                foreach (DatoFactura Dato in _Factura.DatosFactura)
                {
                    if (primero == true)
                    {
                        dfDetalle = Dato.Nombre;
                        dfDetalle_Valor = Dato.Valor;
                        primero = false;
                    }
                    else
                    {
                        dfDetalle += System.Environment.NewLine + Dato.Nombre;
                        dfDetalle_Valor += System.Environment.NewLine + Dato.Valor;
    
                    }
                }

                AgregarParametroFactura("DatosFacturaDetalle", dfDetalle);
                AgregarParametroFactura("DatosFacturaDetalleValor", dfDetalle_Valor);
                AgregarParametroFactura("DescripcionFacturaDetalle", _Factura.Descripcion.Trim());

                //Gravamenes
                int MaximoAlturaGravamen = 77;
                // Each description is padded with dots up to MaximoAlturaGravamen characters. A
                // 30-character description gets 47 dots, and one of 77 or more characters gets
                // none because of Math.Max.
                int MaximoAlturaValor = 25;

                string Gravamenes = "";
                string Gravamenes_Pesos = "";
                string Gravamenes_Valores = "";
                string NoGravados = "";
                string NoGravados_Pesos = "";
                string NoGravados_Valores = "";
                string Gravados = "";
                string Gravados_Pesos = "";
                string Gravados_Valores = "";
                string Totales = "";

                // If there were no invoice data rows, the first levy takes the "first" branch, with
                // no leading newline in any of its three columns.
                foreach (Gravamen gravamen in _Factura.Gravamenes)
                {
                    string vacio = "";
                    string vacioValor = "";
                    vacio = new string('.', Math.Max(0, MaximoAlturaGravamen - gravamen.Descripcion.Length));
                    vacioValor = new string('.', MaximoAlturaValor - Math.Round(gravamen.Valor, 2).ToString().Length);

                    if (primero == true)
                    {
                        Gravamenes = gravamen.Descripcion + vacio;
                        // Description, "$" and formatted value are kept in three strings with one
                        // line per levy, so the report can show them as aligned columns.
                        Gravamenes_Valores = string.Format("{0:#,##0.00}", gravamen.Valor);
                        Gravamenes_Pesos = "$";
                        primero = false;
                    }
                    else
                    {
                        Gravamenes += System.Environment.NewLine + gravamen.Descripcion + vacio;
                        Gravamenes_Valores += System.Environment.NewLine + string.Format("{0:#,##0.00}", gravamen.Valor);
                        Gravamenes_Pesos += System.Environment.NewLine + "$";
                    }
                }
                // The TOTAL ADUANA line shows the invoice's TotalGravamenes, not a sum of the levy
                // rows built above.
                AgregarParametroFactura("TotalAduanaDetalle", "TOTAL ADUANA:");
                AgregarParametroFactura("TotalAduanaDetallePesos", "$");
                AgregarParametroFactura("TotalAduanaDetalleValores", string.Format("{0:#,##0.00}", _Factura.TotalGravamenes));
                AgregarParametroFactura("GravamenesDetalle", Gravamenes);
                AgregarParametroFactura("GravamenesDetalleValores", Gravamenes_Valores);
                AgregarParametroFactura("GravamenesDetallePesos", Gravamenes_Pesos);


                //No Gravados
                // Once primero is false, every untaxed row, including the first, starts with a
                // newline, leaving a blank line where the string begins.
                foreach (Gasto gasto in _Factura.GastosNoGravados)
                {
                    string vacio = "";
                    string vacioValor = "";
                    vacio = new string('.', Math.Max(0, MaximoAlturaGravamen - gasto.Concepto.Length));
                    vacioValor = new string('.', MaximoAlturaValor - Math.Round(gasto.ValorConcepto, 2).ToString().Length);

                    if (primero == true)
                    {
                        NoGravados = gasto.Concepto + vacio;
                        NoGravados_Pesos = "$";
                        NoGravados_Valores = string.Format("{0:#,##0.00}",gasto.ValorConcepto);
                        primero = false;
                    }
                    else
                    {
                        NoGravados += System.Environment.NewLine + gasto.Concepto + vacio;
                        NoGravados_Valores += System.Environment.NewLine + string.Format("{0:#,##0.00}", gasto.ValorConcepto);
                        NoGravados_Pesos += System.Environment.NewLine + "$";
                    }
                }
                AgregarParametroFactura("SubtotalNoGravadosDetalle", "Gastos no gravados con IVA");
                AgregarParametroFactura("SubtotalNoGravadosDetallePesos", "$");
                AgregarParametroFactura("SubtotalNoGravadosDetalleValores", string.Format("{0:#,##0.00}", _Factura.TotalNoGravado + _Factura.TotalGravamenes));
                AgregarParametroFactura("NoGravadosDetalle", NoGravados);
                AgregarParametroFactura("NoGravadosDetallePesos", NoGravados_Pesos);
                AgregarParametroFactura("NoGravadosDetalleValores", NoGravados_Valores);


                //Gravados
                // Taxed rows follow the same rule as untaxed rows: after any earlier row, the
                // first entry also starts with a newline.
                foreach (Gasto gasto in _Factura.GastosGravados)
                {
                    string vacio = "";
                    string vacioValor = "";
                    vacio = new string('.', Math.Max(0, MaximoAlturaGravamen - gasto.Concepto.Length));
                    vacioValor = new string('.', MaximoAlturaValor - Math.Round(gasto.ValorConcepto, 2).ToString().Length);

                    if (primero == true)
                    {
                        Gravados = gasto.Concepto + vacio;
                        Gravados_Pesos = "$";
                        Gravados_Valores = string.Format("{0:#,##0.00}", gasto.ValorConcepto);
                        primero = false;
                    }
                    else
                    {
                        Gravados += System.Environment.NewLine + gasto.Concepto + vacio;
                        Gravados_Pesos += System.Environment.NewLine + "$";
                        Gravados_Valores += System.Environment.NewLine + string.Format("{0:#,##0.00}", gasto.ValorConcepto);

                    }
                }
                AgregarParametroFactura("SubtotalGravadosDetalle", "Gastos gravados con IVA");
                AgregarParametroFactura("SubtotalGravadosDetallePesos", "$");
                // The taxed subtotal comes straight from TotalGravado rather than from the rows
                // just joined.
                AgregarParametroFactura("SubtotalGravadosDetalleValores", string.Format("{0:#,##0.00}",_Factura.TotalGravado));
                AgregarParametroFactura("GravadosDetalle", Gravados);
                AgregarParametroFactura("GravadosDetallePesos", Gravados_Pesos);
                AgregarParametroFactura("GravadosDetalleValores", Gravados_Valores);


                //Totales
                Totales += System.Environment.NewLine + "Son Pesos: " + "$" + Math.Round(_Factura.Total, 2);

                // The unrounded Total is passed to Utils.getInstancia.Convert; the text it returns
                // is uppercased and trimmed, then added as the last line of TotalesDetalle.
                string TotalEscrito = FacturaElectronica.Utils.getInstancia.Convert(_Factura.Total).ToUpper();
                
                Totales = Totales + Environment.NewLine + TotalEscrito.Trim();
                AgregarParametroFactura("TotalesDetalle", Totales);
                
                // Renders with every parameter already set, so it has to stay after the last
                // AgregarParametroFactura call.
                reportViewerFactura.RefreshReport();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
                // Shows the message and then the full exception text with its stack trace; the
                // rethrow sends the exception out of the Load handler.
                MessageBox.Show(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// An empty number returns "" and writes no file. Otherwise a Code 128 image is saved as
        /// CodigosBarra\&lt;Numero&gt;.jpg under the application base directory, and an earlier
        /// file for the same number is replaced.
        /// </summary>
        public string ObtenerRutaCodigoBarra(string Numero)
        {
            if(Numero != "")
            {
                Barcode128 codigoBarras = new Barcode128();

                codigoBarras.Code = Numero;
                System.Drawing.Image imagen = codigoBarras.CreateDrawingImage(System.Drawing.Color.Black, System.Drawing.Color.White);
                string RutaDestino = AppDomain.CurrentDomain.BaseDirectory + "\\CodigosBarra\\";
                if (!Directory.Exists(RutaDestino))
                {
                    // The folder is created on first use.
                    Directory.CreateDirectory(RutaDestino);
                }
                string Archivo = RutaDestino + Numero + ".jpg";
                imagen.Save(Archivo);
                // The image is released once saved, because the report reads it back from the
                // returned path.
                imagen.Dispose();

                return "File:" + Archivo;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Sets a single report parameter per call from a one-element array. Every value is a
        /// string, so the caller must format totals before passing them in.
        /// </summary>
        private void AgregarParametroFactura(string NombreParametro, string Valor)
        {
            ReportParameter param = new ReportParameter();
            param.Name = NombreParametro;
            param.Values.Add(Valor);

            ReportParameter[] parametros = { param };
            
            reportViewerFactura.LocalReport.SetParameters(parametros);
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            frmConfiguracion frm = new frmConfiguracion(this.reportViewerFactura);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void pictImprimir_Click(object sender, EventArgs e)
        {
            // Opens the ReportViewer's print dialog for the invoice already rendered.
            reportViewerFactura.PrintDialog();
        }

        private void btn_config_Click(object sender, EventArgs e)
        {
            // Passes this form's viewer to the configuration dialog, which runs modally and is
            // disposed once it closes.
            frmConfiguracion frm = new frmConfiguracion(this.reportViewerFactura);
            frm.ShowDialog();
            frm.Dispose();
        }

    }
}
