/*
 * Supplies the microbiology-specific steps of a result-entry grid by overriding hooks of its base
 * form. Order ids are grouped by the base class, and then the results of the first order are
 * checked. Result groups are built by projecting order results to microbiology alert models and
 * flagging them from client additional info. A second loader is created after the base results
 * loader; its OnProcess event feeds ApplyResultItems, and Dispose cancels and detaches it. Preview
 * configs are built from a microbiology result's organisms, antibiotics or findings, using culture
 * quantities loaded just before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using LIS.Automapper;
using LIS.Express.Forms.Orders;
using LIS.Express.Forms.Results;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using EnumExtensions = MIVITIX.Core.Shared.Utils.EnumUtils;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        protected override void GroupOrderTests(IEnumerable<int> results, bool deleteOldPreviewConfig = false)
        {
            var orderIds = results.ToList();
            // An empty id list returns before the base grouping runs, so nothing is regrouped and
            // First() below never runs on an empty list.
            if (!orderIds.Any())
            {
                return;
            }

            base.GroupOrderTests(orderIds, deleteOldPreviewConfig);

            // Only results whose OrderId equals the first id are checked. With ids [7, 9], just
            // the results of order 7 reach CheckAnyItems.
            var orderTest = orderItems.SelectMany(s => s.Results)
                .Where(w => w.OrderId == orderIds.First());
            CheckAnyItems(orderTest.Cast<MicrobiologyResultModel>());
        }

        protected override void OnAfterLoad()
        {

        }

        protected override List<OrderResultBase> CreateResultGroups(IEnumerable<int> orderIds)
        {
            var ids = orderIds.ToList();
            using (var controller = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>())
            {
                // ProjectTo runs the mapping configured in LISMapper, and ToList materializes the
                // list so the loop below can set flags on it.
                var orderResults = controller.GetOrderResults(ids)
                    .ProjectTo<MicrobiologyAlertModel>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();

                using (var clientServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ClientServices>())
                {
                    // Client lookup is limited to loaded order items whose Id equals the first
                    // requested id. Results from any other order find no client id below.
                    var orderAndTest = orderItems.Where(w => w.Id == ids.First());
                    var orderTestIds = orderAndTest
                        .Select(s => new
                        {
                            OrderId = s.Id,
                            ClientId = s.ClientId,
                        })
                        .ToList();

                    var clientAdditionalInfo = clientServices.GetAdditionalInfo(orderTestIds.Select(s => s.ClientId).ToList()).ToList();

                    foreach (var item in orderResults)
                    {
                        // A result with no matching order gives a null client id, which is still
                        // passed on to MatchesClient.
                        var orderTestId = orderTestIds.FirstOrDefault(f => f.OrderId == item.Id)?.ClientId;
                        var clientInfo = clientAdditionalInfo.FirstOrDefault(new ClientInfoContext { ClientId = orderTestId }.MatchesClient);
                        // With no matching client info, ShowMicrobiologyAlert keeps the value it
                        // got from the projection.
                        if (clientInfo == null)
                        {
                            continue;
                        }

                        item.ShowMicrobiologyAlert = clientInfo.ResultFlag;
                    }

                    return orderResults.Cast<OrderResultBase>().ToList();
                }
            }
        }

        protected override OrderEntryForm2 CreateDefaultSearchCriteria()
        {
            // The default window starts at midnight 90 days before today and ends at the current
            // moment.
            var dateTimeArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new LIS.Express.Controls.ExpressDate.DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today.Subtract(TimeSpan.FromDays(90)),
                    EndDate = DateTime.Now,
                }
            };

            // The bitwise complement sets every flag except the one named. Every status but
            // Deleted is visible, and every status but Billed is checked.
            var orderStatus = new OrderStatusArgs
            {
                Visible = ~OrderStatus.Deleted,
                Checked = ~OrderStatus.Billed,
            };

            return new OrderEntryForm2(orderStatus, billingStatus: BillingStatus.All, billingType: BillingType.Email,
                testTypeToCheck: TestType.Microbiology, orderSearchFilter: OrderSearchFilter.TestType,
                enableRtLabel: false, dateTimeArgs, searchText: null,
                columnFieldList: null,
                PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly,
                null);
        }

        protected override void ReleaseResultItems(List<EditableResult> orders)
        {
            base.ReleaseResultItems(orders);
            // Details are loaded only when exactly one order is released. For several orders, only
            // the base release runs.
            if (orders.Count == 1)
            {
                var resultOrder = orders.First() as MicrobiologyResultModel;
                var result = LISMapper.Instance.Mapper
                    .Map<MicrobiologyResultModel, MicrobiologyResultSelection>(resultOrder);

                resultDetails.LoadDetails(result);
            }
        }

        protected override int GetPollIntervalMs()
        {
            return Preferences.MicrobiologyMaxAllowedOrdersResultEntry;
        }

        protected override void InitializeResultsLoader()
        {
            // The base loader is set up first, and then the second loader, which passes 25 and the
            // form's cancellation token to LoadDataManager.
            base.InitializeResultsLoader();
            commentLoader = new LoadDataManager<IEnumerable<MicrobiologyTestDetails>>(results => GetResultDetails(results), 25, CancelSource.Token);
            // The handler is removed in Dispose before the loader is disposed.
            commentLoader.OnProcess += ApplyResultItems;
        }

        protected override IPreviewResultConfig CreatePreviewConfig(EditableResult order, bool showAllTest = false)
        {
            var result = order as MicrobiologyResultModel;
            // Results that are not microbiology models get no preview config, and the caller
            // receives null.
            if (result == null)
            {
                return null;
            }

            // Culture quantities must be loaded before the organism and finding loops look up
            // names in cultureQuantities.
            LoadCultureQuantities();
            var config = new MicrobiologyPreviewResultConfig()
            {
                ShowAllTest = !showAllTest,
                Category = ReportCategory.Microbiology,
                OrderId = result.OrderId,
                TestId = result.TestId,
                MicroFlag = result.MicroFlag,
                FinalResultComment = result.FinalResultComment,
                PreliminaryComment = result.PreliminaryResultComment,
                ClinicalRangeComment = result.ClinicalRangeComment,
                StillPending = result.SlowGrowth,
                Findings = string.Join(", ", result.Sources.Select(s => s.Name).ToArray()),
                CollectionSites = string.Join(", ", result.CollectionSites.Select(s => s.Name).ToArray()),
            };

            foreach (var organism in result.Organisms)
            {
                // Culture quantities are matched by id, and an id with no match leaves the
                // quantity name null rather than failing.
                var name = cultureQuantities.FirstOrDefault(w => w.Id == organism.CultureQuantityId);
                var testResult = config.AddOrganim(organism.Id, organism.Organism.Name, name?.Name,
                    organism.Organism.Comments, organism.Comments);
                // An organism with a null antibiotic list is still added, with no antibiotics
                // under it.
                if (organism.Antibiotics != null)
                {
                    foreach (var antibiotic in organism.Antibiotics)
                    {
                        testResult.AddAntibiotic(antibiotic.Antibiotic.Id, antibiotic.Antibiotic.Name, antibiotic.Mic,
                            antibiotic.InterpretationType.HasValue
                                ? EnumExtensions.ValueToString(antibiotic.InterpretationType.Value, true)
                                : string.Empty, antibiotic.Comments);
                    }
                }
            }

            // Findings are added as sources only when the result has no organisms. If any organism
            // exists, the findings are left out of the preview.
            if (!result.Organisms.Any())
            {
                foreach (var finding in result.Findings)
                {
                    var name = cultureQuantities.FirstOrDefault(w => w.Id == finding.CultureQuantityId);
                    var testResult = config.AddSource(finding.Finding.Id, finding.Finding.Name, name?.Name);
                }
            }

            return config;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Cancelling first signals the token given to commentLoader before its handler is
                // detached and it is disposed.
                CancelSource.Cancel();
                commentLoader.OnProcess -= ApplyResultItems;
                commentLoader.Dispose();
            }

            // The base Dispose runs last, after this form's own cleanup, and it runs even when
            // disposing is false.
            base.Dispose(disposing);
        }
    }
}
