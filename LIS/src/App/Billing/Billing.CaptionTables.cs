namespace App.Billing
{
    // Caption tables the billing screens read (button, column and page captions, bar item names). Their text was not
    // shipped: as with Resources.resx, each caption reads as its own name.
    internal static class CommonConstants
    {
        internal const string AntibioticsGroupName = nameof(AntibioticsGroupName);
        internal const string BillingRulesPage_Name = nameof(BillingRulesPage_Name);
        internal const string CasesPageGroupName = nameof(CasesPageGroupName);
        internal const string ClientPageGroup_Name = nameof(ClientPageGroup_Name);
        internal const string ClientsPageGroupName = nameof(ClientsPageGroupName);
        internal const string DocumentsPageGroupName = nameof(DocumentsPageGroupName);
        internal const string EditSelectedEntityMessage = nameof(EditSelectedEntityMessage);
        internal const string LocationPageGroupName = nameof(LocationPageGroupName);
        internal const string ManualChargesPageGroupName = nameof(ManualChargesPageGroupName);
        internal const string MiscChargeGroupName = nameof(MiscChargeGroupName);
        internal const string MiscChargePageGroupName = nameof(MiscChargePageGroupName);
        internal const string NoCharge_Pagegroup_Name = nameof(NoCharge_Pagegroup_Name);
        internal const string OrderDiagnosesCodesPageGroupName = nameof(OrderDiagnosesCodesPageGroupName);
        internal const string OrderHistoryPageGroupName = nameof(OrderHistoryPageGroupName);
        internal const string OrderProfilePageGroup_Name = nameof(OrderProfilePageGroup_Name);
        internal const string PerdiemPageGroupName = nameof(PerdiemPageGroupName);
        internal const string PhysiciansPageGroupName = nameof(PhysiciansPageGroupName);
        internal const string PriceListsPage_Name = nameof(PriceListsPage_Name);
        internal const string ProceduresGroupName = nameof(ProceduresGroupName);
        internal const string RemoveSelectedEntityMessage = nameof(RemoveSelectedEntityMessage);
        internal const string ResultsGroupName = nameof(ResultsGroupName);
        internal const string TestDiagnosesCodesPageGroupName = nameof(TestDiagnosesCodesPageGroupName);
        internal const string TestsGroupName = nameof(TestsGroupName);
        internal const string UpdateOrdersBillingInfoPageGroup_Name = nameof(UpdateOrdersBillingInfoPageGroup_Name);
    }

    internal static class AoeCaptions
    {
        internal const string AnswerText = nameof(AnswerText);
        internal const string Comments = nameof(Comments);
        internal const string EditSelected = nameof(EditSelected);
        internal const string Id = nameof(Id);
        internal const string QuestionCode = nameof(QuestionCode);
        internal const string QuestionText = nameof(QuestionText);
        internal const string Required = nameof(Required);
        internal const string TestName = nameof(TestName);
        internal const string TestType = nameof(TestType);
    }

    internal static class DocumentCaptions
    {
        internal const string barButtonItemEditCaption = nameof(barButtonItemEditCaption);
        internal const string barButtonItemMarkSentCaption = nameof(barButtonItemMarkSentCaption);
        internal const string barButtonItemMarkSignedCaption = nameof(barButtonItemMarkSignedCaption);
        internal const string barButtonItemMarkUnsentCaption = nameof(barButtonItemMarkUnsentCaption);
        internal const string barItemCasesCaption = nameof(barItemCasesCaption);
        internal const string barItemDocumentsCaption = nameof(barItemDocumentsCaption);
        internal const string barSubItemMoreOptionsCaption = nameof(barSubItemMoreOptionsCaption);
    }

    internal static class SysLocalization
    {
        internal const string IssuesLinkCaption = nameof(IssuesLinkCaption);
        internal const string NotApplicableForPayerLocalString = nameof(NotApplicableForPayerLocalString);
        internal const string NotForBillingLocalString = nameof(NotForBillingLocalString);
        internal const string NotForMedicareMedicaidLocalString = nameof(NotForMedicareMedicaidLocalString);
        internal const string RemoveToolBarItemCaption = nameof(RemoveToolBarItemCaption);
        internal const string SwitchOrderingProviderLocalString = nameof(SwitchOrderingProviderLocalString);
        internal const string TravelChargesOnHoldLocalString = nameof(TravelChargesOnHoldLocalString);
        internal const string TravelLocalString = nameof(TravelLocalString);
        internal const string WriteOffLocalString = nameof(WriteOffLocalString);
    }

    internal static class MIVITIX_Common_Constants
    {
        internal const string CASES_ARE_BEING_RELEASED = nameof(CASES_ARE_BEING_RELEASED);
        internal const string LOADING = nameof(LOADING);
        internal const string SPACE = " ";
    }
}
