/*
 * Configures the requisition grid of ClientGlassSorter in one fluent chain. The chain binds the
 * Requisitions rows with a search projection from the owning form's requisition service, then
 * turns on multi-select, the group panel and an export formatter. Next it sets up each column with
 * a member of DelegateCache.Instance and builds a nested toolbar of LISBarItem entries, and it
 * ends with a row highlight rule. The nested FilterContext reaches the form through Owner, which
 * supplies the service, two column arguments and every toolbar click handler. Every menu Name and
 * Caption is fetched through ResourceStrings.GetString2 by numeric id while the chain runs.
 */
using System.Collections.Generic;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        private sealed partial class FilterContext
        {
            /// <summary>
            /// The method body is a single expression, so the steps run in the written order. An
            /// exception at any step, for example from ProjectionRequisitionSearch, leaves the
            /// later columns, toolbar items and highlighting unapplied. Owner and
            /// Owner.requisitionService are read as arguments before BindRows runs, so both must be
            /// set before this is called. The toolbar gets seven top-level AddBarItemTree entries,
            /// and only the fifth has children; it sets neither Image nor ClickEvent. Across the
            /// whole tree only four items set DefaultEnabled to true: the last two top-level
            /// entries and the last two print entries in the Reports_16 submenu.
            /// </summary>
            internal void BuildRequisitionGrid(EntityGrid<vwRequisitions, RequisitionViewDTO> grid)
            {
                // ProjectionRequisitionSearch is called once, here, and its result goes to
                // BindRows together with the Requisitions collection and
                // GridDataSourceType.FeedBack. Each ConfigureColumn call that follows passes a
                // column selector, a DelegateCache.Instance member and the same positional
                // defaults. BillTo, Fasting, Status and EligibilityCheckStatus are the exceptions:
                // they supply a fourth argument, and Status alone also fills the eighth with
                // GetCancellationReasons. Expressions such as Owner.ClinicalInfoToString or
                // Owner.PrintGroupedOrderLabels are evaluated once, while this chain runs, so they
                // read Owner at that moment. The delegate { ... } click bodies further down read
                // Owner only when clicked.
                grid.BindRows(Requisitions, Owner.requisitionService.ProjectionRequisitionSearch(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .WithGroupPanel(true)
                    .WithExportFormatter(CreateBirthDateCellFormatting)
                    .MarkClean()
                    .ConfigureColumn(r => r.Id, DelegateCache.Instance.HideKeyColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Code, DelegateCache.Instance.ConfigureTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Priority, DelegateCache.Instance.ConfigureCodeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.CollectionDate, DelegateCache.Instance.ConfigureDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientLastName, DelegateCache.Instance.ConfigureNameColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientFirstName, DelegateCache.Instance.ConfigureAutoWidthColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientBirthDate, DelegateCache.Instance.ConfigureNarrowDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Client, DelegateCache.Instance.ConfigureWideTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Unit, DelegateCache.Instance.ConfigureLabelColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.RoomBed, DelegateCache.Instance.ConfigureFlagColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.TestNames, DelegateCache.Instance.ResolveFirstColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.CollectedBy, DelegateCache.Instance.HideColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.CreatedDate, DelegateCache.Instance.HideDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientGender, DelegateCache.Instance.HideCommentColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.RequisitionPhysicians, DelegateCache.Instance.HideCreatedColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Employees, DelegateCache.Instance.HideStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.BillTo, DelegateCache.Instance.HideBillingColumn, null, DelegateCache.Instance.BillingTypeToText, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Fasting, DelegateCache.Instance.HideClinicalInfoColumn, null, Owner.ClinicalInfoToString, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Tags, DelegateCache.Instance.ConfigureBoldColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.Status, DelegateCache.Instance.ConfigureStatusColumn, null, DelegateCache.Instance.StatusToText, null, false, Priority2.None, DelegateCache.Instance.GetCancellationReasons, false)
                    .ConfigureColumn(r => r.CollectionTime, DelegateCache.Instance.ConfigureDateOnlyColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientAddress, DelegateCache.Instance.HideNotesColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientCity, DelegateCache.Instance.HideRowNumberColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientState, DelegateCache.Instance.HideInternalColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientZipCode, DelegateCache.Instance.HideInternalFlagColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.PatientZipCodeExtra, DelegateCache.Instance.HideReferenceColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(r => r.EligibilityCheckStatus, DelegateCache.Instance.HideEligibilityColumn, null, Owner.EligibilityStatusText, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(216760),
                        Caption = ResourceStrings.GetString2(183021),
                        Image = Resources.Barcode_img16,
                        ClickEvent = Owner.PrintGroupedOrderLabels
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(257608),
                        Caption = ResourceStrings.GetString2(398645),
                        Image = Resources.loadRequisition_img18x17,
                        ClickEvent = Owner.OpenOrderRequisitionItem_ItemClick
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162639),
                        Caption = ResourceStrings.GetString2(382453),
                        Image = Resources.edit_oclimg16,
                        ClickEvent = delegate { Owner.OpenSelectedExpressRequisition(); }
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(258308),
                        Caption = ResourceStrings.GetString2(398678),
                        Image = Resources.resetJob,
                        ClickEvent = Owner.btRestartJobs_ItemClick
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162518),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // This node and the Resources.CalculatorBilling node after it both
                                // set an Image and Children but no ClickEvent, so the handlers sit
                                // only on their children. Each of these two submenus holds exactly
                                // two entries. The first entry uses Resources.Add and the second
                                // uses Resources.edit_oclimg16. The surrounding Children list
                                // mixes these submenus with plain action entries and one more
                                // submenu, the one using Resources.Reports_16.
                                Name = ResourceStrings.GetString2(257813),
                                Caption = ResourceStrings.GetString2(19044),
                                Image = Resources.AdditionalFee,
                                Children = new List<LISBarItem>
                                {
                                    new LISBarItem
                                    {
                                        // Three calls elsewhere in this tree,
                                        // OpenSelectedExpressRequisition, AddCommentAsync and
                                        // ExportResultsVariableToExcel, are wrapped in delegate {
                                        // } blocks and invoked with no arguments. An anonymous
                                        // method without a parameter list converts to any delegate
                                        // type that has no out parameters, so the wrapper fits
                                        // ClickEvent whatever its signature. The wrapper also
                                        // discards any value the wrapped call returns. Entries
                                        // like this one instead assign an Owner member directly,
                                        // so that member must itself fit ClickEvent's type.
                                        Name = ResourceStrings.GetString2(257899),
                                        Caption = ResourceStrings.GetString2(398783),
                                        Image = Resources.Add,
                                        ClickEvent = Owner.AddAdditionalFees
                                    },
                                    new LISBarItem
                                    {
                                        Name = ResourceStrings.GetString2(257659),
                                        Caption = ResourceStrings.GetString2(398820),
                                        Image = Resources.edit_oclimg16,
                                        ClickEvent = Owner.btApplyAdditionalFee_ItemClick
                                    }
                                }
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257860),
                                Caption = ResourceStrings.GetString2(121997),
                                Image = Resources.CalculatorBilling,
                                Children = new List<LISBarItem>
                                {
                                    new LISBarItem
                                    {
                                        // This submenu mirrors the layout of the one above: the
                                        // Resources.Add entry comes first and the
                                        // Resources.edit_oclimg16 entry second. Each entry is
                                        // bound directly to an Owner member. If such a member's
                                        // signature stops fitting ClickEvent, compilation fails at
                                        // this assignment rather than at click time.
                                        Name = ResourceStrings.GetString2(257946),
                                        Caption = ResourceStrings.GetString2(398859),
                                        Image = Resources.Add,
                                        ClickEvent = Owner.AddTravelFee
                                    },
                                    new LISBarItem
                                    {
                                        Name = ResourceStrings.GetString2(257708),
                                        Caption = ResourceStrings.GetString2(398888),
                                        Image = Resources.edit_oclimg16,
                                        ClickEvent = Owner.PrintRequisitionLabelsAsync
                                    }
                                }
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257985),
                                Caption = ResourceStrings.GetString2(272641),
                                Image = Resources.Update_billing_info_by_order_16,
                                ClickEvent = Owner.billingToolStripMenuItem_Click
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258034),
                                Caption = ResourceStrings.GetString2(272705),
                                Image = Resources.eligibility_check,
                                ClickEvent = Owner.btCheckEligibility_ItemClick
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258265),
                                Caption = ResourceStrings.GetString2(109136),
                                Image = Resources.Result_History_16,
                                ClickEvent = Owner.ConfirmRequisitions
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258073),
                                Caption = ResourceStrings.GetString2(17804),
                                Image = Resources.Comments_img16,
                                ClickEvent = delegate { Owner.AddCommentAsync(); }
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258228),
                                Caption = ResourceStrings.GetString2(175095),
                                Image = Resources.Result_entry_16,
                                ClickEvent = Owner.EditRequisitions
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258104),
                                Caption = ResourceStrings.GetString2(359481),
                                Image = Resources.excel_16,
                                ClickEvent = delegate { Owner.ExportResultsVariableToExcel(); }
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(162602),
                                Caption = ResourceStrings.GetString2(215595),
                                Image = Resources.Patient_img16,
                                ClickEvent = Owner.MarkRequisitionsPrinted
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258141),
                                Caption = ResourceStrings.GetString2(398919),
                                Image = Resources.Block,
                                ClickEvent = Owner.AddPatientTag
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257749),
                                Caption = ResourceStrings.GetString2(16556),
                                Image = Resources.standing_orders,
                                ClickEvent = Owner.SelectDocuments
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258203),
                                Caption = ResourceStrings.GetString2(16023),
                                Image = Resources.Audit_icon_16x16,
                                ClickEvent = Owner.PrintRequisitions
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(160034),
                                Caption = ResourceStrings.GetString2(16329),
                                Image = Resources.Attachment,
                                ClickEvent = Owner.SelectDocuments
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(160009),
                                Caption = ResourceStrings.GetString2(15981),
                                Image = Resources.Cases_16,
                                ClickEvent = Owner.RunPrintTasks
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(258180),
                                Caption = ResourceStrings.GetString2(17576),
                                Image = Resources.Tags_16,
                                ClickEvent = Owner.editTagsToolStripMenuItem_Click
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(398946),
                                Caption = ResourceStrings.GetString2(16471),
                                Image = Resources.Reports_16,
                                Children = new List<LISBarItem>
                                {
                                    new LISBarItem
                                    {
                                        // All five entries of this submenu share
                                        // Resources.print_oclimg16 and differ only in resource ids
                                        // and handler. The last two set DefaultEnabled to true.
                                        // The first three leave it unset, so they start with
                                        // whatever LISBarItem defaults to. After this submenu, the
                                        // parent's Children list ends with one plain entry bound
                                        // to Owner.btAoeAnswers_ItemClick. The two top-level
                                        // AddBarItemTree calls that follow carry no Image. Both of
                                        // them set DefaultEnabled to true. The HighlightRows call
                                        // that closes the chain passes
                                        // DelegateCache.Instance.IsOverdueCollection and
                                        // DelegateCache.Instance.OverdueColor.
                                        Name = ResourceStrings.GetString2(257443),
                                        Caption = ResourceStrings.GetString2(398981),
                                        Image = Resources.print_oclimg16,
                                        ClickEvent = Owner.OnPrintScheduleDetailedItemClick
                                    },
                                    new LISBarItem
                                    {
                                        Name = ResourceStrings.GetString2(257492),
                                        Caption = ResourceStrings.GetString2(399012),
                                        Image = Resources.print_oclimg16,
                                        ClickEvent = Owner.OnPrintScheduleItemClick
                                    },
                                    new LISBarItem
                                    {
                                        Name = ResourceStrings.GetString2(257551),
                                        Caption = ResourceStrings.GetString2(399053),
                                        Image = Resources.print_oclimg16,
                                        ClickEvent = Owner.OnPrintDrawlistItemClick
                                    },
                                    new LISBarItem
                                    {
                                        Name = ResourceStrings.GetString2(399092),
                                        Caption = ResourceStrings.GetString2(399149),
                                        Image = Resources.print_oclimg16,
                                        ClickEvent = Owner.OnPrintRequisitionLogItemClick,
                                        DefaultEnabled = true
                                    },
                                    new LISBarItem
                                    {
                                        Name = ResourceStrings.GetString2(399188),
                                        Caption = ResourceStrings.GetString2(399261),
                                        Image = Resources.print_oclimg16,
                                        ClickEvent = Owner.OnPrintLabelItemClick,
                                        DefaultEnabled = true
                                    }
                                }
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257792),
                                Caption = ResourceStrings.GetString2(357686),
                                Image = Resources.AOEs_16,
                                ClickEvent = Owner.btAoeAnswers_ItemClick
                            }
                        }
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162485),
                        Caption = ResourceStrings.GetString2(393500),
                        ClickEvent = Owner.EmbedInParent,
                        DefaultEnabled = true
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162462),
                        Caption = ResourceStrings.GetString2(382085),
                        ClickEvent = Owner.OnOkClick,
                        DefaultEnabled = true
                    })
                    .HighlightRows(DelegateCache.Instance.IsOverdueCollection, DelegateCache.Instance.OverdueColor);
            }
        }
    }
}
