// Stand-in for Microsoft.Reporting.WinForms.ReportParameterInfo: a declared parameter and the values
// it holds now.
using System.Collections.Generic;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameterInfo
    {
        private string _Name;
        private IList<string> _Values;

        /// <summary>
        /// Public here, while the library's ReportParameterInfo has no public constructor.
        /// </summary>
        public ReportParameterInfo(string Name, IList<string> Values)
        {
            _Name = Name;
            _Values = Values;
        }

        public string Name
        {
            get { return _Name; }
        }

        public IList<string> Values
        {
            get { return _Values; }
            internal set { _Values = value; }
        }
    }
}
