namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Status of a workflow step.
    /// </summary>
    public enum WorkflowStatus
    {
        PartiallyCompleted
    }
}
