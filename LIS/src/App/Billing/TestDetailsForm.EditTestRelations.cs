/*
 * Lets the user edit the relations of the first selected test in a relation dialog, then saves the
 * edits and filters the host to the affected ids. Culture and VirusAmplified tests are edited as
 * parents of child links, and move handlers are attached to the dialog for them. Other types are
 * edited as owner links. A MoveContext carries the selected grid row and the TestService used for
 * loading the current ids, converting edited rows and saving. A splash form covers the dialog
 * setup and again the save.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.AccessDbRelation.Tests;
    using LIS.Express.Forms.MasterFiles.Tests;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;

    internal partial class TestDetailsForm : EntityEditForm
    {
        private async void OnEditTestRelationsClick(object sender, EventArgs e)
        {
            var context = new MoveContext();
            // With no RowLimit value or a Virus test, the handler returns before any splash form
            // is shown.
            if (!this.RowLimit.HasValue || this.SelectedTestType == TestType.Virus)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this,
                                        true,
                                        true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(244979),
                                        false,
                                        false,
                                        ParentFormState.Locked);
            using (var relationDialog = new RelationDialog())
            {
                // The loading splash closes as soon as the dialog exists, so the early return for
                // an empty selection leaves no splash open.
                SplashHelper.CloseSplash(true);

                context.testGrid = this.GetSelectedTestGrids().FirstOrDefault();
                if (context.testGrid == null)
                {
                    return;
                }

                var sourceRelation = new TestTestAccessDbRelation
                {
                    Id = context.testGrid.Id,
                    TestType = context.testGrid.Type
                };

                // The service is stored on the context so the id loaders, the row converters and
                // the save calls all share it. It is disposed only after the awaited save
                // finishes.
                using (context.TestService = this.providerService.Create<TestService>())
                {
                    if ((context.testGrid.Type == TestType.Culture) ||
                        (context.testGrid.Type == TestType.VirusAmplified))
                    {
                        // The current ids are loaded on a worker thread so the UI stays
                        // responsive; the dialog is seeded with them.
                        sourceRelation.ListIds = await Task.Run(() => context.GetChildIds());

                        relationDialog.PrimaryRelationMoving += this.OnMovingRelationActive;
                        relationDialog.SecondaryRelationMoving += this.OnMovingRelationToParent;
                    }
                    else
                    {
                        sourceRelation.ListIds = await Task.Run(() => context.GetOwnerIds());
                    }

                    IRelationEngine engine = relationDialog.ShowBrowserForSource<TestTestViewModel, TestDetailsForm>(
                        sourceRelation,
                        ResourceStrings.GetString2(18281),
                        DelegateCache.Instance.ApplyOrdinalSort,
                        false);

                    // Cancelling returns without saving, and the using blocks dispose the dialog
                    // and the service.
                    if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) != DialogResult.OK)
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(this,
                                                true,
                                                true,
                                                ResourceStrings.GetString2(14725),
                                                ResourceStrings.GetString2(245014),
                                                false,
                                                false,
                                                ParentFormState.Locked);

                    List<int> ids = new List<int>();

                    List<TestTestViewModel> viewModels = engine.GetAll<TestTestViewModel>().ToList();

                    if ((context.testGrid.Type == TestType.Culture) ||
                        (context.testGrid.Type == TestType.VirusAmplified))
                    {
                        var parentLink = new ParentLinkContext();
                        parentLink.moveContext = context;
                        parentLink.children = viewModels.Select(parentLink.moveContext.CreateChildRelation).ToList();

                        // A child whose ParentId is not among the ids of the edited rows loses its
                        // parent. For example, with rows 5 and 7, a child pointing to 9 gets
                        // ParentId null. The cast is valid because null parents are filtered out
                        // first.
                        foreach (var testTestDTO in parentLink.children.Where(x => x.ParentId != null))
                        {
                            if (!viewModels.Select(x => x.Id).Contains((int)testTestDTO.ParentId))
                            {
                                testTestDTO.ParentId = null;
                            }
                        }

                        await Task.Run(() => parentLink.SaveTestChildren());

                        // For parent types the host filter shows only the edited test itself.
                        ids.Add(parentLink.moveContext.testGrid.Id);
                    }
                    else
                    {
                        var ownerLink = new CultureLinkContext();
                        ownerLink.moveContext = context;
                        ownerLink.owners = viewModels.Select(ownerLink.moveContext.CreateOwnerRelation).ToList();

                        await Task.Run(() => ownerLink.SaveTestOwners());

                        // For owner links the filter lists each saved owner's id as chosen by
                        // GetOwnerIdForSort.
                        ids.AddRange(ownerLink.owners.Select(DelegateCache.Instance.GetOwnerIdForSort));
                    }

                    SplashHelper.CloseSplash(true);
                    this.DialogHost.ApplyFilter(ids);
                }
            }
        }
    }
}
