namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Outcome of checking the billing information of a patient while results are validated.
    /// Valid is 0, so a default outcome reads as valid.
    /// </summary>
    public enum ResultValidationPatientBillingInfo
    {
        Valid = 0,
        Duplicated = 1,
        Duplicate = Duplicated,
        QuestionForNotDiferentPatient = 2
    }
}
