namespace BaseDatos
{
    /// <summary>
    /// The connection that Sistema.ObtenerConexion creates once, from the connection string and
    /// the Office year.
    /// </summary>
    public class clsAccess
    {
        private string _ConnectionString;
        private int _AñoOffice;

        public clsAccess(string ConnectionString, int AñoOffice)
        {
            _ConnectionString = ConnectionString;
            _AñoOffice = AñoOffice;
        }
    }
}
