namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// Description of a reference lab requisition type.
    /// </summary>
    public enum RequisitionTypeDescription
    {
        Add_On,
        Add_On_Test_Only,
        Cancellation_of_Entire_Accession,
        Infectious_Agent_Panel,
        Initial,
        Initial_Test_Only,
        New_Order_Insert_PSC,
        Overlap_Add_on,
        Reference,
        Reflex_from_Prior_Test,
        Void_Remove_PSC
    }
}
