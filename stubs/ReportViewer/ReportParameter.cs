// Stand-in for Microsoft.Reporting.WinForms.ReportParameter: a name and its values.
using System.Collections.Specialized;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        private string _Name;
        private StringCollection _Values = new StringCollection();

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public StringCollection Values
        {
            get { return _Values; }
        }
    }
}
