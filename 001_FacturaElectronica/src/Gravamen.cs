namespace FacturaElectronica
{
    /// <summary>
    /// One customs levy (grvfac.xml).
    /// </summary>
    public class Gravamen
    {
        private string _Descripcion = "";
        private decimal _Valor;

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public decimal Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
    }
}
