/*
 * Builds the column layout of an invoice-insurance grid by handing a fluent column builder one
 * column per property of InvoiceInsuranceDTO, some of them nested under its Billing member. Each
 * column gets a configuration delegate that points to a method on Instance, and each delegate is
 * stored in a cache field the first time it is needed. One column, SubTotal, also gets a sum
 * summary. Columns are registered in the exact order of the chain, so moving a call changes where
 * that column is registered relative to the others.
 */
using System.Linq;
using System.Windows.Forms;
using AutoMapper;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class InvoiceInsuranceForm : ScannerForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// Takes a builder already typed to InvoiceInsuranceDTO, so every selector below is
            /// checked against that type at compile time. Running it twice on the same builder
            /// would register every column a second time, because nothing here checks for columns
            /// that already exist. The method returns nothing, so all of its effect is on the
            /// builder passed in.
            /// </summary>
            internal void ConfigureColumns(GridColumnBuilder5<InvoiceInsuranceDTO> columns) {
                // The short alias only keeps the long chain below readable; c and columns refer to
                // the same builder.
                var c = columns;
                c.AddTextColumn(d => d.Id, InvoiceInsuranceIntSetterCache01 ?? (InvoiceInsuranceIntSetterCache01 = Instance.ConfigureSortedIntColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientCode, InvoiceInsuranceStringSetterCache01 ?? (InvoiceInsuranceStringSetterCache01 = Instance.ConfigureEditableTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Code, InvoiceInsuranceStringSetterCache02 ?? (InvoiceInsuranceStringSetterCache02 = Instance.ConfigureHiddenTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientLastName, InvoiceInsuranceStringSetterCache03 ?? (InvoiceInsuranceStringSetterCache03 = Instance.ConfigureCaptionTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientFirstName, InvoiceInsuranceStringSetterCache04 ?? (InvoiceInsuranceStringSetterCache04 = Instance.ConfigureTooltipTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientDoB, InvoiceInsuranceDateSetterCache01 ?? (InvoiceInsuranceDateSetterCache01 = Instance.ConfigureDateColumnFormat), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientGender, InvoiceInsuranceStringSetterCache05 ?? (InvoiceInsuranceStringSetterCache05 = Instance.ConfigureFooterTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.BillTypeName, InvoiceInsuranceStringSetterCache06 ?? (InvoiceInsuranceStringSetterCache06 = Instance.ConfigureReadOnlyTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PayerName, InvoiceInsuranceStringSetterCache07 ?? (InvoiceInsuranceStringSetterCache07 = Instance.ConfigureHeaderTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Billing.InsurancedID, InvoiceInsuranceStringSetterCache08 ?? (InvoiceInsuranceStringSetterCache08 = Instance.ConfigureGroupTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Physicians, InvoiceInsuranceStringSetterCache09 ?? (InvoiceInsuranceStringSetterCache09 = Instance.ConfigureFilterTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Billing.InsuranceAddress, InvoiceInsuranceStringSetterCache10 ?? (InvoiceInsuranceStringSetterCache10 = Instance.ConfigureVisibleTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Billing.InsuranceZipCodeExtra, InvoiceInsuranceStringSetterCache11 ?? (InvoiceInsuranceStringSetterCache11 = Instance.ConfigureWidthTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.OrderStatus, InvoiceInsuranceOrderStatusSetterCache01 ?? (InvoiceInsuranceOrderStatusSetterCache01 = Instance.ConfigureOrderStatusColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.SubTotal, InvoiceInsuranceDecimalSetterCache01 ?? (InvoiceInsuranceDecimalSetterCache01 = Instance.ConfigureDecimalColumnFormat), null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(d => d.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn(d => d.PatientClient, InvoiceInsuranceStringSetterCache12 ?? (InvoiceInsuranceStringSetterCache12 = Instance.ConfigureNotesTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Tests, InvoiceInsuranceStringSetterCache13 ?? (InvoiceInsuranceStringSetterCache13 = Instance.ConfigureMaskedTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.CollectionDate, InvoiceInsuranceDateSetterCache02 ?? (InvoiceInsuranceDateSetterCache02 = Instance.ConfigureEditableDateColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.BillingStatus, InvoiceInsuranceBillingStatusSetterCache01 ?? (InvoiceInsuranceBillingStatusSetterCache01 = Instance.ConfigureBillingStatusColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.JobStatus, InvoiceInsuranceRequisitionStatusSetterCache01 ?? (InvoiceInsuranceRequisitionStatusSetterCache01 = Instance.ConfigureOrderRequisitionStatusColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Billing.InsuranceCity, InvoiceInsuranceStringSetterCache14 ?? (InvoiceInsuranceStringSetterCache14 = Instance.ConfigureInsuranceNameColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Billing.InsuranceState, InvoiceInsuranceStringSetterCache15 ?? (InvoiceInsuranceStringSetterCache15 = Instance.ConfigureInsuranceCodeColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Billing.InsuranceZipCode, InvoiceInsuranceStringSetterCache16 ?? (InvoiceInsuranceStringSetterCache16 = Instance.ConfigureInsuranceAddressColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.BillingMode, InvoiceInsuranceSystemStatusSetterCache01 ?? (InvoiceInsuranceSystemStatusSetterCache01 = Instance.ConfigureBillingSystemStatusColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Billing.InsuranceGroup, InvoiceInsuranceStringSetterCache17 ?? (InvoiceInsuranceStringSetterCache17 = Instance.ConfigureInsurancePhoneColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Charges, InvoiceInsuranceChargeListSetterCache01 ?? (InvoiceInsuranceChargeListSetterCache01 = Instance.ConfigureChargesList), null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
