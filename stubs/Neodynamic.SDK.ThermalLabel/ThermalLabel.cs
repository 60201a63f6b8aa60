// Stand-in for Neodynamic.SDK.Printing.ThermalLabel (ThermalLabel SDK): a label built from its XML template, with the
// data source its fields are bound to.
using System.Xml.Linq;

namespace Neodynamic.SDK.Printing
{
    public class ThermalLabel
    {
        private ThermalLabel(XDocument template)
        {
            Template = template;
        }

        /// <summary>The label's XML template as parsed; malformed XML throws from CreateFromXmlTemplate.</summary>
        internal XDocument Template { get; }

        /// <summary>The records the label's fields are filled from, one label per record.</summary>
        public object DataSource { get; set; }

        /// <summary>
        /// A leading byte-order mark is skipped: 011's ZebraEncoding.ToXmlUtf16, through which label formats are saved,
        /// leaves one at the start of the text.
        /// </summary>
        public static ThermalLabel CreateFromXmlTemplate(string xmlTemplate)
        {
            return new ThermalLabel(XDocument.Parse(xmlTemplate.TrimStart('\uFEFF')));
        }
    }
}
