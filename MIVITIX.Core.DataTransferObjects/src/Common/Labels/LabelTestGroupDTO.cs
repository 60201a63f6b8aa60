/*
 * A label test group identified by code and name, with its label format given as text.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.Labels {

    public class LabelTestGroupDTO : LISDTO {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LabelFormat { get; set; }
    }
}
