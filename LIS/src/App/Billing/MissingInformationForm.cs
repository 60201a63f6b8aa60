/*
 * Collects the options for a missing-information billing report and opens the generated report in
 * a modal viewer. The constructor sets up two lookup panels: clients come from a ClientRelation
 * source, while units come from the form itself acting as the repository. Every change to the
 * client selection runs UpdateUnitsByClients, which asks the unit service for each selected
 * client's units. It then either enables the units panel and preselects those units, or reloads
 * and disables it. On View, ValidatePanels checks the clients, GetReportConfig turns the check
 * boxes into flags, the selector, bill-to and date values are added, and ReportFactory builds the
 * report under a splash screen.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;

namespace App.Billing
{
    /// <summary>
    /// Implementing IDtoRepository&lt;UnitDTO&gt; lets the form itself be the unit source:
    /// ConfigureUnitsSelector passes "this" to Bind, so the units list comes from
    /// GetPrimaryAllElements and GetForeignIds below.
    /// </summary>
    internal class MissingInformationForm : ScannerForm, IDtoRepository<UnitDTO>
    {
        /// <summary>
        /// Defaults to Pdf and is passed unchanged to CreateReport on every View click, so a caller
        /// can set another format before showing the form.
        /// </summary>
        public ReportFormat ReportFormat { get; set; } = ReportFormat.Pdf;

        /// <summary>
        /// InitializeComponent must run first, because it creates the selectors that the override
        /// and Configure calls below use. It also attaches UpdateUnitsByClients to the client
        /// SelectionChanged event.
        /// </summary>
        public MissingInformationForm()
        {
            InitializeComponent();
            // These run after InitializeComponent and override the designer values, which set both
            // check panels and the unit required mark on.
            this.ClientSelector.ShowCheckPanel = false;
            this.unitsSelector.ShowCheckPanel = false;
            this.unitsSelector.ShowRequiredMark = false;
            this.ConfigureClientsSelector();
            this.ConfigureUnitsSelector();
            // Adds the "any" entry to the bill-to choices, so the report can run without narrowing
            // to one bill type or payer.
            this.billToControl.AddItemAny();
        }

        private void ConfigureClientsSelector()
        {
            // The relation starts with an empty id list, so no client is preselected when the form
            // opens.
            var relation = new ClientRelation { ListIds = new List<int>() };
            // The caption passed here is the same resource string the designer gives the client
            // panel's CaptionText.
            this.ClientSelector.SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), ApplyCodeSort)
                .Configure<ClientSummary>(BuildCodeNameFilter);
            this.ClientSelector.RefreshLayout();
        }

        private void ConfigureUnitsSelector()
        {
            // Resources.Units is also the designer caption for this panel, so the caption stays
            // the same after SetSource.
            this.unitsSelector.SetSource<UnitDTO, UnitEditForm>(this, Resources.Units, ConfigureUnitSort)
                .Configure<UnitDTO>(BuildUnitCodeNameFilter);
            this.unitsSelector.RefreshLayout();
        }

        /// <summary>
        /// Clients are sorted descending by the code, name and active columns, with a descending
        /// tie-break on the same columns.
        /// </summary>
        private static void ApplyCodeSort(IDtoQuery2<ClientSummary> query)
        {
            query.SortBy(ConfigureCodeNameColumns, ColumnSortOrder.Descending)
                 .ThenSortBy(ConfigureCodeSortOrder, ColumnSortOrder.Descending);
        }

        private static void ConfigureCodeNameColumns(GridColumnConfigurator<ClientSummary> columns)
        {
            // Only the active column gets an explicit caption. Code and name keep whatever caption
            // the configurator supplies.
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Adds the same three columns as ConfigureCodeNameColumns but is a separate method, so
        /// editing one changes only the primary sort or only the tie-break.
        /// </summary>
        private static void ConfigureCodeSortOrder(GridColumnConfigurator<ClientSummary> columns)
        {
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// The filter searches on code and name only. The active column is shown but not
        /// searchable.
        /// </summary>
        private static void BuildCodeNameFilter(GridConfigurator<ClientSummary> filter)
        {
            filter.AddEditableColumn(x => x.Code, null, null, null, null)
                  .AddEditableColumn(x => x.Name, null, null, null, null);
        }

        /// <summary>
        /// Units use the same descending code, name and active ordering as clients.
        /// </summary>
        private static void ConfigureUnitSort(IDtoQuery2<UnitDTO> query)
        {
            // Mirrors ApplyCodeSort for UnitDTO. Changing the client ordering does not carry over
            // here.
            query.SortBy(ConfigureUnitCodeNameColumns, ColumnSortOrder.Descending)
                 .ThenSortBy(ConfigureUnitCodeFilter, ColumnSortOrder.Descending);
        }

        private static void ConfigureUnitCodeNameColumns(GridColumnConfigurator<UnitDTO> columns)
        {
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Used as the ThenSortBy column set in ConfigureUnitSort, not as a filter. The unit filter
        /// is BuildUnitCodeNameFilter.
        /// </summary>
        private static void ConfigureUnitCodeFilter(GridColumnConfigurator<UnitDTO> columns)
        {
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void BuildUnitCodeNameFilter(GridConfigurator<UnitDTO> filter)
        {
            // Like the client filter, searching covers code and name but not the active column.
            filter.AddEditableColumn(x => x.Code, null, null, null, null)
                  .AddEditableColumn(x => x.Name, null, null, null, null);
        }

        /// <summary>
        /// Bill-to, client, unit and date values are left unset here. btnView_Click fills them in
        /// after this returns.
        /// </summary>
        private MissingInformationConfigDTO GetReportConfig()
        {
            // Each flag mirrors one check box. NumberOfDiagnoses is fixed at 0, and
            // PbRulesNotMatched and CptCodesNotFound are fixed at false, because this form has no
            // control for them. MissingDiagnosis and Diagnosis both follow the same Diagnosis box,
            // so they are always equal.
            return new MissingInformationConfigDTO
            {
                PatientBirthdate = this.chkPatientBirthday.Checked,
                PatientGender = this.chkPatientGender.Checked,
                PatientEmployer = this.chkEmployer.Checked,
                PatientPhone = this.chkPhone.Checked,
                InsuranceId = this.chkInsuranceID.Checked,
                InsuranceGroup = this.chkInsuranceGroup.Checked,
                Attorney = this.chkAtorney.Checked,
                AttorneysAddress = this.chkAtorneyAddress.Checked,
                InsuredAddress = this.chkInsuredAddress.Checked,
                InsuredsGender = this.chkInsuredsGender.Checked,
                RelationshipInsured = this.chkRelationshipInsured.Checked,
                InsurancePlan = this.chkInsurancePlan.Checked,
                DateOfInjury = this.chkDateOfInjury.Checked,
                NumberOfDiagnoses = 0,
                UPIN = this.chkUPIN.Checked,
                NPI = this.chkNPI.Checked,
                OrderingPhysician = this.chkOrderingPhysicians.Checked,
                PhisiciansAddress = this.chkPhisicianAddress.Checked,
                ProviderID = this.chkProviderID.Checked,
                Price = this.chkPrice.Checked,
                MissingDiagnosis = this.chkDiagnosis.Checked,
                PbRulesNotMatched = false,
                CptCodesNotFound = false,
                InsuranceName = this.chkInsuredName.Checked,
                Diagnosis = this.chkDiagnosis.Checked,
                PatientAddress = this.chkPatientAddress.Checked,
                CollectionDate = this.chkCollectionDate.Checked
            };
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // Validation runs before the splash is shown, so a failed check returns with no splash
            // left open.
            if (!this.ValidatePanels())
                return;
            // The splash is shown before the config and report are built, because the report
            // factory can take a while.
            SplashHelper.ShowSplashForm(this, true, true, MIVITIX.Core.Shared.Resources.Strings.Strings.Loading, null, false, false, ParentFormState.Unlocked);
            // A new config is built on every click, so it reflects the check boxes as they are at
            // that moment.
            MissingInformationConfigDTO reportConfig = this.GetReportConfig();
            // Bill-to, client, unit and date values are read at click time. Start and end dates
            // may be null, since the designer initialises both to null.
            reportConfig.BillTo = this.billToControl.BillTypeSelected;
            reportConfig.BillTypeId = this.billToControl.BillTypeId;
            reportConfig.PayerId = this.billToControl.PayerId;
            // With SelectAll on and no ids picked, an empty list is sent, since ValidatePanels
            // lets that case through.
            reportConfig.Clients = this.ClientSelector.SelectedIdsView;
            // Unit ids are read even when UpdateUnitsByClients has disabled the units panel.
            reportConfig.Units = this.unitsSelector.SelectedIdsView;
            reportConfig.StartDate = this.DateRangeFilter.StartDate;
            reportConfig.EndDate = this.DateRangeFilter.EndDate;
            // The factory takes an array of configs, and this report always sends exactly one.
            var configs = new[] { reportConfig };
            // The three trailing nulls are left at null for this report. The config array and
            // format are the only inputs varied by this form.
            using (ScannerForm report = ReportFactory.Instance.CreateReport<MissingInformationConfigDTO>(configs, ReportTypeEnum.MissingInformation, this.ReportFormat, null, null, null))
            {
                // The splash is closed before the viewer opens so it does not sit over the modal
                // dialog. The using block disposes the viewer only after the dialog returns.
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }
        /// <summary>
        /// Select All and Clear All share ToggleSelectAll and differ only in the value passed.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            this.ToggleSelectAll(true);
        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            this.ToggleSelectAll(false);
        }
        /// <summary>
        /// Walks every control under pnlOptions, including those inside its group boxes, and sets
        /// each CheckEdit. A box placed outside pnlOptions is not touched. Any box added inside
        /// pnlOptions is toggled even if GetReportConfig ignores it.
        /// </summary>
        private void ToggleSelectAll(bool @checked)
        {
            // The predicate picks CheckEdit controls, the two nulls are unused slots, and the
            // action array holds the one action applied to each match.
            WalkControls(
               this.pnlOptions,
               control => control is CheckEdit,
               null,
               null,
               new Action<Control>[]
               {
                   (control) =>
                   {
                       // The predicate has already limited matches to CheckEdit. The pattern match
                       // gives the typed variable needed to set Checked.
                       if (control is CheckEdit checkEditControl)
                       {
                           // No CheckedChanged handler is attached to any of these boxes in this
                           // form, so toggling only changes state, which GetReportConfig reads on
                           // the next View.
                           checkEditControl.Checked = @checked;
                       }
                   }
               });
        }


        /// <summary>
        /// Returns at the first failure. The client panel is the only one checked.
        /// </summary>
        private bool ValidatePanels()
        {
            // When SelectAll is on, an empty client list is accepted. Units, bill-to and dates are
            // never checked here.
            if (!this.ClientSelector.SelectAll)
            {
                if (!this.ClientSelector.SelectedIdsView.Any())
                {
                    // Marks the client panel's required label with the required-field message at
                    // the middle right, using the Submitted review stage.
                    this.SetFieldError(this.ClientSelector.requiredLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Makes one service call per client and merges the results. For example, clients 1 and 2
        /// with units {5,6} and {6,7} give 5, 6, 7. Distinct drops units shared by several clients.
        /// An empty client list returns an empty sequence without any call.
        /// </summary>
        private IEnumerable<int> GetUnitsByClients(IEnumerable<int> clients)
        {
            // One service instance serves every client in the loop and is disposed when the loop
            // finishes.
            using (UnitService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<UnitService>())
            {
                List<int> units = new List<int>();
                foreach (int client in clients)
                {
                    // Ids are copied into the local list right away, so nothing depends on the
                    // service after the using block ends.
                    units.AddRange(service.GetAllByClient(client).Select(x => x.Id));
                }
                // Distinct is deferred but only reads the in-memory list, so it still works after
                // the service is disposed. It also drops an id repeated within one client.
                return units.Distinct();
            }
        }
        /// <summary>
        /// Runs on every client selection change. Units are enabled and preselected only when the
        /// chosen clients own at least one unit. With no clients, or clients without units, the
        /// selection is reloaded and the panel disabled, so stale unit picks are not left behind.
        /// </summary>
        private void UpdateUnitsByClients(object sender, CollectionChangedEventArgs e)
        {
            // A snapshot is taken so that Any and the per-client loop both see the same ids.
            var clients = this.ClientSelector.SelectedIdsView.ToList();
            if (clients.Any())
            {
                // ToArray runs the deferred Distinct once, before both Any and SelectItems read
                // it.
                var units = this.GetUnitsByClients(clients).ToArray();
                if (units.Any())
                {
                    this.unitsSelector.Enabled = true;
                    // Selects the merged ids. For example, clients 1 and 2 owning {5,6} and {6,7}
                    // select units 5, 6 and 7.
                    this.unitsSelector.SelectItems<UnitDTO, UnitEditForm>(units);
                }
                else
                {
                    // The selection is reloaded before disabling so the panel is cleared while it
                    // can still refresh.
                    this.unitsSelector.ReloadSelection();
                    this.unitsSelector.Enabled = false;
                }
            }
            else
            {
                // Reached when the last client is deselected. The units panel goes back to the
                // disabled state it had when the form opened.
                this.unitsSelector.ReloadSelection();
                this.unitsSelector.Enabled = false;
            }
        }

        /// <summary>
        /// LoadActiveUnitsAsync uses ConfigureAwait(false), so its continuation does not need the
        /// UI thread this call blocks.
        /// </summary>
        public IList<UnitDTO> GetPrimaryAllElements()
        {
            // Blocks the calling thread until the service query finishes, because the repository
            // contract returns a plain list rather than a task.
            return this.LoadActiveUnitsAsync().Result;
        }

        /// <summary>
        /// Only active units are returned, and the query runs on a thread-pool thread through
        /// Task.Run. It is public, so a caller can await it directly instead of blocking.
        /// </summary>
        public async Task<List<UnitDTO>> LoadActiveUnitsAsync()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<UnitService>())
            {
                // The service is disposed only after the awaited query completes, since the using
                // block wraps the await.
                return await Task.Run<List<UnitDTO>>(() => service.GetActive().ToList()).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A new empty list is returned on every call.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            // No foreign ids are supplied, so the unit selector starts with nothing preselected.
            // The selection comes from UpdateUnitsByClients.
            return new List<int>();
        }

        /// <summary>
        /// The designer container is disposed here before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this check is what guards
            // the Dispose call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is disposed whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The only event wiring is the client SelectionChanged hook and the three button clicks.
        /// unitsSelector starts with Enabled false. MinimumSize equals MaximumSize, so the form
        /// cannot be resized. btnCancel's Cancel DialogResult closes the form when it is shown as a
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MissingInformationForm));
            this.ClientSelector = new LookupPanel();
            this.unitsSelector = new LookupPanel();
            this.DateRangeFilter = new DateRangeSelector();
            this.grpBillTo = new DevExpress.XtraEditors.GroupControl();
            this.billToControl = new LIS.Express.Controls.BilltoControl.ExpressBillToControl();
            this.grpPatient = new DevExpress.XtraEditors.GroupControl();
            this.chkPatientAddress = new DevExpress.XtraEditors.CheckEdit();
            this.chkPhone = new DevExpress.XtraEditors.CheckEdit();
            this.chkEmployer = new DevExpress.XtraEditors.CheckEdit();
            this.chkPatientGender = new DevExpress.XtraEditors.CheckEdit();
            this.chkPatientBirthday = new DevExpress.XtraEditors.CheckEdit();
            this.grpInsurance = new DevExpress.XtraEditors.GroupControl();
            this.chkInsurancePlan = new DevExpress.XtraEditors.CheckEdit();
            this.chkRelationshipInsured = new DevExpress.XtraEditors.CheckEdit();
            this.chkInsuredsGender = new DevExpress.XtraEditors.CheckEdit();
            this.chkInsuranceGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chkInsuranceID = new DevExpress.XtraEditors.CheckEdit();
            this.chkInsuredAddress = new DevExpress.XtraEditors.CheckEdit();
            this.chkInsuredName = new DevExpress.XtraEditors.CheckEdit();
            this.grpAttorney = new DevExpress.XtraEditors.GroupControl();
            this.chkDateOfInjury = new DevExpress.XtraEditors.CheckEdit();
            this.chkAtorneyAddress = new DevExpress.XtraEditors.CheckEdit();
            this.chkAtorney = new DevExpress.XtraEditors.CheckEdit();
            this.grpPhysician = new DevExpress.XtraEditors.GroupControl();
            this.chkUPIN = new DevExpress.XtraEditors.CheckEdit();
            this.chkNPI = new DevExpress.XtraEditors.CheckEdit();
            this.chkProviderID = new DevExpress.XtraEditors.CheckEdit();
            this.chkPhisicianAddress = new DevExpress.XtraEditors.CheckEdit();
            this.chkOrderingPhysicians = new DevExpress.XtraEditors.CheckEdit();
            this.grpOrder = new DevExpress.XtraEditors.GroupControl();
            this.chkPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkDiagnosis = new DevExpress.XtraEditors.CheckEdit();
            this.chkCollectionDate = new DevExpress.XtraEditors.CheckEdit();
            this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnView = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlOptions = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBillTo)).BeginInit();
            this.grpBillTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatient)).BeginInit();
            this.grpPatient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPatientAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPatientGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPatientBirthday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInsurance)).BeginInit();
            this.grpInsurance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsurancePlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelationshipInsured.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuredsGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuranceGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuranceID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuredAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuredName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAttorney)).BeginInit();
            this.grpAttorney.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateOfInjury.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAtorneyAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAtorney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhysician)).BeginInit();
            this.grpPhysician.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUPIN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProviderID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhisicianAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOrderingPhysicians.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOrder)).BeginInit();
            this.grpOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiagnosis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCollectionDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(828, 4);
            // 
            // ClientSelector
            // 
            this.ClientSelector.CaptionText = ResourceStrings.GetString2(17756);
            this.ClientSelector.SelectAll = false;
            this.ClientSelector.IgnoredOnSearch = true;
            this.ClientSelector.Location = new System.Drawing.Point(0, 9);
            this.ClientSelector.Margin = new System.Windows.Forms.Padding(0);
            this.ClientSelector.Name = ResourceStrings.GetString2(108914);
            this.ClientSelector.ShowCheckPanel = true;
            this.ClientSelector.ShowSelectColumn = true;
            this.ClientSelector.ShowRequiredMark = true;
            this.ClientSelector.Size = new System.Drawing.Size(393, 109);
            this.ClientSelector.TabIndex = 0;
            this.ClientSelector.ExcludeInactive = false;
            this.ClientSelector.UseSelectable = false;
            this.ClientSelector.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.UpdateUnitsByClients);
            // 
            // unitsSelector
            // 
            this.unitsSelector.CaptionText = Resources.Units;
            this.unitsSelector.SelectAll = false;
            this.unitsSelector.Enabled = false;
            this.unitsSelector.IgnoredOnSearch = true;
            this.unitsSelector.Location = new System.Drawing.Point(0, 122);
            this.unitsSelector.Margin = new System.Windows.Forms.Padding(0);
            this.unitsSelector.Name = ResourceStrings.GetString2(268900);
            this.unitsSelector.ShowCheckPanel = true;
            this.unitsSelector.ShowSelectColumn = true;
            this.unitsSelector.ShowRequiredMark = true;
            this.unitsSelector.Size = new System.Drawing.Size(393, 109);
            this.unitsSelector.TabIndex = 1;
            this.unitsSelector.ExcludeInactive = false;
            this.unitsSelector.UseSelectable = false;
            // 
            // DateRangeFilter
            // 
            this.DateRangeFilter.LabelWidth = 90;
            this.DateRangeFilter.EndDate = null;
            this.DateRangeFilter.Location = new System.Drawing.Point(0, 394);
            this.DateRangeFilter.Margin = new System.Windows.Forms.Padding(0);
            this.DateRangeFilter.Name = ResourceStrings.GetString2(108477);
            this.DateRangeFilter.Size = new System.Drawing.Size(348, 70);
            this.DateRangeFilter.StartDate = null;
            this.DateRangeFilter.TabIndex = 3;
            // 
            // grpBillTo
            // 
            this.grpBillTo.Controls.Add(this.billToControl);
            this.grpBillTo.Location = new System.Drawing.Point(0, 246);
            this.grpBillTo.Name = ResourceStrings.GetString2(186628);
            this.grpBillTo.Size = new System.Drawing.Size(393, 142);
            this.grpBillTo.TabIndex = 2;
            this.grpBillTo.Text = ResourceStrings.GetString2(268947);
            // 
            // billToControl
            // 
            this.billToControl.Location = new System.Drawing.Point(7, 26);
            this.billToControl.Name = ResourceStrings.GetString2(268986);
            this.billToControl.Size = new System.Drawing.Size(381, 98);
            this.billToControl.TabIndex = 0;
            // 
            // grpPatient
            // 
            this.grpPatient.Controls.Add(this.chkPatientAddress);
            this.grpPatient.Controls.Add(this.chkPhone);
            this.grpPatient.Controls.Add(this.chkEmployer);
            this.grpPatient.Controls.Add(this.chkPatientGender);
            this.grpPatient.Controls.Add(this.chkPatientBirthday);
            this.grpPatient.Location = new System.Drawing.Point(8, 5);
            this.grpPatient.Name = ResourceStrings.GetString2(269029);
            this.grpPatient.Size = new System.Drawing.Size(200, 137);
            this.grpPatient.TabIndex = 4;
            // 
            // chkPatientAddress
            // 
            this.chkPatientAddress.Location = new System.Drawing.Point(19, 19);
            this.chkPatientAddress.Name = ResourceStrings.GetString2(269068);
            this.chkPatientAddress.Properties.Caption = ResourceStrings.GetString2(269103);
            this.chkPatientAddress.Size = new System.Drawing.Size(130, 19);
            this.chkPatientAddress.TabIndex = 0;
            // 
            // chkPhone
            // 
            this.chkPhone.Location = new System.Drawing.Point(19, 112);
            this.chkPhone.Name = ResourceStrings.GetString2(269134);
            this.chkPhone.Properties.Caption = ResourceStrings.GetString2(269165);
            this.chkPhone.Size = new System.Drawing.Size(130, 19);
            this.chkPhone.TabIndex = 4;
            // 
            // chkEmployer
            // 
            this.chkEmployer.Location = new System.Drawing.Point(19, 89);
            this.chkEmployer.Name = ResourceStrings.GetString2(269202);
            this.chkEmployer.Properties.Caption = ResourceStrings.GetString2(269239);
            this.chkEmployer.Size = new System.Drawing.Size(130, 19);
            this.chkEmployer.TabIndex = 3;
            // 
            // chkPatientGender
            // 
            this.chkPatientGender.Location = new System.Drawing.Point(19, 66);
            this.chkPatientGender.Name = ResourceStrings.GetString2(269272);
            this.chkPatientGender.Properties.Caption = ResourceStrings.GetString2(151042);
            this.chkPatientGender.Size = new System.Drawing.Size(130, 19);
            this.chkPatientGender.TabIndex = 2;
            // 
            // chkPatientBirthday
            // 
            this.chkPatientBirthday.Location = new System.Drawing.Point(19, 43);
            this.chkPatientBirthday.Name = ResourceStrings.GetString2(269305);
            this.chkPatientBirthday.Properties.Caption = ResourceStrings.GetString2(269344);
            this.chkPatientBirthday.Size = new System.Drawing.Size(130, 19);
            this.chkPatientBirthday.TabIndex = 1;
            // 
            // grpInsurance
            // 
            this.grpInsurance.Controls.Add(this.chkInsurancePlan);
            this.grpInsurance.Controls.Add(this.chkRelationshipInsured);
            this.grpInsurance.Controls.Add(this.chkInsuredsGender);
            this.grpInsurance.Controls.Add(this.chkInsuranceGroup);
            this.grpInsurance.Controls.Add(this.chkInsuranceID);
            this.grpInsurance.Controls.Add(this.chkInsuredAddress);
            this.grpInsurance.Controls.Add(this.chkInsuredName);
            this.grpInsurance.Location = new System.Drawing.Point(8, 145);
            this.grpInsurance.Name = ResourceStrings.GetString2(269379);
            this.grpInsurance.Size = new System.Drawing.Size(200, 231);
            this.grpInsurance.TabIndex = 5;
            // 
            // chkInsurancePlan
            // 
            this.chkInsurancePlan.Location = new System.Drawing.Point(19, 183);
            this.chkInsurancePlan.Name = ResourceStrings.GetString2(269422);
            this.chkInsurancePlan.Properties.Caption = ResourceStrings.GetString2(269455);
            this.chkInsurancePlan.Size = new System.Drawing.Size(130, 19);
            this.chkInsurancePlan.TabIndex = 6;
            // 
            // chkRelationshipInsured
            // 
            this.chkRelationshipInsured.Location = new System.Drawing.Point(19, 156);
            this.chkRelationshipInsured.Name = ResourceStrings.GetString2(269486);
            this.chkRelationshipInsured.Properties.Caption = ResourceStrings.GetString2(269531);
            this.chkRelationshipInsured.Size = new System.Drawing.Size(130, 19);
            this.chkRelationshipInsured.TabIndex = 5;
            // 
            // chkInsuredsGender
            // 
            this.chkInsuredsGender.Location = new System.Drawing.Point(19, 129);
            this.chkInsuredsGender.Name = ResourceStrings.GetString2(269578);
            this.chkInsuredsGender.Properties.Caption = ResourceStrings.GetString2(269613);
            this.chkInsuredsGender.Size = new System.Drawing.Size(130, 19);
            this.chkInsuredsGender.TabIndex = 4;
            // 
            // chkInsuranceGroup
            // 
            this.chkInsuranceGroup.Location = new System.Drawing.Point(19, 102);
            this.chkInsuranceGroup.Name = ResourceStrings.GetString2(269646);
            this.chkInsuranceGroup.Properties.Caption = ResourceStrings.GetString2(269681);
            this.chkInsuranceGroup.Size = new System.Drawing.Size(130, 19);
            this.chkInsuranceGroup.TabIndex = 3;
            // 
            // chkInsuranceID
            // 
            this.chkInsuranceID.Location = new System.Drawing.Point(19, 75);
            this.chkInsuranceID.Name = ResourceStrings.GetString2(269712);
            this.chkInsuranceID.Properties.Caption = ResourceStrings.GetString2(269741);
            this.chkInsuranceID.Size = new System.Drawing.Size(130, 19);
            this.chkInsuranceID.TabIndex = 2;
            // 
            // chkInsuredAddress
            // 
            this.chkInsuredAddress.Location = new System.Drawing.Point(19, 48);
            this.chkInsuredAddress.Name = ResourceStrings.GetString2(269766);
            this.chkInsuredAddress.Properties.Caption = ResourceStrings.GetString2(269801);
            this.chkInsuredAddress.Size = new System.Drawing.Size(130, 19);
            this.chkInsuredAddress.TabIndex = 1;
            // 
            // chkInsuredName
            // 
            this.chkInsuredName.Location = new System.Drawing.Point(19, 21);
            this.chkInsuredName.Name = ResourceStrings.GetString2(152377);
            this.chkInsuredName.Properties.Caption = ResourceStrings.GetString2(151165);
            this.chkInsuredName.Size = new System.Drawing.Size(130, 19);
            this.chkInsuredName.TabIndex = 0;
            // 
            // grpAttorney
            // 
            this.grpAttorney.Controls.Add(this.chkDateOfInjury);
            this.grpAttorney.Controls.Add(this.chkAtorneyAddress);
            this.grpAttorney.Controls.Add(this.chkAtorney);
            this.grpAttorney.Location = new System.Drawing.Point(214, 5);
            this.grpAttorney.Name = ResourceStrings.GetString2(269832);
            this.grpAttorney.Size = new System.Drawing.Size(200, 92);
            this.grpAttorney.TabIndex = 6;
            // 
            // chkDateOfInjury
            // 
            this.chkDateOfInjury.Location = new System.Drawing.Point(16, 63);
            this.chkDateOfInjury.Name = ResourceStrings.GetString2(269873);
            this.chkDateOfInjury.Properties.Caption = ResourceStrings.GetString2(269904);
            this.chkDateOfInjury.Size = new System.Drawing.Size(147, 19);
            this.chkDateOfInjury.TabIndex = 2;
            // 
            // chkAtorneyAddress
            // 
            this.chkAtorneyAddress.Location = new System.Drawing.Point(16, 41);
            this.chkAtorneyAddress.Name = ResourceStrings.GetString2(269933);
            this.chkAtorneyAddress.Properties.Caption = ResourceStrings.GetString2(269972);
            this.chkAtorneyAddress.Size = new System.Drawing.Size(147, 19);
            this.chkAtorneyAddress.TabIndex = 1;
            // 
            // chkAtorney
            // 
            this.chkAtorney.Location = new System.Drawing.Point(16, 19);
            this.chkAtorney.Name = ResourceStrings.GetString2(270009);
            this.chkAtorney.Properties.Caption = ResourceStrings.GetString2(270032);
            this.chkAtorney.Size = new System.Drawing.Size(147, 19);
            this.chkAtorney.TabIndex = 0;
            // 
            // grpPhysician
            // 
            this.grpPhysician.Controls.Add(this.chkUPIN);
            this.grpPhysician.Controls.Add(this.chkNPI);
            this.grpPhysician.Controls.Add(this.chkProviderID);
            this.grpPhysician.Controls.Add(this.chkPhisicianAddress);
            this.grpPhysician.Controls.Add(this.chkOrderingPhysicians);
            this.grpPhysician.Location = new System.Drawing.Point(214, 100);
            this.grpPhysician.Name = ResourceStrings.GetString2(270049);
            this.grpPhysician.Size = new System.Drawing.Size(200, 166);
            this.grpPhysician.TabIndex = 7;
            // 
            // chkUPIN
            // 
            this.chkUPIN.Location = new System.Drawing.Point(16, 117);
            this.chkUPIN.Name = ResourceStrings.GetString2(270092);
            this.chkUPIN.Properties.Caption = ResourceStrings.GetString2(270125);
            this.chkUPIN.Size = new System.Drawing.Size(75, 19);
            this.chkUPIN.TabIndex = 4;
            // 
            // chkNPI
            // 
            this.chkNPI.Location = new System.Drawing.Point(16, 94);
            this.chkNPI.Name = ResourceStrings.GetString2(270134);
            this.chkNPI.Properties.Caption = ResourceStrings.GetString2(270165);
            this.chkNPI.Size = new System.Drawing.Size(75, 19);
            this.chkNPI.TabIndex = 3;
            // 
            // chkProviderID
            // 
            this.chkProviderID.Location = new System.Drawing.Point(16, 71);
            this.chkProviderID.Name = ResourceStrings.GetString2(270172);
            this.chkProviderID.Properties.Caption = ResourceStrings.GetString2(270199);
            this.chkProviderID.Size = new System.Drawing.Size(131, 19);
            this.chkProviderID.TabIndex = 2;
            // 
            // chkPhisicianAddress
            // 
            this.chkPhisicianAddress.Location = new System.Drawing.Point(16, 48);
            this.chkPhisicianAddress.Name = ResourceStrings.GetString2(270222);
            this.chkPhisicianAddress.Properties.Caption = ResourceStrings.GetString2(270261);
            this.chkPhisicianAddress.Size = new System.Drawing.Size(131, 19);
            this.chkPhisicianAddress.TabIndex = 1;
            // 
            // chkOrderingPhysicians
            // 
            this.chkOrderingPhysicians.Location = new System.Drawing.Point(16, 25);
            this.chkOrderingPhysicians.Name = ResourceStrings.GetString2(270296);
            this.chkOrderingPhysicians.Properties.Caption = ResourceStrings.GetString2(107394);
            this.chkOrderingPhysicians.Size = new System.Drawing.Size(131, 19);
            this.chkOrderingPhysicians.TabIndex = 0;
            // 
            // grpOrder
            // 
            this.grpOrder.Controls.Add(this.chkPrice);
            this.grpOrder.Controls.Add(this.chkDiagnosis);
            this.grpOrder.Controls.Add(this.chkCollectionDate);
            this.grpOrder.Location = new System.Drawing.Point(214, 269);
            this.grpOrder.Name = ResourceStrings.GetString2(270337);
            this.grpOrder.Size = new System.Drawing.Size(200, 107);
            this.grpOrder.TabIndex = 8;
            // 
            // chkPrice
            // 
            this.chkPrice.Location = new System.Drawing.Point(16, 70);
            this.chkPrice.Name = ResourceStrings.GetString2(270372);
            this.chkPrice.Properties.Caption = ResourceStrings.GetString2(270401);
            this.chkPrice.Size = new System.Drawing.Size(116, 19);
            this.chkPrice.TabIndex = 2;
            // 
            // chkDiagnosis
            // 
            this.chkDiagnosis.Location = new System.Drawing.Point(16, 45);
            this.chkDiagnosis.Name = ResourceStrings.GetString2(152435);
            this.chkDiagnosis.Properties.Caption = ResourceStrings.GetString2(201303);
            this.chkDiagnosis.Size = new System.Drawing.Size(75, 19);
            this.chkDiagnosis.TabIndex = 1;
            // 
            // chkCollectionDate
            // 
            this.chkCollectionDate.Location = new System.Drawing.Point(16, 20);
            this.chkCollectionDate.Name = ResourceStrings.GetString2(270426);
            this.chkCollectionDate.Properties.Caption = ResourceStrings.GetString2(109136);
            this.chkCollectionDate.Size = new System.Drawing.Size(116, 19);
            this.chkCollectionDate.TabIndex = 0;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ImageOptions.Image = Resources.select_all_16;
            this.btnSelectAll.Location = new System.Drawing.Point(8, 429);
            this.btnSelectAll.Name = ResourceStrings.GetString2(270461);
            this.btnSelectAll.Size = new System.Drawing.Size(105, 23);
            this.btnSelectAll.TabIndex = 9;
            this.btnSelectAll.Text = ResourceStrings.GetString2(270490);
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.ImageOptions.Image = Resources.Unselect_16;
            this.btnClearAll.Location = new System.Drawing.Point(119, 429);
            this.btnClearAll.Name = ResourceStrings.GetString2(270515);
            this.btnClearAll.Size = new System.Drawing.Size(109, 23);
            this.btnClearAll.TabIndex = 10;
            this.btnClearAll.Text = ResourceStrings.GetString2(270548);
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(670, 488);
            this.btnView.Name = ResourceStrings.GetString2(135146);
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 11;
            this.btnView.Text = ResourceStrings.GetString2(149529);
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(751, 488);
            this.btnCancel.Name = ResourceStrings.GetString2(270575);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = ResourceStrings.GetString2(105709);
            // 
            // pnlOptions
            // 
            this.pnlOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOptions.Controls.Add(this.grpPatient);
            this.pnlOptions.Controls.Add(this.grpInsurance);
            this.pnlOptions.Controls.Add(this.grpOrder);
            this.pnlOptions.Controls.Add(this.btnClearAll);
            this.pnlOptions.Controls.Add(this.grpPhysician);
            this.pnlOptions.Controls.Add(this.btnSelectAll);
            this.pnlOptions.Controls.Add(this.grpAttorney);
            this.pnlOptions.Location = new System.Drawing.Point(399, 12);
            this.pnlOptions.Name = ResourceStrings.GetString2(270602);
            this.pnlOptions.Size = new System.Drawing.Size(427, 470);
            this.pnlOptions.TabIndex = 4;
            // 
            // MissingInformationForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 516);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.grpBillTo);
            this.Controls.Add(this.DateRangeFilter);
            this.Controls.Add(this.unitsSelector);
            this.Controls.Add(this.ClientSelector);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(270637))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(862, 578);
            this.MinimumSize = new System.Drawing.Size(862, 578);
            this.Name = ResourceStrings.GetString2(270714);
            this.Text = ResourceStrings.GetString2(270757);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.ClientSelector, 0);
            this.Controls.SetChildIndex(this.unitsSelector, 0);
            this.Controls.SetChildIndex(this.DateRangeFilter, 0);
            this.Controls.SetChildIndex(this.grpBillTo, 0);
            this.Controls.SetChildIndex(this.btnView, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.pnlOptions, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBillTo)).EndInit();
            this.grpBillTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPatient)).EndInit();
            this.grpPatient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkPatientAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPatientGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPatientBirthday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInsurance)).EndInit();
            this.grpInsurance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkInsurancePlan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelationshipInsured.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuredsGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuranceGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuranceID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuredAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsuredName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAttorney)).EndInit();
            this.grpAttorney.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDateOfInjury.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAtorneyAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAtorney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhysician)).EndInit();
            this.grpPhysician.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUPIN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProviderID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhisicianAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOrderingPhysicians.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOrder)).EndInit();
            this.grpOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiagnosis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCollectionDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its SelectedIdsView drives validation, the unit preselection and the Clients list sent
        /// to the report.
        /// </summary>
        private LookupPanel ClientSelector;
        /// <summary>
        /// Enabled only while the selected clients own at least one unit. It is populated through
        /// this form's repository methods.
        /// </summary>
        private LookupPanel unitsSelector;
        /// <summary>
        /// Its StartDate and EndDate go straight into the report config and may be null.
        /// </summary>
        private DateRangeSelector DateRangeFilter;
        private DevExpress.XtraEditors.GroupControl grpBillTo;
        private DevExpress.XtraEditors.GroupControl grpPatient;
        private DevExpress.XtraEditors.GroupControl grpInsurance;
        private DevExpress.XtraEditors.GroupControl grpAttorney;
        private DevExpress.XtraEditors.GroupControl grpPhysician;
        private DevExpress.XtraEditors.GroupControl grpOrder;
        private DevExpress.XtraEditors.SimpleButton btnSelectAll;
        private DevExpress.XtraEditors.SimpleButton btnClearAll;
        /// <summary>
        /// Each CheckEdit below maps to one flag in GetReportConfig. chkDiagnosis feeds two flags.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkPhone;
        private DevExpress.XtraEditors.CheckEdit chkEmployer;
        private DevExpress.XtraEditors.CheckEdit chkPatientGender;
        private DevExpress.XtraEditors.CheckEdit chkPatientBirthday;
        private DevExpress.XtraEditors.CheckEdit chkInsurancePlan;
        private DevExpress.XtraEditors.CheckEdit chkRelationshipInsured;
        private DevExpress.XtraEditors.CheckEdit chkInsuredsGender;
        private DevExpress.XtraEditors.CheckEdit chkInsuranceGroup;
        private DevExpress.XtraEditors.CheckEdit chkInsuranceID;
        private DevExpress.XtraEditors.CheckEdit chkInsuredAddress;
        private DevExpress.XtraEditors.CheckEdit chkInsuredName;
        private DevExpress.XtraEditors.CheckEdit chkDateOfInjury;
        private DevExpress.XtraEditors.CheckEdit chkAtorneyAddress;
        private DevExpress.XtraEditors.CheckEdit chkAtorney;
        private DevExpress.XtraEditors.CheckEdit chkUPIN;
        private DevExpress.XtraEditors.CheckEdit chkNPI;
        private DevExpress.XtraEditors.CheckEdit chkProviderID;
        private DevExpress.XtraEditors.CheckEdit chkPhisicianAddress;
        private DevExpress.XtraEditors.CheckEdit chkOrderingPhysicians;
        private DevExpress.XtraEditors.CheckEdit chkPrice;
        private DevExpress.XtraEditors.CheckEdit chkDiagnosis;
        private DevExpress.XtraEditors.CheckEdit chkCollectionDate;
        private DevExpress.XtraEditors.SimpleButton btnView;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Supplies BillTypeSelected, BillTypeId and PayerId to the report config. The constructor
        /// adds the "any" choice to it.
        /// </summary>
        private LIS.Express.Controls.BilltoControl.ExpressBillToControl billToControl;
        private DevExpress.XtraEditors.CheckEdit chkPatientAddress;
        /// <summary>
        /// The root that ToggleSelectAll walks. It also holds the Select All and Clear All buttons,
        /// which are not CheckEdits and so are skipped.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlOptions;
    }
}
