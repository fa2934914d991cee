// Stand-in for Microsoft.Reporting.WinForms.LocalReport: reads the report parameters that the
// embedded .rdlc declares and keeps their values. No report is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private string _ReportEmbeddedResource;
        private Assembly _Ensamblado;
        private bool _EnableExternalImages;
        private List<ReportParameterInfo> _Parametros;

        /// <summary>
        /// The report definition is read from the assembly that sets this name.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return _ReportEmbeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ReportEmbeddedResource = value;
                _Ensamblado = Assembly.GetCallingAssembly();
                _Parametros = null;
            }
        }

        public bool EnableExternalImages
        {
            get { return _EnableExternalImages; }
            set { _EnableExternalImages = value; }
        }

        /// <summary>
        /// A name that the report does not declare is refused, as the real control does.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter Parametro in parameters)
            {
                ReportParameterInfo Declarado = GetParameters()[Parametro.Name];
                if (Declarado == null)
                {
                    throw new ArgumentException("The report " + ReportEmbeddedResource + " declares no parameter named '" + Parametro.Name + "'.");
                }
                Declarado.Values = Parametro.Values.Cast<string>().ToList();
            }
        }

        public ReportParameterInfoCollection GetParameters()
        {
            return new ReportParameterInfoCollection(Declarados());
        }

        private List<ReportParameterInfo> Declarados()
        {
            if (_Parametros == null)
            {
                Stream Definicion = _Ensamblado.GetManifestResourceStream(ReportEmbeddedResource);
                if (Definicion == null)
                {
                    throw new FileNotFoundException("The report definition " + ReportEmbeddedResource + " is not embedded in " + _Ensamblado.GetName().Name + ".");
                }
                using (Definicion)
                {
                    _Parametros = XDocument.Load(Definicion).Descendants()
                        .Where(e => e.Name.LocalName == "ReportParameter")
                        .Select(e => new ReportParameterInfo(e.Attribute("Name").Value,
                            e.Descendants().Where(v => v.Name.LocalName == "Value").Select(v => v.Value).ToList()))
                        .ToList();
                }
            }
            return _Parametros;
        }
    }
}
