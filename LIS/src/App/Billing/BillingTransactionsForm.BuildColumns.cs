/*
 * Sets up the billing transactions grid on its owning form in one fluent call chain. The chain
 * applies the owner's default transaction filter, binds rows through the transaction service's
 * projection, and configures fifteen columns. Each column pairs a property selector with a
 * configure delegate from the shared DelegateCache instance, and some also take a formatter or
 * text delegate from the owner. It then attaches two bar-item trees: a single top-level payment
 * item and a menu of twenty-three child actions whose click handlers all live on the owner.
 * Everything the grid needs reaches it through the Owner reference, so that object must be set
 * before this method runs.
 */
using System;
using System.Collections.Generic;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace App.Billing {

    internal partial class BillingTransactionsForm : GridForm
    {
        private sealed partial class ColumnBuilder
        {
            /// <summary>
            /// Takes a grid typed to vwTransactions rows with TransactionSearchDTO as its search
            /// type and returns nothing, since every call modifies the grid through the returned
            /// builder. Each ConfigureColumn generic argument matches the selected property's type,
            /// including nullability. Balance is decimal? and uses ConfigureNullableAmountColumn,
            /// while Amount is decimal and uses ConfigureAmountColumn; PatientBirthDate likewise
            /// uses the nullable date delegate. Changing a property's type therefore means changing
            /// both the type argument and, where one exists, the matching nullable or non-nullable
            /// delegate. Most positional arguments are null, false or Priority2.None. The next
            /// comment lists the calls that differ.
            /// </summary>
            internal void BuildColumns(EntityGrid<vwTransactions, TransactionSearchDTO> grid)
            {
                // The filter and row binding come first, so every column and menu item is added to
                // a grid already bound to TransactionQuery and the service projection with the
                // FeedBack source type. Formatters go in the fourth argument: FormatLocalDate for
                // Date, and the owner's FormatPaymentMethod and FormatBalance for PaymentMethod
                // and Balance. PatientResponsability is the only column that fills the fifth
                // argument, with Owner.GetResponsibilityText, and the only one that uses
                // Priority2.Normal. In the menu, "mi_MyAppointments" has Children but no
                // ClickEvent. Its children attach handlers in two ways. Method groups such as
                // Owner.OnCloseClick must match the ClickEvent delegate type. Anonymous delegate
                // blocks ignore the event arguments and call parameterless owner methods such as
                // MarkSelectedInvoicesSent.
                grid.WithFilter(Owner.DefaultTransactionFilter)
                    .BindRows(TransactionQuery, Owner.transactionService.ProjectionFastTransactionSearch(), GridDataSourceType.FeedBack)
                    .ConfigureColumn<string>(dtoType => dtoType.Code, DelegateCache.Instance.ConfigureSearchTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingType>(dtoType => dtoType.BillTo, DelegateCache.Instance.ConfigureBillingTypeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(dtoType => dtoType.PayerInfo, DelegateCache.Instance.ConfigureDescriptionColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime>(dtoType => dtoType.Date, DelegateCache.Instance.ConfigureDateColumn, null, DelegateCache.Instance.FormatLocalDate, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingTransactionType>(dtoType => dtoType.Type, DelegateCache.Instance.ConfigureTransactionTypeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<decimal>(dtoType => dtoType.Amount, DelegateCache.Instance.ConfigureAmountColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<PaymentMethod?>(dtoType => dtoType.PaymentMethod, DelegateCache.Instance.ConfigurePaymentMethodColumn, null, Owner.FormatPaymentMethod, null, false, Priority2.None, null, false)
                    .ConfigureColumn<decimal?>(dtoType => dtoType.Balance, DelegateCache.Instance.ConfigureNullableAmountColumn, null, Owner.FormatBalance, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingInvoiceStatus?>(dtoType => dtoType.InvoiceStatus, DelegateCache.Instance.ConfigureInvoiceStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(dtoType => dtoType.PatientFirstName, DelegateCache.Instance.ConfigureHiddenTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(dtoType => dtoType.PatientLastName, DelegateCache.Instance.ConfigureReferenceColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime?>(dtoType => dtoType.PatientBirthDate, DelegateCache.Instance.ConfigureNullableDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<bool>(dtoType => dtoType.PatientResponsability, DelegateCache.Instance.ConfigureFlagColumn, null, null, Owner.GetResponsibilityText, false, Priority2.Normal, null, false)
                    .ConfigureColumn<string>(dtoType => dtoType.Order, DelegateCache.Instance.ConfigureNoteColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingSendingStatus?>(dtoType => dtoType.InvoiceSendingStatus, DelegateCache.Instance.ConfigureSendingStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem {
                        Name = "mi_pay", 
                        Caption = "Agregar pago", 
                        Image = global::LIS.Properties.Resources.edit_oclimg16, 
                        ClickEvent = Owner.OnRemarkCodesClick
                    })
                    .AddBarItemTree(new LISBarItem {
                        Name = "mi_MyAppointments", 
                        Caption = "OTROS PROCESOS", 
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem {
                                // Each child pairs a Name with its ClickEvent handler on Owner,
                                // and the handler is the action that runs, whatever the Name or
                                // Caption says. Many pairs do not match by name: "mi_editAccount"
                                // is wired to OnCloseClick, "mi_SentIn" to MarkSelectedInvoicesSent, and
                                // "GENERAR CUENTA DE COBRO" to BlockSelectedRecords. Renaming a
                                // caption therefore leaves the action unchanged, and moving an
                                // item means carrying its handler with it. Both "mi_SendInvoice"
                                // and "mi_SendModifiedInvoice" show the Transmission_16 image but
                                // call different handlers, OnEmptyClick and ExportInsuranceEdi.
                                // The async handlers, such as OnBarItemClickAsync and
                                // OnVoidClickAsync, are attached through the same ClickEvent
                                // property as the synchronous ones.
                                Name = "mi_ExportToExcel", 
                                Caption = "EXPORTAR A EXCEL", 
                                Image = global::LIS.Properties.Resources.excel_16, 
                                ClickEvent = Owner.OnBarItemClickAsync
                            }, 
                            new LISBarItem {
                                Name = "mi_EditInvoiceInfo", 
                                Caption = "Edición de facturación directa", 
                                Image = global::LIS.Properties.Resources.Provider_img16, 
                                ClickEvent = Owner.OnAdjustmentCodesClick
                            }, 
                            new LISBarItem {
                                Name = "mi_EditGuarantorInfo", 
                                Caption = "EDICIÓN DE INFORMACIÓN DE GARANTE", 
                                Image = global::LIS.Properties.Resources.TransactionsImg, 
                                ClickEvent = Owner.OnTransactionClick
                            }, 
                            new LISBarItem {
                                Name = "mi_UpdateBillingInfoByDate", 
                                Caption = "ACTUALIZAR INFORMACIÓN - SELECCIÓN POR RANGO DE FECHAS", 
                                Image = global::LIS.Properties.Resources.Update_billing_info_by_date_16, 
                                ClickEvent = Owner.OnBlockClick
                            }, 
                            new LISBarItem {
                                Name = "mi_EditBillingInfoByTransactions", 
                                Caption = "EDICIÓN DE INFORMACIÓN DE FACTURACIÓN - SELECCIÓN POR TRANSACCIONES", 
                                Image = global::LIS.Properties.Resources.TransactionsImg, 
                                ClickEvent = Owner.OnRefreshClick
                            }, 
                            new LISBarItem {
                                Name = "mi_SentIn", 
                                Caption = "EDICIÓN DE INFORMACIÓN DE ENVÍO - SELECCIÓN POR TRANSACCIONES", 
                                Image = global::LIS.Properties.Resources.Sent, 
                                ClickEvent = delegate { Owner.MarkSelectedInvoicesSent(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_SentOut", 
                                Caption = "INFORMACIÓN DE ENVÍO NO EDITABLE - SELECCIÓN POR TRANSACCIONES", 
                                Image = global::LIS.Properties.Resources.Unsent, 
                                ClickEvent = delegate { Owner.MarkSelectedInvoicesUnsent(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_editAccount", 
                                Caption = "EDITAR DATOS DE CUENTA", 
                                Image = global::LIS.Properties.Resources.Account, 
                                ClickEvent = Owner.OnCloseClick
                            }, 
                            new LISBarItem {
                                Name = "mi_RemoveCollection", 
                                Caption = "GENERAR CUENTA DE COBRO", 
                                Image = global::LIS.Properties.Resources.Block, 
                                ClickEvent = Owner.BlockSelectedRecords
                            }, 
                            new LISBarItem {
                                Name = "mi_SendInvoice", 
                                Caption = "GENERAR ENVÍO A3A", 
                                Image = global::LIS.Properties.Resources.Transmission_16, 
                                ClickEvent = Owner.OnEmptyClick
                            }, 
                            new LISBarItem {
                                Name = "mi_Payment", 
                                Caption = "ADICIÓN DE PAGOS - SELECCIÓN POR TRANSACCIONES", 
                                Image = global::LIS.Properties.Resources.Payments, 
                                ClickEvent = Owner.OnAdjustClick
                            }, 
                            new LISBarItem {
                                Name = "mi_RegularizePayments", 
                                Caption = "REGULARIZACION DE PAGOS", 
                                Image = global::LIS.Properties.Resources.Payment_import, 
                                ClickEvent = delegate { Owner.ShowInsurancePayments(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_AnularClick", 
                                Caption = "GENERAR RECIBO DE ANULACIÓN", 
                                Image = global::LIS.Properties.Resources.cancel_oclimg16, 
                                ClickEvent = delegate { Owner.VoidSelectedInvoices(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_TransactionsItem", 
                                Caption = "ADJUNTOS", 
                                Image = global::LIS.Properties.Resources.Attachment, 
                                ClickEvent = delegate { Owner.AttachDocuments(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_TransactionsDevelopers", 
                                Caption = "NOTAS PARA FACTURADORES", 
                                Image = global::LIS.Properties.Resources.Comments_img16, 
                                ClickEvent = delegate { Owner.EditReportComments(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_EditPatientInfo", 
                                Caption = "EDITAR USUARIO", 
                                Image = global::LIS.Properties.Resources.Cases, 
                                ClickEvent = Owner.OnExportClickAsync
                            }, 
                            new LISBarItem {
                                Name = "mi_UpdateBillingInfo", 
                                Caption = "ACTUALIZAR INFORMACIÓN DE FACTURACIÓN POR ORDEN", 
                                Image = global::LIS.Properties.Resources.Update_billing_info_by_order_16, 
                                ClickEvent = delegate { Owner.EditSelectedTransactionOrder(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_SendModifiedInvoice", 
                                Caption = "GENERAR ENVÍO A3A FACTURAS MODIFICADAS", 
                                Image = global::LIS.Properties.Resources.Transmission_16, 
                                ClickEvent = delegate { Owner.ExportInsuranceEdi(); }
                            }, 
                            new LISBarItem {
                                Name = "mi_DeveloperClients", 
                                Caption = "FACTURADORES", 
                                Image = global::LIS.Properties.Resources.Clients, 
                                ClickEvent = Owner.OnClientFilterClick
                            },
                            new LISBarItem {
                                Name = "mi_PaymentUpdateLocal", 
                                Caption = "MODIFICAR PAGOS", 
                                Image = global::LIS.Properties.Resources.Patient_img16, 
                                ClickEvent = Owner.OnPatientSearchClick
                            }, 
                            new LISBarItem {
                                Name = "mi_PaymentUpdateItem", 
                                Caption = "EDITAR PAGO", 
                                Image = global::LIS.Properties.Resources.edit_oclimg16, 
                                ClickEvent = Owner.OnVoidClickAsync
                            }, 
                            new LISBarItem {
                                Name = "mi_ReportsChange", 
                                Caption = "AUTORIZACIÓN DE DESCUENTOS Y AJUSTES", 
                                Image = global::LIS.Properties.Resources.Reports_16, 
                                ClickEvent = Owner.OnApplyItemClick
                            }, 
                            new LISBarItem {
                                Name = "mi_PriceLinesSizeSearch", 
                                Caption = "ESTABLECER ARANCELES DISPONIBLES", 
                                Image = global::LIS.Properties.Resources.Price_search_16, 
                                ClickEvent = Owner.OnResetItemClick
                            }
                        }
                    });
            }
        }
    }
}
