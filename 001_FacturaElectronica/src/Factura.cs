using System.Collections.Generic;

namespace FacturaElectronica
{
    /// <summary>
    /// The invoice read by Sistema.ObtenerFactura from the exported XML files. Text and lists start
    /// empty, because each reader skips a missing file or attribute.
    /// </summary>
    public class Factura
    {
        private string _Interno = "";
        private string _CUITCliente = "";
        private string _CUITUsuario = "";
        private string _NombreCliente = "";
        private string _Domicilio = "";
        private string _Localidad = "";
        private string _CondicionIVA = "";
        private string _NroFactura = "";
        private string _Descripcion = "";
        private string _FechaFactura = "";
        private string _VencimientoCAE = "";
        private string _CodigoBarra = "";
        private string _CAE = "";
        private bool _SumarNoGravados;
        private bool _TieneGravamenes;
        private decimal _TotalGravado;
        private decimal _TotalNoGravado;
        private decimal _TotalGravamenes;
        private decimal _SubTotal;
        private decimal _Total;
        private decimal _Exento;
        private decimal _Anticipo;
        private decimal _TotalIVA;
        private decimal _SaldoFavor;
        private decimal _TotalExento;
        private decimal _TotalGravadoConIVA;
        private TipoFactura _TipoFactura = new TipoFactura();
        private Recibo _Recibo;
        private List<DatoFactura> _DatosFactura = new List<DatoFactura>();
        private List<Gravamen> _Gravamenes = new List<Gravamen>();
        private List<ReciboAdelanto> _Recibos = new List<ReciboAdelanto>();
        private List<Gasto> _GastosExentos = new List<Gasto>();
        private List<Gasto> _GastosGravados = new List<Gasto>();
        private List<Gasto> _GastosGravadosConIVA = new List<Gasto>();
        private List<Gasto> _GastosNoGravados = new List<Gasto>();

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

        public string NombreCliente
        {
            get { return _NombreCliente; }
            set { _NombreCliente = value; }
        }

        public string Domicilio
        {
            get { return _Domicilio; }
            set { _Domicilio = value; }
        }

        public string Localidad
        {
            get { return _Localidad; }
            set { _Localidad = value; }
        }

        public string CondicionIVA
        {
            get { return _CondicionIVA; }
            set { _CondicionIVA = value; }
        }

        public string NroFactura
        {
            get { return _NroFactura; }
            set { _NroFactura = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public string FechaFactura
        {
            get { return _FechaFactura; }
            set { _FechaFactura = value; }
        }

        public string VencimientoCAE
        {
            get { return _VencimientoCAE; }
            set { _VencimientoCAE = value; }
        }

        public string CodigoBarra
        {
            get { return _CodigoBarra; }
            set { _CodigoBarra = value; }
        }

        public string CAE
        {
            get { return _CAE; }
            set { _CAE = value; }
        }

        public bool SumarNoGravados
        {
            get { return _SumarNoGravados; }
            set { _SumarNoGravados = value; }
        }

        public bool TieneGravamenes
        {
            get { return _TieneGravamenes; }
            set { _TieneGravamenes = value; }
        }

        public decimal TotalGravado
        {
            get { return _TotalGravado; }
            set { _TotalGravado = value; }
        }

        public decimal TotalNoGravado
        {
            get { return _TotalNoGravado; }
            set { _TotalNoGravado = value; }
        }

        public decimal TotalGravamenes
        {
            get { return _TotalGravamenes; }
            set { _TotalGravamenes = value; }
        }

        public decimal SubTotal
        {
            get { return _SubTotal; }
            set { _SubTotal = value; }
        }

        public decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        public decimal Exento
        {
            get { return _Exento; }
            set { _Exento = value; }
        }

        public decimal Anticipo
        {
            get { return _Anticipo; }
            set { _Anticipo = value; }
        }

        public decimal TotalIVA
        {
            get { return _TotalIVA; }
            set { _TotalIVA = value; }
        }

        public decimal SaldoFavor
        {
            get { return _SaldoFavor; }
            set { _SaldoFavor = value; }
        }

        public decimal TotalExento
        {
            get { return _TotalExento; }
            set { _TotalExento = value; }
        }

        public decimal TotalGravadoConIVA
        {
            get { return _TotalGravadoConIVA; }
            set { _TotalGravadoConIVA = value; }
        }

        public TipoFactura TipoFactura
        {
            get { return _TipoFactura; }
            set { _TipoFactura = value; }
        }

        public Recibo Recibo
        {
            get { return _Recibo; }
            set { _Recibo = value; }
        }

        public List<DatoFactura> DatosFactura
        {
            get { return _DatosFactura; }
            set { _DatosFactura = value; }
        }

        public List<Gravamen> Gravamenes
        {
            get { return _Gravamenes; }
            set { _Gravamenes = value; }
        }

        public List<ReciboAdelanto> Recibos
        {
            get { return _Recibos; }
            set { _Recibos = value; }
        }

        public List<Gasto> GastosExentos
        {
            get { return _GastosExentos; }
            set { _GastosExentos = value; }
        }

        public List<Gasto> GastosGravados
        {
            get { return _GastosGravados; }
            set { _GastosGravados = value; }
        }

        public List<Gasto> GastosGravadosConIVA
        {
            get { return _GastosGravadosConIVA; }
            set { _GastosGravadosConIVA = value; }
        }

        public List<Gasto> GastosNoGravados
        {
            get { return _GastosNoGravados; }
            set { _GastosNoGravados = value; }
        }
    }
}
