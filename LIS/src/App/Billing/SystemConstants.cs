namespace App.Billing
{
    /// <summary>
    /// Names and captions of the bar items, editor-button tags and labels the screens use. Their text is not in the
    /// tree: as for LIS's strings, each entry reads as its own name.
    /// </summary>
    internal static class SystemConstants
    {
        internal const string BarButtonCases = nameof(BarButtonCases);
        internal const string BarButtonDocuments = nameof(BarButtonDocuments);
        internal const string BarSubItemMoreOption = nameof(BarSubItemMoreOption);
        internal const string FormDetailAdditionalBtn = nameof(FormDetailAdditionalBtn);
        internal const string FormDetailCasesBtn = nameof(FormDetailCasesBtn);
        internal const string FormDetailDocumentBtn = nameof(FormDetailDocumentBtn);
    }

    internal static class LogOrdersConstants
    {
        internal const string BarButtonEditGridOrder = nameof(BarButtonEditGridOrder);
        internal const string BarButtonMinus = nameof(BarButtonMinus);
        internal const string BarButtonPatientGridOrder = nameof(BarButtonPatientGridOrder);
        internal const string BarButtonSoGridOrder = nameof(BarButtonSoGridOrder);
        internal const string EditOrderLogButtonText = nameof(EditOrderLogButtonText);
        internal const string MinusOrdersSubmenu = nameof(MinusOrdersSubmenu);
        internal const string PatientOrOccupantLogMenuItemText = nameof(PatientOrOccupantLogMenuItemText);
        internal const string ViewLog = nameof(ViewLog);
    }

    internal static class LabelConstants
    {
        internal const string DateTimeLastSendingAttempt = nameof(DateTimeLastSendingAttempt);
        internal const string Destination = nameof(Destination);
        internal const string DestinationUppercase = nameof(DestinationUppercase);
        internal const string Hold = nameof(Hold);
        internal const string NoteResultsDoNotpublishUntilfinished = nameof(NoteResultsDoNotpublishUntilfinished);
        internal const string Pages = nameof(Pages);
        internal const string RequisitionNumberUpperCase = nameof(RequisitionNumberUpperCase);
        internal const string Sign = nameof(Sign);
        internal const string StatusMessage = nameof(StatusMessage);
    }

    internal static class TagConst
    {
        internal const string EDIT = nameof(EDIT);
        internal const string OPEN_DETAIL = nameof(OPEN_DETAIL);
        internal const string RESET = nameof(RESET);
    }

    internal static class Labels
    {
        internal const string AuditForm_AuditTitle = nameof(AuditForm_AuditTitle);
        internal const string CallRule = nameof(CallRule);
        internal const string Code = nameof(Code);
        internal const string Comment = nameof(Comment);
        internal const string Date = nameof(Date);
        internal const string Edit = nameof(Edit);
        internal const string EmployeesKey = nameof(EmployeesKey);
        internal const string Firstname = nameof(Firstname);
        internal const string GoToSampleRegister = nameof(GoToSampleRegister);
        internal const string Lastname = nameof(Lastname);
        internal const string Order = nameof(Order);
        internal const string OrderAuditForm_GridColumnDateTimeCaption = nameof(OrderAuditForm_GridColumnDateTimeCaption);
        internal const string OrderAuditForm_GridColumnTypeCaption = nameof(OrderAuditForm_GridColumnTypeCaption);
        internal const string OrderAuditForm_GridColumnUserNameCaption = nameof(OrderAuditForm_GridColumnUserNameCaption);
        internal const string OrderCode = nameof(OrderCode);
        internal const string OrganizationIdKey = nameof(OrganizationIdKey);
        internal const string Parameter = nameof(Parameter);
        internal const string StandingOrder_Picker_Grid_ClientId = nameof(StandingOrder_Picker_Grid_ClientId);
        internal const string StandingOrder_Picker_Grid_ClientName = nameof(StandingOrder_Picker_Grid_ClientName);
        internal const string StandingOrder_Picker_Grid_End = nameof(StandingOrder_Picker_Grid_End);
        internal const string StandingOrder_Picker_Grid_Frequency = nameof(StandingOrder_Picker_Grid_Frequency);
        internal const string StandingOrder_Picker_Grid_ID = nameof(StandingOrder_Picker_Grid_ID);
        internal const string StandingOrder_Picker_Grid_Next = nameof(StandingOrder_Picker_Grid_Next);
        internal const string StandingOrder_Picker_Grid_PatientFirstName = nameof(StandingOrder_Picker_Grid_PatientFirstName);
        internal const string StandingOrder_Picker_Grid_PatientId = nameof(StandingOrder_Picker_Grid_PatientId);
        internal const string StandingOrder_Picker_Grid_PatientLastName = nameof(StandingOrder_Picker_Grid_PatientLastName);
        internal const string StandingOrder_Picker_Grid_Start = nameof(StandingOrder_Picker_Grid_Start);
        internal const string StandingOrder_Picker_Grid_Status = nameof(StandingOrder_Picker_Grid_Status);
        internal const string StandingOrder_Picker_Grid_Test = nameof(StandingOrder_Picker_Grid_Test);
        internal const string StandingOrder_Picker_Menu_DeselectItem = nameof(StandingOrder_Picker_Menu_DeselectItem);
        internal const string StandingOrder_Picker_Menu_SelectItem = nameof(StandingOrder_Picker_Menu_SelectItem);
        internal const string Test = nameof(Test);
        internal const string TestStatus = nameof(TestStatus);
        internal const string Type = nameof(Type);
        internal const string User = nameof(User);
    }

    internal static class DevExpressConfigurationsTranslatorForm
    {
        internal const string Date = nameof(Date);
        internal const string ExcelFilter = nameof(ExcelFilter);
        internal const string ExportToExcel = nameof(ExportToExcel);
        internal const string IncomeMadeBySales = nameof(IncomeMadeBySales);
        internal const string InvoiceNumber = nameof(InvoiceNumber);
        internal const string Layout = nameof(Layout);
        internal const string Month = nameof(Month);
        internal const string PriceLevel = nameof(PriceLevel);
        internal const string QuotationBranch = nameof(QuotationBranch);
        internal const string QuotationCenter = nameof(QuotationCenter);
        internal const string SalesOrdersAmount = nameof(SalesOrdersAmount);
        internal const string SalesPerson = nameof(SalesPerson);
        internal const string Year = nameof(Year);
    }

    internal static class DevExpressTranslatorForm
    {
        internal const string Graph = nameof(Graph);
        internal const string Preview = nameof(Preview);
        internal const string Search = nameof(Search);
    }
}
