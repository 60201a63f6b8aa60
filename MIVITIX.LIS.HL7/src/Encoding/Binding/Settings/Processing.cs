/*
 * An immutable pair of processing id and mode, set once through the constructor.
 */
using System.Text;

namespace MIVITIX.LIS.HL7.Encoding.Binding.Settings
{
    public class Processing
    {
        public Processing(string id, string mode)
        {
            Id = id;
            Mode = mode;
        }

        public string Id { get; private set; }
        public string Mode { get; private set; }
    }
}
