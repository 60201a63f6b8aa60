/*
 * A named label format holding its layout as XML text.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.Labels {

    public class LabelFormatDTO : LISDTO {
        public string Name { get; set; }
        public string Description { get; set; }
        public string XmlContent { get; set; }

    }
}
