using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;

namespace MIVITIX.LIS.Scheduling
{
    /// <summary>
    /// The argument of a job that works on one order or requisition: the entity's id, the key its job is queued under
    /// (and the key of the job it follows), and the host whose queues run it.
    /// </summary>
    public interface IEntityJobParameter
    {
        HostType HostType { get; set; }

        int Id { get; set; }

        string Identifier { get; set; }

        string ParentIdentifier { get; set; }
    }
}
