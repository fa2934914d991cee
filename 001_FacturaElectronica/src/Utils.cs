using System;

namespace FacturaElectronica
{
    /// <summary>
    /// Writes amounts in Spanish words for the "Son Pesos" line, with the cents as NN/100.
    /// </summary>
    public class Utils
    {
        private static Utils Instancia;

        private static readonly string[] Unidades = { "", "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve",
            "diez", "once", "doce", "trece", "catorce", "quince", "dieciséis", "diecisiete", "dieciocho", "diecinueve",
            "veinte", "veintiuno", "veintidós", "veintitrés", "veinticuatro", "veinticinco", "veintiséis", "veintisiete", "veintiocho", "veintinueve" };
        private static readonly string[] Decenas = { "", "", "", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa" };
        private static readonly string[] Centenas = { "", "ciento", "doscientos", "trescientos", "cuatrocientos", "quinientos", "seiscientos", "setecientos", "ochocientos", "novecientos" };

        private Utils()
        {
        }

        public static Utils getInstancia
        {
            get
            {
                if (Instancia == null)
                    Instancia = new Utils();
                return Instancia;
            }
        }

        /// <summary>
        /// 1234.56 gives "mil doscientos treinta y cuatro con 56/100". The cents are cut, not
        /// rounded, so 1234.567 also gives "con 56/100".
        /// </summary>
        public string Convert(decimal Numero)
        {
            decimal Entero = Math.Truncate(Numero);
            int Centavos = (int)Math.Truncate((Numero - Entero) * 100);
            return Letras((long)Entero) + " con " + Centavos.ToString("00") + "/100";
        }

        private string Letras(long Numero)
        {
            if (Numero == 0)
            {
                return "cero";
            }
            string Texto = "";
            long Millones = Numero / 1000000;
            long Miles = Numero / 1000 % 1000;
            if (Millones > 0)
            {
                Texto = Millones == 1 ? "un millón" : Apocope(Letras(Millones)) + " millones";
            }
            if (Miles > 0)
            {
                Texto += Miles == 1 ? " mil" : " " + Apocope(Centenar(Miles)) + " mil";
            }
            return (Texto + " " + Centenar(Numero % 1000)).Trim();
        }

        /// <summary>
        /// "uno" becomes "un" before mil and millones: veintiún mil, treinta y un millones.
        /// </summary>
        private string Apocope(string Texto)
        {
            if (Texto.EndsWith("veintiuno"))
            {
                return Texto.Substring(0, Texto.Length - 3) + "ún";
            }
            if (Texto.EndsWith("uno"))
            {
                return Texto.Substring(0, Texto.Length - 1);
            }
            return Texto;
        }

        private string Centenar(long Numero)
        {
            if (Numero == 100)
            {
                return "cien";
            }
            long Resto = Numero % 100;
            string Texto = Centenas[Numero / 100];
            if (Resto < 30)
            {
                Texto += " " + Unidades[Resto];
            }
            else
            {
                Texto += " " + Decenas[Resto / 10] + (Resto % 10 > 0 ? " y " + Unidades[Resto % 10] : "");
            }
            return Texto.Trim();
        }
    }
}
