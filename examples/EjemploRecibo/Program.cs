using System;
using System.Collections.Generic;
using FacturaElectronica;

namespace EjemploRecibo
{
    /// <summary>
    /// Reads the receipt of the export in the working folder and prints it. Given SMTP host, port,
    /// sender, password and recipient, it also mails that text with the receipt's XML files.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Recibo Recibo = Sistema.getInstancia.ObtenerRecibo();

            string Texto = "Recibo " + Recibo.Interno + " del " + Recibo.INTFUPD + ": " + Recibo.INTDescripcion + ", $ " + Recibo.INTMHABER.ToString("#,##0.00") + Environment.NewLine
                + "Factura " + Recibo.TipoFactura + " " + Recibo.NroFactura + " del " + Recibo.FechaFactura + Environment.NewLine;
            foreach (ItemRecibo Item in Recibo.Detalle)
            {
                Texto += "Cheque " + Item.CHKNRO + " " + Item.CHKBAN + ", $ " + Item.CHKVLR.ToString("#,##0.00") + Environment.NewLine;
            }
            Texto += "Cliente: " + Recibo.NombreCliente + ", " + Recibo.DireccionCliente + ", " + Recibo.LocalidadCliente + " (" + Recibo.CondicionIVACliente + "), CUIT " + Recibo.CUITCliente;
            Console.WriteLine(Texto);

            if (args.Length == 5)
            {
                List<string> Adjuntos = new List<string> { "recibo_cabecera.xml", "recibo_detalle.xml", "recibo_cliente.xml" };
                Sistema.getInstancia.EnviarMail(args[2], args[3], args[2], new List<string> { args[4] }, new List<string>(), "Recibo " + Recibo.Interno, Texto, int.Parse(args[1]), args[0], false, Adjuntos);
                Console.WriteLine("Enviado a " + args[4]);
            }
        }
    }
}
