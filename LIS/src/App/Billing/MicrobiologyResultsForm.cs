/*
 * Collects microbiology results for one request in a WinForms dialog: sources, preliminary
 * findings, final organism results, a slow-growth flag, a result flag and two comment editors.
 * Outside design mode, the constructor gets a provider service, creates the binding lists and
 * calls InitializeGrids. InitializeGrids sets up three BillingReportControl grids, each with an
 * engine typed to its row type, its own ExportRequested handler, hidden buttons and export
 * options. Callers read the entries back through GetSelection, GetComments and GetResultFlag.
 * Culture quantities are fetched lazily once and used to label filter popup items, and
 * RemoveSelectedRows deletes grid-selected rows from a bound list by key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using CultureQuantityViewModel = LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        private const string emptyText = "Empty";
        /// <summary>
        /// The three binding lists are created in the constructor only at run time and stay null
        /// when the form is opened in the designer.
        /// </summary>
        private readonly BindingList<FindingPreliminaryResultDetails> findingPreliminaryResults;
        private readonly BindingList<SourceDTO> sources;
        private readonly BindingList<OrganismFinalResultDetails> organismFinalResults;
        private readonly IProviderService providerService;
        private readonly Dictionary<int, OrganismDTO> organismsById;
        private readonly List<int> organismIdList;
        private readonly List<int> cultureIdList;
        /// <summary>
        /// Keyed by string. It starts empty and is filled nowhere in this class.
        /// </summary>
        private readonly Dictionary<string, RepositoryItem> repositoryItemCache;
        private readonly int requestId;
        /// <summary>
        /// Stays null until EnsureCultureQuantitiesLoaded runs. FormatCultureQuantityFilterItems
        /// reads it without a null check, so the load must happen before any culture quantity
        /// filter popup is formatted.
        /// </summary>
        private List<CultureQuantityViewModel> cultureQuantities;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl sourcePanel;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.SimpleButton removeButton;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraTab.XtraTabControl resultTabs;
        private DevExpress.XtraTab.XtraTabPage organismTab;
        private DevExpress.XtraTab.XtraTabPage sourceTab;
        private DevExpress.XtraEditors.PanelControl organismPanel;
        private BillingReportControl findingColumnFilter;
        private DevExpress.XtraTab.XtraTabPage findingTab;
        private DevExpress.XtraEditors.PanelControl contentPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.GroupControl sourceGroup;
        private BillingReportControl organismColumnFilter;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem gridLayoutItem;
        private DevExpress.XtraEditors.PanelControl slowGrowthPanel;
        private DevExpress.XtraEditors.CheckEdit slowGrowthCheck;
        private DevExpress.XtraTab.XtraTabPage cultureQuantityTab;
        private DevExpress.XtraEditors.ComboBoxEdit flagComboBox;
        private DevExpress.XtraEditors.PanelControl summaryPanel;
        private DevExpress.XtraEditors.PanelControl cultureQuantityPanel;
        private BillingReportControl sourceColumnFilter;
        private DevExpress.XtraTab.XtraTabPage resultFlagTab;
        private DevExpress.XtraTab.XtraTabPage commentsTab;
        private CommentEditor commentEntry;
        private CommentEditor organismCommentEntry;
        /// <summary>
        /// Resolved from resource ids when the form is constructed. localizedText09,
        /// findingRemoveItemName and localizedText03 become the single export option of the
        /// organism, finding and source grids.
        /// </summary>
        private readonly string localizedText01 = ResourceStrings.GetString2(248092);
        private readonly string localizedText02 = ResourceStrings.GetString2(248135);
        private readonly string localizedText03 = ResourceStrings.GetString2(248178);
        private readonly string findingSearchItemName = ResourceStrings.GetString2(248221);
        private readonly string findingFilterItemName = ResourceStrings.GetString2(248266);
        private readonly string findingRemoveItemName = ResourceStrings.GetString2(248311);
        private readonly string localizedText07 = ResourceStrings.GetString2(248356);
        private readonly string localizedText08 = ResourceStrings.GetString2(248403);
        private readonly string localizedText09 = ResourceStrings.GetString2(248450);
        private readonly string localizedText10 = ResourceStrings.GetString2(248497);
        /// <summary>
        /// Set by InitializeGrids and mirrored onto slowGrowthCheck.Enabled.
        /// </summary>
        private bool defaultItemsEnabled = true;

        public MicrobiologyResultsForm(int requestId, IEnumerable<int> organismIds, IEnumerable<int> cultureIds)
        {
            InitializeComponent();
            // The designer skips everything after InitializeComponent, so it needs no runtime
            // service configuration. At design time the readonly lists and dictionaries remain
            // null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            providerService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>();
            findingPreliminaryResults = new BindingList<FindingPreliminaryResultDetails>();
            sources = new BindingList<SourceDTO>();
            organismFinalResults = new BindingList<OrganismFinalResultDetails>();
            // Every add, removal or item change on the organism list calls
            // UpdateOrganismTabEnabled, and that includes each single removal done by
            // RemoveSelectedRows.
            organismFinalResults.ListChanged += new ListChangedEventHandler(UpdateOrganismTabEnabled);
            organismsById = new Dictionary<int, OrganismDTO>();
            repositoryItemCache = new Dictionary<string, RepositoryItem>();
            this.requestId = requestId;
            // ToList takes a snapshot of both id sequences, so later changes to the caller's
            // collections are not seen. A null argument throws here.
            organismIdList = organismIds.ToList();
            cultureIdList = cultureIds.ToList();
            // The comments tab starts disabled. Nothing in this class enables it again.
            commentsTab.PageEnabled = false;
            InitializeGrids(true);
        }

        /// <summary>
        /// Builds a result from the current grid contents. The Sources, Findings and Organisms
        /// lists are new lists, but they hold the same row objects that are bound to the grids.
        /// </summary>
        public MicrobiologyResultSelection GetSelection()
        {
            var organisms = organismFinalResults.ToList();
            // An editor whose DocumentText is empty gives an empty string rather than whatever
            // HTML wrapper it may produce.
            var comments = !string.IsNullOrEmpty(organismCommentEntry.DocumentText)
                                                      ? organismCommentEntry.HtmlContent
                                                      : string.Empty;

            // Writes the one shared organism comment onto every organism row. Because the rows are
            // the bound objects, the grid items are changed as well.
            foreach (var organism in organisms)
            {
                organism.Comments = comments;
            }

            return new MicrobiologyResultSelection
            {
                Sources = sources.ToList(),
                Findings = findingPreliminaryResults.ToList(),
                Organisms = organisms,
                SlowGrowth = slowGrowthCheck.Checked
            };
        }

        /// <summary>
        /// Returns HTML only when the editor holds document text. Otherwise it returns an empty
        /// string.
        /// </summary>
        public string GetComments()
        {
            if (string.IsNullOrEmpty(commentEntry.DocumentText))
            {
                return string.Empty;
            }

            return commentEntry.HtmlContent;
        }

        public ResultFlagMicro? GetResultFlag()
        {
            // Returns null when nothing is selected or when the selection is not an EnumItem. The
            // items added by SetupResultFlagComboBox are expected to carry a ResultFlagMicro in
            // Value.
            if (!(flagComboBox.SelectedItem is EnumItem selectedItem))
            {
                return null;
            }

            return (ResultFlagMicro)selectedItem.Value;
        }

        private void FormatCultureQuantityFilterItems(FilterPopupExcelDataEventArgs e)
        {
            foreach (var dataItem in e.DataItems)
            {
                // An int value is replaced by the Name of the culture quantity with that Id; for
                // example, value 3 shows the name of the quantity whose Id is 3. If no quantity
                // matches, the text is kept. Any other non-null value keeps its text, and a null
                // value gets a localized label.
                dataItem.Text = dataItem.Value switch
                {
                    int quantityId => cultureQuantities.FirstOrDefault(quantity => quantity.Id == quantityId)?.Name ?? dataItem.Text,
                    not null => dataItem.Text,
                    _ => ResourceStrings.GetString2(246734)
                };
            }
        }

        private void InitializeGrids(bool enableDefaults = true)
        {
            // Calling this method a second time subscribes the ExportRequested handlers again and
            // adds the flag items a second time.
            defaultItemsEnabled = enableDefaults;

            slowGrowthCheck.Enabled = defaultItemsEnabled;

            // Order of setup: sources, findings, organisms, then the result flag combo box.
            SetupSourceGrid();
            SetupFindingGrid();
            SetupOrganismGrid();
            SetupResultFlagComboBox();
        }

        private void SetupOrganismGrid()
        {
            organismColumnFilter
                .CreateEngine<OrganismFinalResultDetails>(ConfigureOrganismGrid)
                .WithMultiSelect(true)
                .WithEditable(true)
                .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            // Each grid's ExportRequested is wired to the handler for its own list: the
            // organism grid to OnOrganismsChanged, the finding grid to OnFindingsChanged, the source
            // grid to OnSourcesChanged.
            organismColumnFilter.ExportRequested += OnOrganismsChanged;

            organismColumnFilter.AutoRefresh = false;
            organismColumnFilter.IsInitialized = true;
            organismColumnFilter.GroupPanelVisible = false;
            organismColumnFilter.TertiaryButtonVisible = false;
            organismColumnFilter.SecondaryButtonVisible = false;
            // Only the organism grid also hides its primary button; the finding and source grids
            // keep theirs.
            organismColumnFilter.PrimaryButtonVisible = false;

            ApplyOrganismColumnOptions();
        }

        private void SetupFindingGrid()
        {
            findingColumnFilter.CreateEngine<FindingPreliminaryResultDetails>(ConfigureFindingGrid)
              .WithMultiSelect(true)
              .WithEditable(true)
              .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            findingColumnFilter.ExportRequested += OnFindingsChanged;

            findingColumnFilter.AutoRefresh = false;
            findingColumnFilter.IsInitialized = true;
            findingColumnFilter.GroupPanelVisible = false;
            findingColumnFilter.TertiaryButtonVisible = false;
            findingColumnFilter.SecondaryButtonVisible = false;

            ApplyFindingColumnOptions();
        }

        private void SetupSourceGrid()
        {
            sourceColumnFilter
                .CreateEngine<SourceDTO>(ConfigureSourceGrid)
                .WithMultiSelect(true)
                .WithEditable(true)
                .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            sourceColumnFilter.ExportRequested += OnSourcesChanged;

            sourceColumnFilter.AutoRefresh = false;
            sourceColumnFilter.IsInitialized = true;
            sourceColumnFilter.GroupPanelVisible = false;
            sourceColumnFilter.TertiaryButtonVisible = false;
            sourceColumnFilter.SecondaryButtonVisible = false;
            // Only the source grid shows the row indicator column.
            sourceColumnFilter.ShowRowIndicator = true;

            ApplySourceColumnOptions();
        }

        private void EnsureCultureQuantitiesLoaded()
        {
            // Loaded at most once per form, and later calls reuse the cached list.
            if (cultureQuantities is not null)
            {
                return;
            }

            // The using declaration disposes the service at the end of the method. That is why the
            // results are materialized inside it.
            using var service = providerService.Create<CultureQuantityServices>();

            // The first ToList forces the fetch while the service is still alive. The second
            // ToList keeps the converted view models so they are not converted again on each
            // enumeration.
            cultureQuantities = service.GetAll().ToList().Select(DelegateCache.Instance.ToCultureQuantityViewModel).ToList();
        }

        private void SetupResultFlagComboBox()
        {
            // Creates one combo item for each ResultFlagMicro value, in the order Enum.GetValues
            // returns them.
            var flagItems = Enum.GetValues(typeof(ResultFlagMicro)).Cast<ResultFlagMicro>().Select(DelegateCache.Instance.ToResultFlagItem).ToList();

            flagComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            // Disabling the text editor limits the user to the listed items, so GetResultFlag sees
            // only those items or no selection.
            flagComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            flagComboBox.Properties.Items.AddRange(flagItems);
        }

        private void ApplyOrganismColumnOptions()
        {
            // Passes the HasSelection value as it stands when this method is called, together with
            // the grid's single option text.
            organismColumnFilter.SetExportOptions(organismColumnFilter.HasSelection, new[] { localizedText09 });
        }

        private void ApplyFindingColumnOptions()
        {
            findingColumnFilter.SetExportOptions(findingColumnFilter.HasSelection, new[] { findingRemoveItemName });
        }

        private void ApplySourceColumnOptions()
        {
            sourceColumnFilter.SetExportOptions(sourceColumnFilter.HasSelection, new[] { localizedText03 });
        }

        /// <summary>
        /// Removes from items every element whose key equals the key of a row selected in grid. The
        /// key is compared with object.Equals on the boxed results, so value keys compare by value.
        /// </summary>
        private void RemoveSelectedRows<TItem>(BillingReportControl grid, BindingList<TItem> items, Expression<Func<TItem, object>> keyExpression) where TItem : LISDTO
        {
            var selectedRows = grid.GetSelectedRowObjects<TItem>().ToList();

            // With no selection the method returns before BeginUpdate2, so no update bracket is
            // opened.
            if (!selectedRows.Any())
            {
                return;
            }

            // The expression is compiled on every call, once per removal request.
            var keySelector = keyExpression.Compile();

            grid.BeginUpdate2();

            foreach (var selectedRow in selectedRows)
            {
                // SingleOrDefault throws if two items in the list share the same key. A selected
                // row with no match in the list is skipped.
                var match = items.SingleOrDefault(item => Equals(keySelector(item), keySelector(selectedRow)));

                if (match is not null)
                {
                    items.Remove(match);
                }
            }

            // The engine is reset before EndUpdate3, so the grid redraws from the reduced list
            // only once, after all removals.
            grid.ResetEngine();
            grid.EndUpdate3();
        }
    }
}
