/*
 * Settable data holder for an Id, an Identifier and a ParentIdentifier, which default to 0, null
 * and null.
 */
using MIVITIX.LIS.Messaging.Enums;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class EntityJobParameter
    {
        public EntityJobParameter()
        {
        }

        public int Id { get; set; }
        public string Identifier { get; set; }
        public string ParentIdentifier { get; set; }


    }
}
