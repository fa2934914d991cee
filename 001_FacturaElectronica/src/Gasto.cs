namespace FacturaElectronica
{
    /// <summary>
    /// One expense row (gstfac.xml).
    /// </summary>
    public class Gasto
    {
        private string _Concepto = "";
        private int _id;
        private int _Nro;
        private decimal _ValorConcepto;

        public string Concepto
        {
            get { return _Concepto; }
            set { _Concepto = value; }
        }

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Nro
        {
            get { return _Nro; }
            set { _Nro = value; }
        }

        public decimal ValorConcepto
        {
            get { return _ValorConcepto; }
            set { _ValorConcepto = value; }
        }
    }
}
