namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// Kind of answer an ask-at-order-entry question takes. The question editor lists the members
    /// in this order and uses the combo index as the value; index 2 is the answer picked from a list.
    /// </summary>
    public enum AnswerType
    {
        Text = 0,
        YesNo = 1,
        Selection = 2
    }
}
