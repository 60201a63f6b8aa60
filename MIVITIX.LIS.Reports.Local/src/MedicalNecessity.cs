namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// The medical-necessity kinds (M2MOrderTest.MedicalNecessityType) the missing information report lists on their own.
    /// Their stored texts are not in the tree; each reads as its own name.
    /// </summary>
    public static class MedicalNecessity
    {
        public static class Names
        {
            public const string ClinicalLab = nameof(ClinicalLab);
            public const string HtiAnalysisServices1 = nameof(HtiAnalysisServices1);
            public const string HtiAnalysisServices2 = nameof(HtiAnalysisServices2);
            public const string PathologicalDiagnosis = nameof(PathologicalDiagnosis);
        }
    }
}
