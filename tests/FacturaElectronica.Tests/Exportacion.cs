using System;
using System.IO;
using Xunit;

// The program reads the export from the working folder, which is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FacturaElectronica.Tests
{
    /// <summary>
    /// Copies the sample export into a new folder and makes it the working folder.
    /// </summary>
    static class Exportacion
    {
        public static string Preparar()
        {
            string Carpeta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Carpeta);
            foreach (string Archivo in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "factura")))
            {
                File.Copy(Archivo, Path.Combine(Carpeta, Path.GetFileName(Archivo)));
            }
            Environment.CurrentDirectory = Carpeta;
            return Carpeta;
        }

        /// <summary>
        /// Replaces one attribute value in impresion_factura.xml of the working folder.
        /// </summary>
        public static void CambiarImpresion(string Atributo, string Valor)
        {
            string Texto = File.ReadAllText("impresion_factura.xml");
            int Inicio = Texto.IndexOf(" " + Atributo + "='") + Atributo.Length + 3;
            File.WriteAllText("impresion_factura.xml", Texto.Substring(0, Inicio) + Valor + Texto.Substring(Texto.IndexOf("'", Inicio)));
        }
    }
}
