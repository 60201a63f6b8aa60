namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// ICD version of a diagnosis code, valued as DxIcdType. The diagnosis form lists the members in this
    /// order and uses the combo index as the value, with ICD-10 preselected.
    /// </summary>
    public enum BillingIcdVersion
    {
        Icd9 = 0,
        Icd10 = 1
    }
}
