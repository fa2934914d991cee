using System.Collections.Generic;

namespace FacturaElectronica
{
    /// <summary>
    /// The receipt read from recibo_cabecera.xml, recibo_detalle.xml and recibo_cliente.xml.
    /// </summary>
    public class Recibo
    {
        private string _Interno = "";
        private string _CUITCliente = "";
        private string _CUITUsuario = "";
        private string _INTDescripcion = "";
        private string _NroFactura = "";
        private string _TipoFactura = "";
        private string _FechaFactura = "";
        private string _INTFUPD = "";
        private string _INTIVAA = "";
        private string _INTIVAB = "";
        private string _INTORD = "";
        private string _CCCIDX = "";
        private string _ADLTCE = "";
        private string _IMPUTAR = "";
        private string _NombreCliente = "";
        private string _DireccionCliente = "";
        private string _LocalidadCliente = "";
        private string _CondicionIVACliente = "";
        private decimal _INTMHABER;
        private decimal _INTDEBE;
        private List<ItemRecibo> _Detalle = new List<ItemRecibo>();

        public string Interno
        {
            get { return _Interno; }
            set { _Interno = value; }
        }

        public string CUITCliente
        {
            get { return _CUITCliente; }
            set { _CUITCliente = value; }
        }

        public string CUITUsuario
        {
            get { return _CUITUsuario; }
            set { _CUITUsuario = value; }
        }

        public string INTDescripcion
        {
            get { return _INTDescripcion; }
            set { _INTDescripcion = value; }
        }

        public string NroFactura
        {
            get { return _NroFactura; }
            set { _NroFactura = value; }
        }

        public string TipoFactura
        {
            get { return _TipoFactura; }
            set { _TipoFactura = value; }
        }

        public string FechaFactura
        {
            get { return _FechaFactura; }
            set { _FechaFactura = value; }
        }

        public string INTFUPD
        {
            get { return _INTFUPD; }
            set { _INTFUPD = value; }
        }

        public string INTIVAA
        {
            get { return _INTIVAA; }
            set { _INTIVAA = value; }
        }

        public string INTIVAB
        {
            get { return _INTIVAB; }
            set { _INTIVAB = value; }
        }

        public string INTORD
        {
            get { return _INTORD; }
            set { _INTORD = value; }
        }

        public string CCCIDX
        {
            get { return _CCCIDX; }
            set { _CCCIDX = value; }
        }

        public string ADLTCE
        {
            get { return _ADLTCE; }
            set { _ADLTCE = value; }
        }

        public string IMPUTAR
        {
            get { return _IMPUTAR; }
            set { _IMPUTAR = value; }
        }

        public string NombreCliente
        {
            get { return _NombreCliente; }
            set { _NombreCliente = value; }
        }

        public string DireccionCliente
        {
            get { return _DireccionCliente; }
            set { _DireccionCliente = value; }
        }

        public string LocalidadCliente
        {
            get { return _LocalidadCliente; }
            set { _LocalidadCliente = value; }
        }

        public string CondicionIVACliente
        {
            get { return _CondicionIVACliente; }
            set { _CondicionIVACliente = value; }
        }

        public decimal INTMHABER
        {
            get { return _INTMHABER; }
            set { _INTMHABER = value; }
        }

        public decimal INTDEBE
        {
            get { return _INTDEBE; }
            set { _INTDEBE = value; }
        }

        public List<ItemRecibo> Detalle
        {
            get { return _Detalle; }
            set { _Detalle = value; }
        }
    }
}
