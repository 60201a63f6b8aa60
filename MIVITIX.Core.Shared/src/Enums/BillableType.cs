/*
 * Lists kinds of billable item as a flags enumeration: seven base kinds take bits 0 to 6 and make
 * up All (127), a run counts up in steps of 128 from Additional to Ward, and a last run counts in
 * steps of 8192 from Fees.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Each type has its own bit. When adding a type, also add it to All.
    /// </summary>
    [Flags]
    public enum BillableType
    {
        Test = 1 << 0,
        Procedure = 1 << 1,
        AdditionalFee = 1 << 2,
        TravelFee = 1 << 3,
        Organism = 1 << 4,
        Sensitivity = 1 << 5,
        TestBillingRule = 1 << 6,
        All = Test | Procedure | AdditionalFee | TravelFee | Organism | Sensitivity | TestBillingRule,
        Additional = 1 << 7,
        AdditionalFees = 2 << 7,
        /// <summary>
        /// Additionalfee and Travelfee are aliases holding 4 and 8, so parsing either spelling
        /// returns the base member's value.
        /// </summary>
        Additionalfee = AdditionalFee,
        Aditional = 4 << 7,
        AditionalFee = 5 << 7,
        Antibiotic = 6 << 7,
        BillingRule = 7 << 7,
        Calculation = 8 << 7,
        Custom = 9 << 7,
        DispatcherBillings = 10 << 7,
        Exam = 11 << 7,
        ICD10 = 12 << 7,
        Individual = 13 << 7,
        IndividualTest = 14 << 7,
        LatePickUp = 15 << 7,
        /// <summary>
        /// None is 0, so HasFlag(None) is true for any value; it fills the slot where 16 &lt;&lt; 7
        /// would fall in the run.
        /// </summary>
        None = 0,
        Order = 17 << 7,
        OrganismPanel = 18 << 7,
        OrganismSensitivity = 19 << 7,
        Organisms = 20 << 7,
        Panel = 21 << 7,
        Procedures = 22 << 7,
        Result = 23 << 7,
        ResultOrganism = 24 << 7,
        SensitivityOrganism = 25 << 7,
        SensitivityTest = 26 << 7,
        Split = 27 << 7,
        Summary = 28 << 7,
        TestTypeParent = 29 << 7,
        Topography = 30 << 7,
        Travel = 31 << 7,
        Travelfee = TravelFee,
        Ward = 33 << 7,
        Fees = 1 << 13,
        Susceptibilities = 2 << 13,
        TestCost = 3 << 13,
        Tests = 4 << 13
    }
}
