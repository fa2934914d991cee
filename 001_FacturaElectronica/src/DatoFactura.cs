namespace FacturaElectronica
{
    /// <summary>
    /// One data row of the invoice (datfac.xml): number, name and the value as text.
    /// </summary>
    public class DatoFactura
    {
        private int _Numero;
        private string _Nombre = "";
        private string _Valor = "";

        public int Numero
        {
            get { return _Numero; }
            set { _Numero = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
    }
}
