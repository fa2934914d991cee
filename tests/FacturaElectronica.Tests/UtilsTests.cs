/*
 * Checks Utils.getInstancia.Convert, which writes an amount in Spanish words followed by its cents
 * as a two-digit fraction of 100.
 */
using Xunit;

namespace FacturaElectronica.Tests
{
    public class UtilsTests
    {
        private static string Convertir(decimal Numero)
        {
            return Utils.getInstancia.Convert(Numero);
        }

        [Fact]
        public void Convert_EscribeElTotalConLosCentavosCortados()
        {
            Assert.Equal("mil doscientos treinta y cuatro con 56/100", Convertir(1234.56m));
            // Cents are cut, not rounded: 1234.567 still gives 56/100, not 57/100.
            Assert.Equal("mil doscientos treinta y cuatro con 56/100", Convertir(1234.567m));
            // A zero whole part is written as cero, and 5 cents is padded to 05.
            Assert.Equal("cero con 05/100", Convertir(0.05m));
        }

        [Fact]
        public void Convert_SigueLasReglasDelCastellano()
        {
            Assert.Equal("uno con 00/100", Convertir(1));
            Assert.Equal("dieciséis con 00/100", Convertir(16));
            Assert.Equal("veintiuno con 00/100", Convertir(21));
            Assert.Equal("cien con 00/100", Convertir(100));
            Assert.Equal("ciento uno con 00/100", Convertir(101));
            Assert.Equal("quinientos con 00/100", Convertir(500));
            Assert.Equal("setecientos cincuenta mil novecientos con 00/100", Convertir(750900));
            // Before mil, twenty-one shortens to veintiún; a bare million is un millón, while
            // larger counts take millones.
            Assert.Equal("veintiún mil treinta y uno con 00/100", Convertir(21031));
            Assert.Equal("un millón con 00/100", Convertir(1000000));
            Assert.Equal("dos millones ciento un mil con 00/100", Convertir(2101000));
            Assert.Equal("treinta y un millones con 00/100", Convertir(31000000));
        }
    }
}
