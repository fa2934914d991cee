using System;

namespace FacturaElectronica
{
    /// <summary>
    /// One advance (adlint.xml) paid against the invoice.
    /// </summary>
    public class ReciboAdelanto
    {
        private DateTime _Fecha;
        private string _Numero = "";
        private string _Descripcion = "";
        private decimal _Valor;
        private decimal _Valor_Saldo;

        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        public string Numero
        {
            get { return _Numero; }
            set { _Numero = value; }
        }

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

        public decimal Valor_Saldo
        {
            get { return _Valor_Saldo; }
            set { _Valor_Saldo = value; }
        }
    }
}
