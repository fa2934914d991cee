namespace FacturaElectronica
{
    /// <summary>
    /// One cheque line of a receipt.
    /// </summary>
    public class ItemRecibo
    {
        private string _CHKNRO = "";
        private string _CHKBAN = "";
        private decimal _CHKVLR;

        public string CHKNRO
        {
            get { return _CHKNRO; }
            set { _CHKNRO = value; }
        }

        public string CHKBAN
        {
            get { return _CHKBAN; }
            set { _CHKBAN = value; }
        }

        public decimal CHKVLR
        {
            get { return _CHKVLR; }
            set { _CHKVLR = value; }
        }
    }
}
