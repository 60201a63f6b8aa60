namespace App.Billing;

using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Forms.MasterFiles.Tests;
using LIS.Properties;

/// <summary>This is the code that define the distribution of the grid disposition.</summary>
internal partial class TestDetailsForm : EntityEditForm
{
    /// <summary>Hide the given layout items.</summary>
    private void HideLayoutItems(params LayoutControlItem[] items)
    {
        foreach (LayoutControlItem item in items)
        {
            item.Visibility = LayoutVisibility.Never;
        }
    }

    /// <summary>Decode procedure with the principal events and variables.</summary>
    private void InitializeForm()
    {
        InitializeTestGrid();
        BuildTestFilters();
        WireMenuEvents();
        InitializeCptCodeBinding();
        _ = LoadLocationsAsync();
        _ = LoadDepartmentsAsync();
        _ = LoadLoincCodesAsync();
        _ = LoadReferenceLabsAsync();
        PopulateTestTypes();
        PopulateBodyFluidTypes();
        PopulateResultTypes(TestType.Normal);
        PopulateRatioFormulas(TestType.Normal);
        LoadTestCategories();
        _ = LoadWorksheetsAsync();
        ApplyTestTypeLayout();

        // An index of -1 leaves the category box with no selection until a test is chosen.
        cboCategory.SelectedIndex = -1;
        HideLayoutItems(codeItem, commentsLayoutItem, descriptionItem);
    }

    /// <summary>Build the interaction with the comments.</summary>
    private void BuildTestFilters()
    {
        filterBinding.ConfigureDisabledAppearance();

        filterBinding.WithTypeComment(TypeComment.TabComment)
            .WithOrdering<Test>(t => t.SpecimenRequirements, ResourceStrings.GetString2(296428), LocalizedStrings.MasterFilesTestsSpecimenRequirements)
            .WithOrdering<Test>(t => t.Methodology, ResourceStrings.GetString2(291769), LocalizedStrings.MasterFilesTestsMethodology)
            .WithOrdering<Test>(t => t.BillingComments, ResourceStrings.GetString2(296471), "")
            .WithOrdering<Test>(t => t.WorksheetComments, ResourceStrings.GetString2(296504), "")
            .WithOrdering<Test>(t => t.ClinicalSignificance, ResourceStrings.GetString2(296541), "")
            .WithOrdering<Test>(t => t.OrderEntryAlert, ResourceStrings.GetString2(296584), "")
            .SetStringComment<TestCommentDTO>(dto => dto.ResultReportComments, ResourceStrings.GetString2(296619), ResourceStrings.GetString2(296664), "");

        // These handlers run on every save of the comment fields, before and after the save.
        filterBinding.BeforeSave += frmTestComment_FormClosed;
        filterBinding.AfterSave += (sender, args) => SaveTestComment();
    }

    /// <summary>Build all the elements needed to support the multi source mapping feature.</summary>
    private void InitializeCptCodeBinding()
    {
        var binder = new CptCodeFilterBinder();
        cptCodeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeServices>();

        // The binder receives the fully mapped codes once, before the lookup is bound, so the
        // filter it applies has data on the first reload.
        binder.CptCodes = cptCodeServices.GetFullyMappedEntities();

        categoryLookup.WithEditorType(typeof(CptCodeEditForm))
            .BindLookUp<M2MBillingCptCodeTestDTO, CptCodeDTO>(binder.ApplyCptCodeFilters, DelegateCache.Instance.MapToBillingTest)
            .BindSelection<M2MBillingCptCodeTestDTO>(DelegateCache.Instance.BuildInactiveFilter);

        // Reload runs after both bindings are in place, so the first load already applies the code
        // filter and the inactive filter.
        categoryLookup.Reload();
        // The handler is attached after the reload, so the initial load does not raise
        // UpdateTotal.
        categoryLookup.SelectionChanged += UpdateTotal;
    }

    /// <summary>Load the tests into the grid and listen for its selection.</summary>
    private void InitializeTestGrid()
    {
        LoadEntities<TestWithoutRelationsDTO, TestDetails, TestGrid>(BindFields, null, false, true);
        grid.SelectionChanged += OnRefreshRequested;
    }

    /// <summary>Validate whether the change of Cpt codes impacts the price rules of the test.</summary>
    private void ValidatePriceRules(TestDetails testDetails)
    {
        var mappedCptCodes = testDetails.SourceCptCodeIds;
        var currentCptCodes = categoryLookup.SelectedKeys.ToList();

        // The billing codes count as unchanged only when both lists have the same length and every
        // mapped code appears among the selected keys; any difference in count skips straight to
        // the price rule lookup.
        if (mappedCptCodes.Count == currentCptCodes.Count)
        {
            // Intersect removes duplicates, so a mapped list holding the same code twice never
            // counts as unchanged and always goes on to the rule check.
            var hasSameCptCodes = mappedCptCodes.Intersect(currentCptCodes).Count() == mappedCptCodes.Count;

            if (hasSameCptCodes) return; // The Cpt Code do not change
        }

        // Load the associated Rules for the Test
        using var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingPriceRuleServices>();
        // Rules are searched with the previously mapped codes, not the new selection, because
        // those are the codes the existing rules were built on.
        var priceRuleIds = services.GetPriceRuleIdsByTest(testDetails.Id, mappedCptCodes).ToList();

        // Do not exists Rules
        if (!priceRuleIds.Any()) return;

        // Show a Alert to the User. The Rules exists but they want to change set of Cpt codes
        if (MessageDialogs.ShowMessage(Resources.PriceRuleImpactAlert, ReviewStage.Approved, MessageBoxButtons.YesNo, ResourceStrings.GetString2(118056), this) != DialogResult.Yes) return;

        // The splash stays up while the rules grid is built, since its constructor receives the
        // rule ids and may take time; it is closed before the modal dialog opens so it cannot sit
        // over it.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

        // Open the Grid Rules
        using var form = new BillingGridFilters(rule => priceRuleIds.Contains(rule.Id));
        // Closing here, after the form exists but before it is shown, keeps the splash from
        // blocking input to the modal dialog.
        SplashHelper.CloseSplash(true);
        WinFormsHelpers.ShowDialogTracked(form, this);
    }

    /// <summary>Attach the click event in the menu options.</summary>
    private void WireMenuEvents()
    {
        exportMenuItem.Click += OpenSelectedPanelDialog;
        importMenuItem.Click += OnOpenEditClick;
        methodologyMenuItem.Click += OnOpenDetailClick;
        commentsMenuItem.Click += OnSaveClickAsync;
    }
}
