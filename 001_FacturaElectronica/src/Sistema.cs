/*
 * Builds an invoice (Factura) or a receipt (Recibo) by reading XML files with fixed names from the
 * process's current directory. Each file has an xml root holding a data element, and the row
 * elements under it carry the values as attributes. ObtenerFactura runs the invoice readers in a
 * set order and then attaches a receipt read from the receipt files; ObtenerRecibo reads the
 * receipt files plus the client file. Each reader silently skips a file that does not exist, so
 * that part of the object keeps its defaults. One shared instance holds the Linea progress marker,
 * the connection settings and a BaseDatos.clsAccess that is created on first use.
 */
using System;
using System.IO;
using System.Xml;
using Web;
using System.Collections.Generic;

namespace FacturaElectronica
{
    public class Sistema
    {
        /// <summary>
        /// Single shared instance. It is created the first time getInstancia is read and kept in
        /// this static field from then on.
        /// </summary>
        private static Sistema Instancia;
        /// <summary>
        /// ConnectionString and AñoOffice are read only by ObtenerConexion, when it first builds
        /// the BaseDatos.clsAccess, so both must be set before that call.
        /// </summary>
        private string _ConnectionString;
        private int _AñoOffice;
        /// <summary>
        /// Cached database object; stays null until ObtenerConexion first runs.
        /// </summary>
        private BaseDatos.clsAccess _Access;
        /// <summary>
        /// Progress marker that the readers overwrite, and that ObtenerFactura and ObtenerRecibo
        /// overwrite after each step. It holds the name of the last point reached, so a caller that
        /// catches an exception can see where a read stopped.
        /// </summary>
        private string _Linea;

        /// <summary>
        /// Private, so instances are only obtained through getInstancia.
        /// </summary>
        private Sistema()
        {
        }

        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards, so
        /// settings such as ConnectionString stay in place for later callers.
        /// </summary>
        public static Sistema getInstancia
        {
            get
            {
                if (Instancia == null)
                    Instancia = new Sistema();
                return Instancia;
            }
        }

        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        public int AñoOffice
        {
            get { return _AñoOffice; }
            set { _AñoOffice = value; }
        }

        private BaseDatos.clsAccess Access
        {
            get { return _Access; }
            set { _Access = value; }
        }

        /// <summary>
        /// Builds the BaseDatos.clsAccess on the first call from the current ConnectionString and
        /// AñoOffice, and returns that same object after that. Changing either setting later does
        /// not affect an object that already exists.
        /// </summary>
        private BaseDatos.clsAccess ObtenerConexion()
        {
            if (Access == null)
                Access = new BaseDatos.clsAccess(this.ConnectionString, this.AñoOffice);
            return Access;
        }

        public string Linea
        {
            get { return _Linea; }
            set { _Linea = value; }
        }

        /// <summary>
        /// Reads the invoice files in a fixed order and returns the filled Factura with its Recibo
        /// attached. LeerImpresionXML must run before LeerGastosXML, because the gasto reader tests
        /// Factura.CondicionIVA, which comes from the print file. A file that does not exist is
        /// skipped, and that part of the Factura keeps its defaults.
        /// </summary>
        public Factura ObtenerFactura()
        {
                // Set before any read, so Linea still shows ObtenerFactura if the first reader
                // raises.
                Linea = "ObtenerFactura";

                // Created empty here. Every reader below fills in or appends to this same object
                // through its ref parameter.
                Factura Factura = new Factura();

                // Filled by the two receipt readers below and attached to Factura.Recibo just
                // before the method returns.
                Recibo Recibo = new Recibo();

                // Relative names, so File.Exists and XmlDocument.Load resolve them against the
                // process's current directory.
                string DatosXML = "datfac.xml";
                string GravamenesXML = "grvfac.xml";
                string GastosXML = "gstfac.xml";
                string ImpresionXML = "impresion_factura.xml";
                string AdelantosXML = "adlint.xml";

                string ReciboCabeceraXML = "recibo_cabecera.xml";
                string ReciboDetalleXML = "recibo_detalle.xml";


                // Must stay first: it sets CondicionIVA, which LeerGastosXML reads to decide
                // whether to add IVA to each gasto.
                LeerImpresionXML(ImpresionXML, ref Factura);
                // Each marker is written only after its reader returns, so a value here names the
                // last completed step. A marker set inside the next reader (for example
                // ExisteDatos) replaces it while that reader runs.
                Linea = "ObtenerFactura-LeerImpresionXML";
                //Datos de la factura, son los numeros sueltos del xml de la imagen con el nro, descripcion y valor
                LeerDatosXML(DatosXML, ref Factura);
                Linea = "ObtenerFactura-LeerDatosXML";
                //Gastos de la factura
                LeerGastosXML(GastosXML, ref Factura);
                Linea = "ObtenerFactura-LeerGastosXML";
                //Leo los gravamenes
                LeerGravamenesXML(GravamenesXML, ref Factura);
                Linea = "ObtenerFactura-LeerGravamenes";
                //Leo Adelantos que son los recibos de la factura
                LeerAdelantosXML(AdelantosXML, ref Factura);
                 Linea = "ObtenerFactura-LeerAdelantos";
                //Leo Cabecera del Recibo
                LeerReciboCabeceraXML(ReciboCabeceraXML, ref Recibo);
                Linea = "ObtenerFactura-ReciboCabecera";
                //Leo Detalle del recibo
                LeerReciboDetalleXML(ReciboDetalleXML, ref Recibo);
                Linea = "ObtenerFactura-ReciboDetalle";


                  

                // The client file is not read on this path, unlike in ObtenerRecibo, so the
                // attached receipt gets no client name, address or IVA condition from
                // recibo_cliente.xml.
                Factura.Recibo = Recibo;


                

                return Factura;
        }

        /// <summary>
        /// Builds a standalone receipt from the header, detail and client files, in that order;
        /// each file that is missing is skipped. The Linea markers keep the ObtenerFactura prefix
        /// used by the invoice path.
        /// </summary>
        public Recibo ObtenerRecibo()
        {
            Recibo Recibo = new Recibo();
            
            string ReciboCabeceraXML = "recibo_cabecera.xml";
            string ReciboDetalleXML = "recibo_detalle.xml";
            string ReciboClienteXML = "recibo_cliente.xml";


            //Leo Cabecera del Recibo
            LeerReciboCabeceraXML(ReciboCabeceraXML, ref Recibo);
            Linea = "ObtenerFactura-ReciboCabecera";
            //Leo Detalle del recibo
            LeerReciboDetalleXML(ReciboDetalleXML, ref Recibo);
            Linea = "ObtenerFactura-ReciboDetalle";
            //Leo Cliente del recibo
            LeerReciboClienteXML(ReciboClienteXML, ref Recibo);
            Linea = "ObtenerFactura-ReciboCliente";


            return Recibo;
        }

        /// <summary>
        /// Adds one ItemRecibo to Recibo.Detalle for every row under the last data element, in
        /// document order. Items are appended, so calling this twice on the same Recibo lists every
        /// cheque twice.
        /// </summary>
        private void LeerReciboDetalleXML(string ReciboDetalleXML, ref Recibo Recibo)
        {
            // A missing file is skipped silently and Recibo.Detalle is left as it was.
            if (File.Exists(ReciboDetalleXML))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch any DTD or external entity the file refers
                // to. The same setting is repeated in every reader below.
                xmlDoc.XmlResolver = null;

                // Load raises on malformed XML, which ends the read; items added before that stay
                // on the Recibo.
                xmlDoc.Load(ReciboDetalleXML);

                XmlNode xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                // If several data children exist, the loop keeps the last one. Only LocalName is
                // compared, so a prefixed name such as a:data still matches. Every reader below
                // uses the same search.
                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }

                XmlNode Dat = null;

                // Without a data element the method adds no items.
                if (Datos != null)
                {
                    foreach (XmlNode Nodo in Datos.ChildNodes)
                    {
                        if (Nodo.LocalName == "row")
                        {
                            Dat = Nodo;
                            XmlNode CHKNRONode = Dat.Attributes.GetNamedItem("CHKNRO");
                            XmlNode CHKBANNode = Dat.Attributes.GetNamedItem("CHKBAN");
                            XmlNode CHKVLRNode = Dat.Attributes.GetNamedItem("CHKVLR");

                            ItemRecibo Item = new ItemRecibo();

                            // Each attribute is optional; an absent one leaves that ItemRecibo
                            // field at its default, and a row with none of them still adds an
                            // empty item.
                            if (CHKNRONode != null)
                            {
                                Item.CHKNRO = CHKNRONode.Value;
                            }
                            if (CHKBANNode != null)
                            {
                                Item.CHKBAN = CHKBANNode.Value;
                            }
                            if (CHKVLRNode != null)
                            {
                                // Dots become commas before decimal.Parse reads the text with the
                                // current culture. For example, 1500.75 becomes 1500,75, which is
                                // read as 1500.75 where the comma is the decimal separator.
                                // Non-numeric text raises and stops the read.
                                Item.CHKVLR = decimal.Parse(CHKVLRNode.Value.Replace(".", ","));
                            }
                            
                            Recibo.Detalle.Add(Item);

                        }
                    }
                }

            }
        }

        /// <summary>
        /// Copies the client name, address, locality and IVA condition from the last row of
        /// recibo_cliente.xml into the Recibo.
        /// </summary>
        private void LeerReciboClienteXML(string ReciboClienteXML, ref Recibo Recibo)
        {
            if (File.Exists(ReciboClienteXML))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(ReciboClienteXML);

                XmlNode xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }

                XmlNode Dat = null;

                if (Datos != null)
                {
                    foreach (XmlNode Nodo in Datos.ChildNodes)
                    {
                        if (Nodo.LocalName == "row")
                        {
                            Dat = Nodo;
                        }
                    }
                }

                // No row means nothing to copy, so the method returns and the Recibo is left
                // untouched.
                if (Dat == null)
                {
                    return;
                }

                XmlNode Cuit = Dat.Attributes.GetNamedItem("Cuit");
                XmlNode nombre = Dat.Attributes.GetNamedItem("nombre");
                XmlNode nombre1 = Dat.Attributes.GetNamedItem("Nombre");
                XmlNode domicilio = Dat.Attributes.GetNamedItem("domicilio");
                XmlNode domicilio1 = Dat.Attributes.GetNamedItem("Domicilio");
                XmlNode localidad = Dat.Attributes.GetNamedItem("localidad");
                XmlNode email = Dat.Attributes.GetNamedItem("email");
                XmlNode Telefonos = Dat.Attributes.GetNamedItem("Telefonos");
                XmlNode FInitActiv = Dat.Attributes.GetNamedItem("FInitActiv");
                XmlNode cvdi = Dat.Attributes.GetNamedItem("cvdi");
                XmlNode condivafact = Dat.Attributes.GetNamedItem("condivafact");
                XmlNode eximgan = Dat.Attributes.GetNamedItem("eximgan");
                XmlNode eximganvalor = Dat.Attributes.GetNamedItem("eximganvalor");
                XmlNode ivaareduccion = Dat.Attributes.GetNamedItem("ivaareduccion");
                XmlNode ivaareduccionvalor = Dat.Attributes.GetNamedItem("ivaareduccionvalor");
                XmlNode Contacto = Dat.Attributes.GetNamedItem("Contacto");
                XmlNode eximganvalortemp = Dat.Attributes.GetNamedItem("eximganvalortemp");
                XmlNode ivaareduccionvalortemp = Dat.Attributes.GetNamedItem("ivaareduccionvalortemp");
                XmlNode codpost = Dat.Attributes.GetNamedItem("codpost");
                XmlNode CondIVAFACT = Dat.Attributes.GetNamedItem("condivafact");
                XmlNode INGBRU = Dat.Attributes.GetNamedItem("INGBRU");
                XmlNode regalias = Dat.Attributes.GetNamedItem("regalias");
                XmlNode ExcepLAPIAEC = Dat.Attributes.GetNamedItem("ExcepLAPIAEC");
                XmlNode HONORARIO = Dat.Attributes.GetNamedItem("HONORARIO");
                XmlNode ivaexento = Dat.Attributes.GetNamedItem("ivaexento");
                XmlNode ajxvinc_4102 = Dat.Attributes.GetNamedItem("ajxvinc_4102");


                // Attribute lookup is case-sensitive, so both spellings are fetched. When both are
                // present, the capitalised one is assigned last and wins; the same holds for
                // domicilio and Domicilio.
                if (nombre != null)
                {
                    Recibo.NombreCliente = nombre.Value;
                }
                if (nombre1 != null)
                {
                    Recibo.NombreCliente = nombre1.Value;
                }
                if (domicilio != null)
                {
                    Recibo.DireccionCliente = domicilio.Value;
                }
                if (domicilio1 != null)
                {
                    Recibo.DireccionCliente = domicilio1.Value;
                }
                if (localidad != null)
                {
                    Recibo.LocalidadCliente = localidad.Value;
                }
                if (condivafact != null)
                {
                    // Compared after ToUpper, so s and S both map to Responsable inscripto. A code
                    // other than S, N, M, E, F or X leaves CondicionIVACliente unchanged.
                    if (condivafact.Value.ToUpper() == "S")
                    {
                        Recibo.CondicionIVACliente = "Responsable inscripto";
                    }
                    else if (condivafact.Value.ToUpper() == "N")
                    {
                        Recibo.CondicionIVACliente = "Responsable no inscripto";
                    }
                    else if (condivafact.Value.ToUpper() == "M")
                    {
                        Recibo.CondicionIVACliente = "Monotributista";
                    }
                    else if (condivafact.Value.ToUpper() == "E")
                    {
                        Recibo.CondicionIVACliente = "Exento";
                    }
                    else if (condivafact.Value.ToUpper() == "F")
                    {
                        Recibo.CondicionIVACliente = "Consumidor Final";
                    }
                    else if (condivafact.Value.ToUpper() == "X")
                    {
                        Recibo.CondicionIVACliente = "Exento con IVA";
                    }
                }

                



            }
        }

        /// <summary>
        /// The receipt header comes from the last "row" under "data". Missing attributes, or a file
        /// with no row, leave the Recibo defaults in place.
        /// </summary>
        private void LeerReciboCabeceraXML(string ReciboCabeceraXML, ref Recibo Recibo)
        {
           if(File.Exists(ReciboCabeceraXML)){

                // Set only when the file exists, and replaced by ImpresionLeida once every
                // attribute has been copied. A caller that sees ExisteReciboCabecera therefore
                // knows the failure happened inside this file.
                Linea = "ExisteReciboCabecera";
        
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(ReciboCabeceraXML);

                XmlNode xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }

                XmlNode Dat = null;

                if (Datos != null)
                {
                    foreach (XmlNode Nodo in Datos.ChildNodes)
                    {
                        if (Nodo.LocalName == "row")
                        {
                            Dat = Nodo;
                        }
                    }
                }

                if (Dat == null)
                {
                    return;
                }

                //Primero leo los datos del recibo
                XmlNode INTNRONode = Dat.Attributes.GetNamedItem("INTNRO");
                XmlNode CLICUITNode = Dat.Attributes.GetNamedItem("CLICUIT");
                XmlNode USRSNRCUITNode = Dat.Attributes.GetNamedItem("USRSNRCUIT");
                XmlNode INTDESCNode = Dat.Attributes.GetNamedItem("INTDESC");
                XmlNode INTHABERNode = Dat.Attributes.GetNamedItem("INTHABER");
                XmlNode INTDEBENode = Dat.Attributes.GetNamedItem("INTDEBE");
                XmlNode FACNRONode = Dat.Attributes.GetNamedItem("FACNRO");
                XmlNode FACFECHANode = Dat.Attributes.GetNamedItem("FACFECHA");
                XmlNode FACTIPNode = Dat.Attributes.GetNamedItem("FACTIP");
                XmlNode INTFUPDNode = Dat.Attributes.GetNamedItem("INTFUPD");
                XmlNode INTIVAANode = Dat.Attributes.GetNamedItem("INTIVAA");
                XmlNode INTIVABNode = Dat.Attributes.GetNamedItem("INTIVAB");
                XmlNode INTORDNode = Dat.Attributes.GetNamedItem("INTORD");
                XmlNode INTMHABERNode = Dat.Attributes.GetNamedItem("INTMHABER");
                XmlNode CCCIDXNode = Dat.Attributes.GetNamedItem("CCCIDX");
                XmlNode ADLTCENode = Dat.Attributes.GetNamedItem("ADLTCE");
                XmlNode IMPUTARNode = Dat.Attributes.GetNamedItem("IMPUTAR");

                // Text attributes are copied as they are, with no trimming or case change.
                if (INTNRONode != null)
                {
                    Recibo.Interno = INTNRONode.Value;
                }
                if (CLICUITNode != null)
                {
                    Recibo.CUITCliente = CLICUITNode.Value;
                }
                if (USRSNRCUITNode != null)
                {
                    Recibo.CUITUsuario = USRSNRCUITNode.Value;
                }
                if (INTDESCNode != null)
                {
                    Recibo.INTDescripcion = INTDESCNode.Value;
                }
                // Amounts use the same dot-to-comma swap before decimal.Parse. Text that is not a
                // number raises and ends the read, and the fields copied before it stay on the
                // Recibo.
                if (INTHABERNode != null)
                {
                    Recibo.INTMHABER = decimal.Parse(INTHABERNode.Value.Replace(".", ","));
                }
                if (INTDEBENode != null)
                {
                    Recibo.INTDEBE = decimal.Parse(INTDEBENode.Value.Replace(".", ","));
                }
                if (FACNRONode != null)
                {
                    Recibo.NroFactura = FACNRONode.Value;
                }
                if (FACTIPNode != null)
                {
                    Recibo.TipoFactura = FACTIPNode.Value;
                }
                if (FACFECHANode != null)
                {
                    DateTime fecha;
                    // TryParse uses the current culture. Text it cannot read leaves FechaFactura
                    // as it was instead of raising; a parsed date is stored as text in dd/MM/yyyy
                    // form. INTFUPD below follows the same rule.
                    if (DateTime.TryParse(FACFECHANode.Value, out fecha))
                    {
                        Recibo.FechaFactura = String.Format("{0:dd/MM/yyyy}", fecha);
                    }
                }
                if (INTFUPDNode != null)
                {
                    DateTime fecha;
                    if (DateTime.TryParse(INTFUPDNode.Value, out fecha))
                    {
                        Recibo.INTFUPD = String.Format("{0:dd/MM/yyyy}", fecha);
                    }
                }
                if (INTIVAANode != null)
                {
                    Recibo.INTIVAA = INTIVAANode.Value;
                }
                if (INTIVABNode != null)
                {
                    Recibo.INTIVAB = INTIVABNode.Value;
                }
                if (INTORDNode != null)
                {
                    Recibo.INTORD = INTORDNode.Value;
                }

                if (CCCIDXNode != null)
                {
                    Recibo.CCCIDX = CCCIDXNode.Value;
                }

                if (ADLTCENode != null)
                {
                    Recibo.ADLTCE = ADLTCENode.Value;
                }
                if (IMPUTARNode != null)
                {
                    Recibo.IMPUTAR = IMPUTARNode.Value;
                }
                

                Linea = "ImpresionLeida";
           }
        }


        /// <summary>
        /// Appends one ReciboAdelanto to Factura.Recibos for each row under the last data element,
        /// in file order. Every attribute is optional within a row.
        /// </summary>
        private void LeerAdelantosXML(string AdelantosXML, ref Factura Factura)
        {
            if (File.Exists(AdelantosXML))
            {
                // Lets a caller tell a missing file, where this marker is never set, from one that
                // existed but failed part-way.
                Linea = "ExisteAdelantos";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlNode xmlnode;
              
                    
                xmlDoc.Load(AdelantosXML);

                xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }
                    
                if (Datos != null)
                {
                    foreach (XmlNode Nodo in Datos.ChildNodes)
                    {
                        if (Nodo.LocalName == "row")
                        {
                            var ReciboAdelanto = new ReciboAdelanto();
                    
                            //Leo los Atributos
                            XmlNode FACNRONode = Nodo.Attributes.GetNamedItem("FACNRO");
                            XmlNode FACFECHANode = Nodo.Attributes.GetNamedItem("FACFECHA");
                            XmlNode ADLDESCNode = Nodo.Attributes.GetNamedItem("ADLDESC");
                            XmlNode ADLVALORNode = Nodo.Attributes.GetNamedItem("ADLVALOR");
                            XmlNode ADLVALOR_TOTALNode = Nodo.Attributes.GetNamedItem("ADLVALOR_TOTAL");

                            if (FACFECHANode != null)
                            {
                                // Unlike the TryParse used for header dates, DateTime.Parse raises
                                // on text it cannot read, which ends the whole read of this file.
                                ReciboAdelanto.Fecha = DateTime.Parse(FACFECHANode.Value);
                            }
                            if (FACNRONode != null)
                            {
                                ReciboAdelanto.Numero = FACNRONode.Value;
                            }
                            if (ADLDESCNode != null)
                            {
                                ReciboAdelanto.Descripcion = ADLDESCNode.Value;
                            }
                            if (ADLVALORNode != null)
                            {
                                ReciboAdelanto.Valor = decimal.Parse(ADLVALORNode.Value.Replace(".", ","));
                            }
                            if (ADLVALOR_TOTALNode != null)
                            {
                                // The ADLVALOR_TOTAL amount is kept as Valor_Saldo, separate from
                                // the ADLVALOR amount stored in Valor.
                                ReciboAdelanto.Valor_Saldo = decimal.Parse(ADLVALOR_TOTALNode.Value.Replace(".", ","));
                            }
                            
                            Factura.Recibos.Add(ReciboAdelanto);

                            // Set after each appended row, so if Linea still reads ExisteAdelantos
                            // after a failure, the first row was the one that failed.
                            Linea = "AdelantosLeido";
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Appends one Gravamen per row under the last data element, keeping its description and
        /// amount in file order.
        /// </summary>
        private void LeerGravamenesXML(string GravamenesXML, ref Factura Factura)
        {
            if (File.Exists(GravamenesXML))
            {
                Linea = "ExisteGravamenes";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlNode xmlnode;
              
                    
                xmlDoc.Load(GravamenesXML);

                xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }
                    
                if (Datos != null)
                {
                    foreach (XmlNode Nodo in Datos.ChildNodes)
                    {
                        if (Nodo.LocalName == "row")
                        {
                            var Gravamen = new Gravamen();
                    
                            XmlNode GRVDESCNode = Nodo.Attributes.GetNamedItem("GRVDESC");
                            XmlNode GRVVALORNode = Nodo.Attributes.GetNamedItem("GRVVALOR");

                            if (GRVDESCNode != null)
                            {
                                Gravamen.Descripcion = GRVDESCNode.Value;
                            }
                            if (GRVVALORNode != null)
                            {
                                
                                // NumberStyles.Float accepts leading and trailing spaces, a sign
                                // and an exponent, but no thousands separator. After the dot
                                // becomes a comma, 1.5E2 is read as 150 where the comma is the
                                // decimal separator.
                                Gravamen.Valor = decimal.Parse(GRVVALORNode.Value.Replace(".", ","), System.Globalization.NumberStyles.Float);
                            }
                            
                            // Rows are appended, so calling this twice on the same Factura lists
                            // each gravamen twice.
                            Factura.Gravamenes.Add(Gravamen);

                            Linea = "GravamenesLeidos";
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Appends one DatoFactura per row: CPTONRO as an integer, CPTODESC as the name, and
        /// CPTOVALOR kept as raw text with no numeric parsing.
        /// </summary>
        private void LeerDatosXML(string DatosXML, ref Factura Factura)
        {
            if (File.Exists(DatosXML))
            {
                Linea = "ExisteDatos";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlNode xmlnode;
              
                    
                xmlDoc.Load(DatosXML);

                xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }
                    
                if (Datos != null)
                {
                    foreach (XmlNode Nodo in Datos.ChildNodes)
                    {
                        if (Nodo.LocalName == "row")
                        {
                            var DatoFactura = new DatoFactura();
                    
                            XmlNode CPTONRONode = Nodo.Attributes.GetNamedItem("CPTONRO");
                            XmlNode CPTODESCNode = Nodo.Attributes.GetNamedItem("CPTODESC");
                            XmlNode CPTOVALORNode = Nodo.Attributes.GetNamedItem("CPTOVALOR");

                            if (CPTONRONode != null)
                            {
                                // Convert.ToInt32 accepts only a plain integer such as 12;
                                // decimals or separators raise and end the read.
                                DatoFactura.Numero = Convert.ToInt32(CPTONRONode.Value);
                            }
                            if (CPTODESCNode != null)
                            {
                                DatoFactura.Nombre = CPTODESCNode.Value;
                            }
                            if (CPTOVALORNode != null)
                            {
                                DatoFactura.Valor = CPTOVALORNode.Value;
                            }
                            
                            Factura.DatosFactura.Add(DatoFactura);

                            Linea = "DatosLeidos";
                        }
                    }
                }

            }

        }


        /// <summary>
        /// Sorts each gasto row by its GSTIVA code. E goes to GastosExentos and adds to
        /// TotalExento. S goes to GastosGravados and adds an IVA-inclusive copy to
        /// GastosGravadosConIVA and TotalGravadoConIVA. N goes to GastosNoGravados. A row without
        /// GSTIVA, or with any other code, is read but added to no list. Whether 21% is added
        /// depends on Factura.CondicionIVA, so LeerImpresionXML has to run first.
        /// </summary>
        private void LeerGastosXML(string GastosXML,ref Factura Factura)
        {
            if (File.Exists(GastosXML))
            {
                Linea = "ExisteGastos";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlNode xmlnode;
                
               
                    
                xmlDoc.Load(GastosXML);

                xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }

                if (Datos != null)
                {
                   foreach (XmlNode Nodo in Datos.ChildNodes)
                   {
                       if (Nodo.LocalName == "row")
                       {
                            // All five attributes are optional. GSTVALOR, GSTNRO and id are
                            // converted to numbers and raise on text that is not numeric.
                            var Gasto = new Gasto();
                            XmlNode descnode = Nodo.Attributes.GetNamedItem("GSTDESC");
                            XmlNode valornode = Nodo.Attributes.GetNamedItem("GSTVALOR");
                            XmlNode iva = Nodo.Attributes.GetNamedItem("GSTIVA");
                            XmlNode gstnro = Nodo.Attributes.GetNamedItem("GSTNRO");
                            XmlNode idnode = Nodo.Attributes.GetNamedItem("id");


                            if (descnode != null)
                            {
                                Gasto.Concepto = descnode.Value;
                            }
                            if (idnode != null)
                            {
                                Gasto.id = Convert.ToInt32(idnode.Value);
                            }
                            if (valornode != null)
                            {
                                // Rounded to two places after parsing. Math.Round on a decimal
                                // rounds halves to the nearest even digit, so 10.125 becomes 10.12
                                // and 10.135 becomes 10.14.
                                Gasto.ValorConcepto = Math.Round(decimal.Parse(valornode.Value.Replace(".", ",")),2);
                            }
                            if(gstnro != null)
                            {
                                // Commas are stripped before conversion, so 1,234 becomes 1234.
                                Gasto.Nro = Convert.ToInt32(gstnro.Value.Replace(",","" ));
                            }
                            // The empty default means a row without GSTIVA matches none of the
                            // branches below.
                            string Iva = "";
                            if (iva != null)
                            {
                                Iva = iva.Value;
                            }
                            // Codes are compared exactly, so a lowercase e, s or n matches no
                            // branch.
                            if (Iva == "E")
                            {
                                Factura.GastosExentos.Add(Gasto);
                                // The copy leaves the stored Gasto at its net amount; only
                                // TotalExento receives the adjusted value.
                                Gasto GTO = new Gasto();
                                GTO.Concepto = Gasto.Concepto;
                                GTO.ValorConcepto = Gasto.ValorConcepto;

                                // For an exento customer the exempt amount is grossed up by 21%,
                                // so a gasto of 100.00 adds 121.00 to TotalExento. For any other
                                // condition, 100.00 is added as it is.
                                if (Factura.CondicionIVA.Trim().ToUpper() == "EXENTO")
                                {
                                    decimal Iv = 21 / 100M;

                                    GTO.ValorConcepto = Gasto.ValorConcepto + Gasto.ValorConcepto * Iv;
                                }

                                Factura.TotalExento += GTO.ValorConcepto;
                            }
                            if (Iva == "S")
                            {
                                Factura.GastosGravados.Add(Gasto);
                                Gasto GTOIVA = new Gasto();
                                GTOIVA.Concepto = Gasto.Concepto;
                                GTOIVA.ValorConcepto = Gasto.ValorConcepto;

                                // Here the test is reversed: unless the customer is exento, 21% is
                                // added. A gasto of 100.46 gives 100.46 + 21.0966 = 121.5566 in
                                // the copy, with no further rounding.
                                if (Factura.CondicionIVA.Trim().ToUpper() != "EXENTO")
                                {
                                    decimal Iv = 21 / 100M;

                                    GTOIVA.ValorConcepto = Gasto.ValorConcepto + Gasto.ValorConcepto * Iv;
                                }


                                // GastosGravados keeps the net amounts, and GastosGravadosConIVA
                                // keeps the matching copies in the same order.
                                Factura.GastosGravadosConIVA.Add(GTOIVA);

                                Factura.TotalGravadoConIVA += GTOIVA.ValorConcepto;
                            }
                            else if (Iva == "N")
                            {
                                // No-gravado gastos are only listed; no total is accumulated for
                                // them here.
                                Factura.GastosNoGravados.Add(Gasto);
                            }   
                                 
                            Linea = "GastosLeidos";
                       }
                   } 
                }  

            }

        }
        
        /// <summary>
        /// Copies the header fields of the last row of impresion_factura.xml onto the Factura and
        /// derives SubTotal and SaldoFavor from the amounts read. Amounts missing from the row keep
        /// the Factura's earlier values, and those values still feed the derived totals.
        /// </summary>
        private void LeerImpresionXML(string ImpresionXML, ref Factura Factura)
        {
            if (File.Exists(ImpresionXML))
            {
                Linea = "ExisteImpresion";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                
                xmlDoc.Load(ImpresionXML);

                XmlNode xmlnode = xmlDoc.SelectSingleNode("xml");

                XmlNode Datos = null;

                foreach (XmlNode Nodo in xmlnode.ChildNodes)
                {
                    if (Nodo.LocalName == "data")
                    {
                        Datos = Nodo;
                    }
                }

                XmlNode Dat = null;

                if (Datos != null)
                {
                    foreach (XmlNode Nodo in Datos.ChildNodes)
                    {
                        if (Nodo.LocalName == "row")
                        {
                            Dat = Nodo;
                        }
                    }
                }


                //Primero leo los datos de la factura
                                          XmlNode INTERNONode = Dat.Attributes.GetNamedItem("INTERNO");
                XmlNode CLICUITNode = Dat.Attributes.GetNamedItem("CLICUIT");
                XmlNode USRSNRCUITNode = Dat.Attributes.GetNamedItem("USRSNRCUIT");
                XmlNode NOMBRE_CLIENTENode = Dat.Attributes.GetNamedItem("NOMBRE_CLIENTE");
                XmlNode DOMICILIONODE = Dat.Attributes.GetNamedItem("DOMICILIO");
                XmlNode LOCALIDADNODE = Dat.Attributes.GetNamedItem("LOCALIDAD");
                XmlNode VENCIMIENTOCAENODE = Dat.Attributes.GetNamedItem("vencimiento_cae");
                XmlNode CONDICIONIVANODE = Dat.Attributes.GetNamedItem("CONDICIONIVA");
                XmlNode DOCUMENTONUMERONODE = Dat.Attributes.GetNamedItem("DOCUMENTO_NUMERO");
                XmlNode DESCRIPCIONNODE = Dat.Attributes.GetNamedItem("descripcion");
                XmlNode DOCUMENTOFECHANODE = Dat.Attributes.GetNamedItem("DOCUMENTO_FECHA");
                XmlNode NETOGRAVADOTOTALNODE = Dat.Attributes.GetNamedItem("NETO_GRAVADO_TOTAL");
                XmlNode NETONOGRAVADOTOTALNODE = Dat.Attributes.GetNamedItem("NETO_NO_GRAVADO_TOTAL");
                XmlNode GRAVAMENESTOTALNODE = Dat.Attributes.GetNamedItem("GRAVAMENES_TOTAL");
                XmlNode TOTALANTICIPOSNODE = Dat.Attributes.GetNamedItem("TOTAL_ANTICIPOS");
                XmlNode IVATOTALNODE = Dat.Attributes.GetNamedItem("IVA_TOTAL");
                XmlNode CODIGOBARRANODE = Dat.Attributes.GetNamedItem("codigo_barras");
                XmlNode CAENODE = Dat.Attributes.GetNamedItem("CAE");
                XmlNode DOCUMENTOTIPOFACTURANODE = Dat.Attributes.GetNamedItem("DOCUMENTO_TIPO_FACTURA");
                XmlNode SUMAGRAVAMENESNODE = Dat.Attributes.GetNamedItem("SUMA_GRAVAMENES");
                XmlNode SUMARNOGRAVADOSNODE = Dat.Attributes.GetNamedItem("SumarNoGravados");
                XmlNode FACTURATOTALNODE = Dat.Attributes.GetNamedItem("FACTURA_TOTAL");
                XmlNode EXENTOTOTALNODE = Dat.Attributes.GetNamedItem("EXENTO_TOTAL");


                if (INTERNONode != null)
                {
                    Factura.Interno = INTERNONode.Value;
                }
                if (CLICUITNode != null)
                {
                    Factura.CUITCliente = CLICUITNode.Value;
                }
                if (USRSNRCUITNode != null)
                {
                    Factura.CUITUsuario = USRSNRCUITNode.Value;
                }
                if (NOMBRE_CLIENTENode != null)
                {
                    Factura.NombreCliente = NOMBRE_CLIENTENode.Value;
                }
                if (DOMICILIONODE != null)
                {
                    Factura.Domicilio = DOMICILIONODE.Value;
                }
                if (LOCALIDADNODE != null)
                {
                    Factura.Localidad = LOCALIDADNODE.Value;
                }
                // This is the value LeerGastosXML later compares with EXENTO, after Trim and
                // ToUpper.
                if (CONDICIONIVANODE != null)
                {
                    Factura.CondicionIVA = CONDICIONIVANODE.Value;
                }

                if (DOCUMENTONUMERONODE != null)
                {
                    Factura.NroFactura = DOCUMENTONUMERONODE.Value;
                }
                if (DESCRIPCIONNODE != null)
                {
                    Factura.Descripcion = DESCRIPCIONNODE.Value;
                }
                if (SUMARNOGRAVADOSNODE != null)
                {
                    // Exact comparison: only S sets true, and any other value present sets false.
                    // An absent attribute leaves the flag unchanged.
                    if (SUMARNOGRAVADOSNODE.Value == "S")
                    {
                        Factura.SumarNoGravados = true;
                    }
                    else
                    {
                        Factura.SumarNoGravados = false;
                    }
                }

                // Same TryParse rule as the receipt dates: unreadable text leaves FechaFactura
                // unchanged, and readable text is stored as dd/MM/yyyy.
                if (DOCUMENTOFECHANODE != null)
                {
                    DateTime fecha;
                    if (DateTime.TryParse(DOCUMENTOFECHANODE.Value, out fecha))
                    {
                        Factura.FechaFactura = String.Format("{0:dd/MM/yyyy}", fecha);
                    }
                }

                if (NETOGRAVADOTOTALNODE != null)
                {
                    // Each amount parse raises on non-numeric text and stops the read; fields
                    // assigned before it stay on the Factura.
                    Factura.TotalGravado = decimal.Parse(NETOGRAVADOTOTALNODE.Value.Replace(".", ","));
                }
                if (NETONOGRAVADOTOTALNODE != null)
                {
                    Factura.TotalNoGravado = decimal.Parse(NETONOGRAVADOTOTALNODE.Value.Replace(".", ","));
                }
                if (GRAVAMENESTOTALNODE != null)
                {
                    Factura.TotalGravamenes = decimal.Parse(GRAVAMENESTOTALNODE.Value.Replace(".", ","));
                }


                // Computed once both nets have been read, so 1000.00 gravado and 250.50 no gravado
                // give 1250.50. Exento, IVA and gravamenes are not part of it.
                Factura.SubTotal = Factura.TotalGravado + Factura.TotalNoGravado;

                if (FACTURATOTALNODE != null)
                {
                    Factura.Total = decimal.Parse(FACTURATOTALNODE.Value.Replace(".", ","));
                }
                if (EXENTOTOTALNODE != null)
                {
                    Factura.Exento = decimal.Parse(EXENTOTOTALNODE.Value.Replace(".", ","));
                }
                if (TOTALANTICIPOSNODE != null)
                {
                    Factura.Anticipo = decimal.Parse(TOTALANTICIPOSNODE.Value.Replace(".", ","));
                }
                if (IVATOTALNODE != null)
                {
                    Factura.TotalIVA = decimal.Parse(IVATOTALNODE.Value.Replace(".", ","));
                }
                // Uses Total and Anticipo as they stand after the reads above, so a Total of
                // 1210.00 with 200.00 of anticipos leaves 1010.00.
                Factura.SaldoFavor = Factura.Total- Factura.Anticipo;

                if (CODIGOBARRANODE != null)
                {
                    Factura.CodigoBarra = CODIGOBARRANODE.Value;
                }
                if (CAENODE != null)
                {
                    Factura.CAE = CAENODE.Value;
                }

                if (VENCIMIENTOCAENODE != null)
                {
                    DateTime fecha;
                    if (DateTime.TryParse(VENCIMIENTOCAENODE.Value, out fecha))
                    {
                        Factura.VencimientoCAE = String.Format("{0:dd/MM/yyyy}", fecha);
                    }
                }

                if (DOCUMENTOTIPOFACTURANODE != null)
                {
                    // Maps the raw type code to its letter, name and code through
                    // ObtenerTipoFactura.
                    Factura.TipoFactura = ObtenerTipoFactura(DOCUMENTOTIPOFACTURANODE.Value);
                }

                // Unlike SumarNoGravados, this flag is always assigned: it is false whenever the
                // attribute is absent or not exactly S.
                if (SUMAGRAVAMENESNODE != null && SUMAGRAVAMENESNODE.Value == "S")
                {
                    Factura.TieneGravamenes = true;
                }
                else
                {
                    Factura.TieneGravamenes = false;
                }

                Linea = "ImpresionLeida";
            }
        }
        /// <summary>
        /// Starts from defaults that treat the ID as the letter of a plain Factura in NUESTRO
        /// favour, then overrides them for the ten IDs it knows. An unknown ID such as Z keeps
        /// Letra Z, Nombre Factura and a null Codigo. M and NDM keep the NUESTRO default because
        /// they do not set it. For example, NCB yields Letra B, Nota de Credito, Codigo 08 and
        /// VUESTRO.
        /// </summary>
        public TipoFactura ObtenerTipoFactura(string ID)
        {
            var TipoFactura = new TipoFactura();
            TipoFactura.ID = ID;
            TipoFactura.Letra = ID;
            TipoFactura.Nombre = "Factura";
            TipoFactura.NuestroVuestroFavor = "NUESTRO";

            // Case-sensitive switch, so a lowercase ID falls back to the defaults.
            switch (ID)
            {
                case "A":
                    TipoFactura.Letra = "A";
                    TipoFactura.Nombre = "Factura";
                    TipoFactura.Codigo = "01";
                    TipoFactura.NuestroVuestroFavor = "NUESTRO";
                    break;
                case "B":
                    TipoFactura.Letra = "B";
                    TipoFactura.Nombre = "Factura";
                    TipoFactura.Codigo = "06";
                    TipoFactura.NuestroVuestroFavor = "NUESTRO";
                    break;
                case "C":
                    TipoFactura.Letra = "C";
                    TipoFactura.Codigo = "11";
                    TipoFactura.Nombre = "Factura";
                    TipoFactura.NuestroVuestroFavor = "NUESTRO";
                    break;
                case "NDA":
                    TipoFactura.Letra = "A";
                    TipoFactura.Nombre = "Nota de Debito";
                    TipoFactura.Codigo = "02";
                    TipoFactura.NuestroVuestroFavor = "NUESTRO";
                    break;
                case "NDB":
                    TipoFactura.Letra = "B";
                    TipoFactura.Nombre = "Nota de Debito";
                    TipoFactura.Codigo = "07";
                    TipoFactura.NuestroVuestroFavor = "NUESTRO";
                    break;
                    
                case "NCA":
                    TipoFactura.Letra = "A";
                    TipoFactura.Nombre = "Nota de Credito";
                    TipoFactura.Codigo = "03";
                    TipoFactura.NuestroVuestroFavor = "VUESTRO";
                    break;
                case "NCB":
                    TipoFactura.Letra = "B";
                    TipoFactura.Nombre = "Nota de Credito";
                    TipoFactura.Codigo = "08";
                    TipoFactura.NuestroVuestroFavor = "VUESTRO";
                    break;
                // The M family uses three-character codes, unlike the two-character codes above.
                case "M":
                    TipoFactura.Letra = "M";
                    TipoFactura.Nombre = "Factura";
                    TipoFactura.Codigo = "051";
                    break;
                case "NCM":
                    TipoFactura.Letra = "M";
                    TipoFactura.Nombre = "Nota de Credito";
                    TipoFactura.Codigo = "053";
                    TipoFactura.NuestroVuestroFavor = "VUESTRO";
                    break;
                case "NDM":
                    TipoFactura.Letra = "M";
                    TipoFactura.Nombre = "Nota de Debito";
                    TipoFactura.Codigo = "052";
                    break;
            
            }
            return TipoFactura;
        }

        /// <summary>
        /// Passes every argument to clsMail.EnviarMail and inserts false for the two flags that
        /// follow the body, so callers of this method cannot change those two flags.
        /// </summary>
        public void EnviarMail(string CorreoRemitente, string ContraseñaCorreoRemitente, string NombreRemitente, List<string> CorreoDestinatario, List<string> CorreoDestinatarioCopia, string Asunto, string Cuerpo, int Puerto, string Host, bool SSL, List<string> RutasArchivosAdjuntos)
        {
            clsMail Mail = new clsMail();
            Mail.EnviarMail(CorreoRemitente, ContraseñaCorreoRemitente, NombreRemitente, CorreoDestinatario, CorreoDestinatarioCopia, Asunto, Cuerpo, false, false, Puerto, Host, SSL, RutasArchivosAdjuntos);
        }
    }
}
