/*
 * Holds one document type as plain get/set properties with no validation: the raw ID, letter,
 * display name, code kept as text, and NUESTRO or VUESTRO favour. Sistema.ObtenerTipoFactura fills
 * in all of these.
 */
namespace FacturaElectronica
{
    public class TipoFactura
    {
        //A;B;C
        private string _ID;
        /// <summary>
        /// Stays null unless ObtenerTipoFactura recognises the ID.
        /// </summary>
        private string _Codigo;
        private string _Letra;
        private string _Nombre;
        private string _NuestroVuestroFavor;

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }
        public string Letra
        {
            get { return _Letra; }
            set { _Letra = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string NuestroVuestroFavor
        {
            get { return _NuestroVuestroFavor; }
            set { _NuestroVuestroFavor = value; }
        }



    }
}
