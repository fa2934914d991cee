/*
 * Checks what Sistema.getInstancia reads from the sample export in the working folder: the invoice
 * with its data lines, levies, expenses, receipts and balance, the receipt with its cheques and
 * client, and the voucher type for a code. Each test copies a fresh export first and may rewrite
 * one file, so the shared instance has to read the files again on each call. Tests run one at a
 * time because they all share the process's working folder.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace FacturaElectronica.Tests
{
    public class SistemaTests
    {
        [Fact]
        public void ObtenerFactura_LeeTodaLaExportacion()
        {
            Exportacion.Preparar();

            Factura Factura = Sistema.getInstancia.ObtenerFactura();

            Assert.Equal("4512", Factura.Interno);
            Assert.Equal("Importadora Rio de la Plata S.R.L.", Factura.NombreCliente);
            Assert.Equal("0003-00001287", Factura.NroFactura);
            Assert.Equal("10/12/2026", Factura.FechaFactura);
            Assert.Equal("76123456789012", Factura.CAE);
            Assert.Equal("A", Factura.TipoFactura.Letra);
            Assert.Equal("01", Factura.TipoFactura.Codigo);
            // Worked numbers: the taxed expenses 1000 and 200 gain 21 % VAT to 1210 and 242, 1452
            // in all, and the balance 1259.50 is the total 2010.00 less the single receipt of
            // 750.50.
            Assert.Equal(2010.00m, Factura.Total);
            Assert.Equal(1500.00m, Factura.SubTotal);
            Assert.True(Factura.TieneGravamenes);
            Assert.Equal(new[] { "Despacho", "Mercaderia", "Valor FOB" }, Factura.DatosFactura.Select(d => d.Nombre));
            Assert.Equal(new[] { 150.00m, 108.00m }, Factura.Gravamenes.Select(g => g.Valor));
            Assert.Equal(new[] { 1000.00m, 200.00m }, Factura.GastosGravados.Select(g => g.ValorConcepto));
            Assert.Equal(new[] { 1210.00m, 242.00m }, Factura.GastosGravadosConIVA.Select(g => g.ValorConcepto));
            Assert.Equal(1452.00m, Factura.TotalGravadoConIVA);
            Assert.Equal("Flete interno", Factura.GastosNoGravados.Single().Concepto);
            Assert.Equal("Sellado", Factura.GastosExentos.Single().Concepto);
            Assert.Equal(50.00m, Factura.TotalExento);
            Assert.Equal(750.50m, Factura.Recibos.Single().Valor);
            Assert.Equal(1259.50m, Factura.SaldoFavor);
            Assert.Equal("4513", Factura.Recibo.Interno);
            Assert.Equal(2, Factura.Recibo.Detalle.Count);
        }

        [Fact]
        public void ObtenerFactura_ClienteExento_SumaIvaSoloALosExentos()
        {
            Exportacion.Preparar();
            // The padded " Exento " still counts as an exempt client, and the rule flips: the
            // exempt 50.00 gains 21 % to 60.50 while the taxed expenses stay at 1000 and 200.
            Exportacion.CambiarImpresion("CONDICIONIVA", " Exento ");

            Factura Factura = Sistema.getInstancia.ObtenerFactura();

            Assert.Equal(60.50m, Factura.TotalExento);
            Assert.Equal(new[] { 1000.00m, 200.00m }, Factura.GastosGravadosConIVA.Select(g => g.ValorConcepto));
        }

        [Fact]
        public void ObtenerFacturaYRecibo_GravamenConExponenteYArchivosDelReciboSinFilas()
        {
            Exportacion.Preparar();
            // Writing 108.00 as 1.5E-05 checks that levy values in exponent notation are read as
            // decimals, giving 0.000015.
            File.WriteAllText("grvfac.xml", File.ReadAllText("grvfac.xml").Replace("GRVVALOR='108.00'", "GRVVALOR='1.5E-05'"));
            // Receipt files whose data element has no rows must give empty strings, not an error,
            // both for the invoice's receipt and for ObtenerRecibo.
            File.WriteAllText("recibo_cabecera.xml", "<xml><data/></xml>");
            File.WriteAllText("recibo_cliente.xml", "<xml><data/></xml>");

            Factura Factura = Sistema.getInstancia.ObtenerFactura();

            Assert.Equal(new[] { 150.00m, 0.000015m }, Factura.Gravamenes.Select(g => g.Valor));
            Assert.Equal("", Factura.Recibo.Interno);
            Assert.Equal("", Sistema.getInstancia.ObtenerRecibo().NombreCliente);
        }

        [Fact]
        public void ObtenerRecibo_LeeCabeceraChequesYCliente()
        {
            Exportacion.Preparar();

            Recibo Recibo = Sistema.getInstancia.ObtenerRecibo();

            Assert.Equal("4513", Recibo.Interno);
            Assert.Equal(750.50m, Recibo.INTMHABER);
            Assert.Equal("05/12/2026", Recibo.INTFUPD);
            // The two cheques, 500.00 and 250.50, add up to the header's 750.50.
            Assert.Equal(new[] { "10023456", "20098765" }, Recibo.Detalle.Select(i => i.CHKNRO));
            Assert.Equal(new[] { 500.00m, 250.50m }, Recibo.Detalle.Select(i => i.CHKVLR));
            Assert.Equal("Importadora Rio de la Plata S.R.L.", Recibo.NombreCliente);
            Assert.Equal("Responsable inscripto", Recibo.CondicionIVACliente);
        }

        [Fact]
        public void ObtenerTipoFactura_NotasDeCreditoYDebitoYCodigoDesconocido()
        {
            // No export is prepared here, so the voucher type has to come from the code alone
            // without reading any file.
            TipoFactura NotaCredito = Sistema.getInstancia.ObtenerTipoFactura("NCB");
            TipoFactura Desconocido = Sistema.getInstancia.ObtenerTipoFactura("Z");

            Assert.Equal("B", NotaCredito.Letra);
            Assert.Equal("08", NotaCredito.Codigo);
            Assert.Equal("VUESTRO", NotaCredito.NuestroVuestroFavor);
            Assert.Equal("053", Sistema.getInstancia.ObtenerTipoFactura("NCM").Codigo);
            Assert.Equal("052", Sistema.getInstancia.ObtenerTipoFactura("NDM").Codigo);
            // An unknown code is kept as the letter and falls back to a type named Factura with no
            // code and NUESTRO.
            Assert.Equal("Z", Desconocido.Letra);
            Assert.Equal("Factura", Desconocido.Nombre);
            Assert.Null(Desconocido.Codigo);
            Assert.Equal("NUESTRO", Desconocido.NuestroVuestroFavor);
        }
    }
}
