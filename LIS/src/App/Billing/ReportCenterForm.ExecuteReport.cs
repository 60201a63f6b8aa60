/*
 * Routes a chosen report type to one of the form's report routines. ExecuteReport first stores the
 * requested type, format and extra values in form fields, then a switch maps each known type code
 * to a single routine. Many codes share a routine, and ShowOrderEntryReport is called with
 * different fixed status, test-type and filter arguments for different codes. The type, format and
 * extra values are not passed to the routines as arguments, so the stored fields are the only way
 * they reach them.
 */
using System.Collections.Generic;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReportCenterForm : ScannerForm
    {
        /// <summary>
        /// The optional extraValues defaults to null and is stored as given, so any routine reading
        /// ExtraValues must handle null.
        /// </summary>
        private void ExecuteReport(ReportTypeEnum selectedReportType, ReportFormat selectedReportFormat, Dictionary<string, object> extraValues = null)
        {
            // These named constants are passed where a case wants the broad value for a parameter.
            // Zero is used for "no filter" and "no report type", which keeps the repeated
            // ShowOrderEntryReport calls readable.
            const OrderStatus AllOrderStatuses = (OrderStatus)127;
            const BillingStatus AllBillingStatuses = (BillingStatus)127;
            const TestType AllTestTypes = (TestType)511;
            const OrderSearchFilter NoFilter = 0;
            const ReportTypeEnum NoReportType = 0;

            // The fields are set before the switch because the called routines take no type,
            // format or extra-value arguments. An unmatched code still overwrites all three
            // fields.
            reportType = selectedReportType;
            reportFormat = selectedReportFormat;
            ExtraValues = extraValues;

            switch (reportType)
            {
                case (ReportTypeEnum)7:
                    // This case narrows only the billing status and keeps the broad order-status
                    // and test-type values.
                    ShowOrderEntryReport(AllOrderStatuses, (BillingStatus)7, AllTestTypes, NoFilter, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)12:
                case (ReportTypeEnum)120:
                    // The two codes share one call. It narrows order status and test type and
                    // passes allResultFlagLabels, whereas code 121 passes resultFlagLabels
                    // instead.
                    ShowOrderEntryReport((OrderStatus)28, AllBillingStatuses, (TestType)71, NoFilter, false, NoReportType, allResultFlagLabels);
                    break;

                case (ReportTypeEnum)15:
                    // The splash form is shown before the client edit form is built.
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, (ParentFormState)1);
                    // The using block disposes the edit form once the ordering operation returns,
                    // including when it throws.
                    using (ClientEditForm clientForm = new ClientEditForm())
                    {
                        PerformReportRelatedReportOperationRelatedToOrdering(clientForm, NoReportType);
                    }
                    break;

                case (ReportTypeEnum)19:
                    // This overwrites the format stored a few lines above, so whatever format the
                    // caller chose has no effect for this code.
                    reportFormat = (ReportFormat)1;
                    ShowOrderEntryReport(AllOrderStatuses, AllBillingStatuses, AllTestTypes, NoFilter, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)70:
                case (ReportTypeEnum)71:
                case (ReportTypeEnum)123:
                case (ReportTypeEnum)124:
                    OpenBillingTransactions();
                    break;

                case (ReportTypeEnum)109:
                case (ReportTypeEnum)113:
                case (ReportTypeEnum)168:
                    ShowRequisitionReport((RequisitionStatus)1);
                    break;

                case (ReportTypeEnum)101:
                case (ReportTypeEnum)117:
                case (ReportTypeEnum)122:
                    ShowMissingInformationReport();
                    break;

                case (ReportTypeEnum)162:
                    // Code 162 passes true, while codes 78 and 164 below reach the same routine
                    // with false.
                    PerformReportRelatedOperationsForIpRevenue(true);
                    break;

                case (ReportTypeEnum)78:
                case (ReportTypeEnum)164:
                    PerformReportRelatedOperationsForIpRevenue(false);
                    break;

                case (ReportTypeEnum)42:
                case (ReportTypeEnum)43:
                case (ReportTypeEnum)134:
                case (ReportTypeEnum)135:
                    PerformReportRelatedOperations();
                    break;

                case (ReportTypeEnum)93:
                case (ReportTypeEnum)156:
                    ShowOrderEntrySortReport();
                    break;

                case (ReportTypeEnum)126:
                    ShowReportSelection();
                    break;

                case (ReportTypeEnum)86:
                case (ReportTypeEnum)105:
                case (ReportTypeEnum)106:
                case (ReportTypeEnum)107:
                case (ReportTypeEnum)108:
                case (ReportTypeEnum)137:
                case (ReportTypeEnum)149:
                case (ReportTypeEnum)176:
                case (ReportTypeEnum)180:
                case (ReportTypeEnum)184:
                    // Ten codes share the fully broad call, which is identical to the one used for
                    // code 19, minus that case's format override.
                    ShowOrderEntryReport(AllOrderStatuses, AllBillingStatuses, AllTestTypes, NoFilter, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)80:
                case (ReportTypeEnum)81:
                case (ReportTypeEnum)127:
                case (ReportTypeEnum)128:
                    PerformReportRelatedOperationsForBillingStatistics();
                    break;

                case (ReportTypeEnum)154:
                    // The negative constant is cast inside unchecked. The same order-status value
                    // is used for codes 56, 115 and 172, and each of them pairs it with different
                    // billing, test-type or filter arguments.
                    ShowOrderEntryReport(unchecked((OrderStatus)(-33)), (BillingStatus)3, AllTestTypes, NoFilter, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)56:
                    ShowOrderEntryReport(unchecked((OrderStatus)(-33)), (BillingStatus)1, AllTestTypes, NoFilter, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)121:
                    ShowOrderEntryReport((OrderStatus)30, AllBillingStatuses, (TestType)67, NoFilter, false, NoReportType, resultFlagLabels);
                    break;

                case (ReportTypeEnum)114:
                    ShowOrderEntryReport(AllOrderStatuses, AllBillingStatuses, (TestType)71, NoFilter, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)118:
                case (ReportTypeEnum)175:
                    // This is the only call that passes true as the fifth argument.
                    ShowOrderEntryReport((OrderStatus)15, AllBillingStatuses, AllTestTypes, NoFilter, true, NoReportType, null);
                    break;

                case (ReportTypeEnum)36:
                case (ReportTypeEnum)54:
                case (ReportTypeEnum)60:
                case (ReportTypeEnum)110:
                case (ReportTypeEnum)111:
                case (ReportTypeEnum)112:
                    ShowCumulativeReport();
                    break;

                case (ReportTypeEnum)115:
                    // Code 115, and likewise 172 further down, passes its own type code as the
                    // sixth argument. Every other ShowOrderEntryReport call passes zero there.
                    ShowOrderEntryReport(unchecked((OrderStatus)(-33)), AllBillingStatuses, (TestType)512, (OrderSearchFilter)1, false, (ReportTypeEnum)115, null);
                    break;

                case (ReportTypeEnum)35:
                case (ReportTypeEnum)99:
                case (ReportTypeEnum)116:
                case (ReportTypeEnum)132:
                case (ReportTypeEnum)169:
                    // Five codes share a call that combines test type 512 with filter 6. Codes 51,
                    // 115 and 172 also use test type 512, but each with a different filter.
                    ShowOrderEntryReport((OrderStatus)31, AllBillingStatuses, (TestType)512, (OrderSearchFilter)6, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)172:
                    ShowOrderEntryReport(unchecked((OrderStatus)(-33)), AllBillingStatuses, (TestType)512, (OrderSearchFilter)17, false, (ReportTypeEnum)172, null);
                    break;

                case (ReportTypeEnum)51:
                    ShowOrderEntryReport(AllOrderStatuses, AllBillingStatuses, (TestType)512, (OrderSearchFilter)10, false, NoReportType, null);
                    break;

                case (ReportTypeEnum)136:
                case (ReportTypeEnum)159:
                case (ReportTypeEnum)174:
                    ShowCollectionLetters();
                    break;

                case (ReportTypeEnum)48:
                case (ReportTypeEnum)140:
                case (ReportTypeEnum)182:
                    ShowConsolidatedReport();
                    break;

                case (ReportTypeEnum)40:
                case (ReportTypeEnum)41:
                case (ReportTypeEnum)133:
                case (ReportTypeEnum)138:
                    ShowSalesCommissionReport();
                    break;

                case (ReportTypeEnum)142:
                    ShowReportPickerWithParameters();
                    break;

                case (ReportTypeEnum)62:
                case (ReportTypeEnum)63:
                case (ReportTypeEnum)66:
                    // Only code 66 gets true as the first argument, and all three codes pass false
                    // as the second.
                    ShowReportPicker(reportType == (ReportTypeEnum)66, false);
                    break;

                case (ReportTypeEnum)161:
                    ShowReportPicker(true, true);
                    break;

                case (ReportTypeEnum)145:
                    ShowReportPicker(true, false);
                    break;

                case (ReportTypeEnum)163:
                    ShowReportPicker(false, false);
                    break;

                case (ReportTypeEnum)143:
                case (ReportTypeEnum)173:
                    // Codes 143 and 173 go to the same sales commission routine as codes 40, 41,
                    // 133 and 138.
                    ShowSalesCommissionReport();
                    break;

                case (ReportTypeEnum)177:
                    OpenPerDiemTransactions();
                    break;

                case (ReportTypeEnum)178:
                    // This assigns the value the field already holds from the assignment before
                    // the switch.
                    reportType = (ReportTypeEnum)178;
                    ShowReportPickerWithParameters();
                    break;

                // Unlisted codes do nothing and show no message, but the fields set above keep the
                // new values.
                default:
                    break;
            }
        }
    }
}
