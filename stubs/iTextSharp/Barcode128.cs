// Stand-in for iTextSharp.text.pdf.Barcode128: draws Code 128 (code set B) into a Bitmap, one pixel
// a module.
using System.Collections.Generic;
using System.Drawing;

namespace iTextSharp.text.pdf
{
    public class Barcode128
    {
        /// <summary>
        /// Widths of bar, space, bar, ... of each symbol value 0 to 106 (103-105 start, 106 stop).
        /// </summary>
        private static readonly string[] Simbolos = {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112" };
        private const int InicioB = 104;
        private const int Parada = 106;
        private const int MargenModulos = 10;
        private const int Alto = 50;

        private string _Code = "";

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public System.Drawing.Image CreateDrawingImage(Color foreground, Color background)
        {
            List<int> Valores = new List<int>();
            Valores.Add(InicioB);
            int Suma = InicioB;
            // Each character becomes a code set B value, its character code minus 32, and this
            // stub never switches code set; iTextSharp's Barcode128 instead packs runs of digits
            // into code set C, so the same text can give a different, shorter bar pattern there.
            for (int i = 0; i < Code.Length; i++)
            {
                int Valor = Code[i] - 32;
                Valores.Add(Valor);
                Suma += Valor * (i + 1);
            }
            Valores.Add(Suma % 103);
            Valores.Add(Parada);

            string Anchos = "";
            foreach (int Valor in Valores)
            {
                Anchos += Simbolos[Valor];
            }
            int Modulos = 2 * MargenModulos;
            foreach (char Ancho in Anchos)
            {
                Modulos += Ancho - '0';
            }

            Bitmap Imagen = new Bitmap(Modulos, Alto);
            using (Graphics Lienzo = Graphics.FromImage(Imagen))
            using (Brush Barra = new SolidBrush(foreground))
            {
                Lienzo.Clear(background);
                int x = MargenModulos;
                for (int i = 0; i < Anchos.Length; i++)
                {
                    int Ancho = Anchos[i] - '0';
                    if (i % 2 == 0)
                    {
                        Lienzo.FillRectangle(Barra, x, 0, Ancho, Alto);
                    }
                    x += Ancho;
                }
            }
            return Imagen;
        }
    }
}
