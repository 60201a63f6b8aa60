/*
 * Provides a window that copies price rules from one set of bill-to, bill type, payer and client
 * settings to another. The constructor builds the controls, wires the handlers and binds the
 * lookups. The bill-to radio groups and the bill type and client lookups then turn fields on or
 * off and show or hide their required badges, and the two payer flags carry bill type results over
 * to the radio handlers. On Copy, the form checks the required fields and queries the matching
 * source rules through chained filters. It builds new rules from the target settings, inserts each
 * one or records its conflicts, and overwrites repeated prices when that option is checked. A
 * results window opens at the end.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Forms.Billing.Utils;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Billing Copier form
    /// </summary>
    [Area(typeof(LocaleEntry61))]
    internal class PriceRuleForm : ScannerForm
    {
        #region Fields

        /// <summary>
        /// True only when the selected source bill type is multi-payer and lists at least one payer
        /// id. LoadBillTypePayers sets it and ModifyPayersControlState clears it. The source
        /// bill-to handler reads it to decide whether the payer lookup is enabled and required for
        /// the BillToInsurance option.
        /// </summary>
        private bool _sourceHasPayers;
        /// <summary>
        /// Target-side counterpart of _sourceHasPayers, kept by the same two methods when they are
        /// called with isSource false and read by the target bill-to handler.
        /// </summary>
        private bool _targetHasPayers;
        private IContainer components = null;
        private GroupControl grpSource;
        private GroupControl grpTarget;
        private SimpleButton btnCopy;
        private SimpleButton btnCleanFilter;
        private LabeledStatusBox lblSourceName;
        private LabeledStatusBox lblSourceBillType;
        private LabeledStatusBox lblSourcePayer;
        private LabeledStatusBox lblSourceClient;
        private SearchLookUpControl lkpSourcePayer;
        private MaskedTextEditor txtSourceName;
        private SearchLookUpControl lkpSourceBillType;
        private SearchLookUpControl lkpSourceClient;
        private SearchLookUpControl lkpTargetClient;
        private SearchLookUpControl lkpTargetBillType;
        private SearchLookUpControl lkpTargetPayer;
        private LabeledStatusBox lblTargetName;
        private MaskedTextEditor txtTargetName;
        private LabeledStatusBox lblTargetBillType;
        private LabeledStatusBox lblTargetPayer;
        private LabeledStatusBox lblTargetClient;
        private CheckEdit chkComments;
        private CheckEdit chkReplaceConflicts;
        private LabeledStatusBox lblSourceBillTo;
        private LabeledStatusBox lblTargetBillTo;
        private RadioGroup rgSourceBillTo;
        private RadioGroup rgTargetBillTo;

        /// <summary>
        /// These service instances are created once when the form is constructed. Dispose releases
        /// the client lookup and the bill type service.
        /// </summary>
        private readonly ClientLookup _clientRepository = new ClientLookup();
        private readonly IBillTypeService _billTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>();
        private readonly PayerService _payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();
        private readonly PriceRuleService _priceRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The order is required. InitializeComponent creates every control, and LoadEvents and
        /// LoadProperties dereference those controls straight away.
        /// </summary>
        public PriceRuleForm()
        {
            InitializeComponent();
            // The bill-to radio handlers are wired inside InitializeComponent. The button, bill
            // type and client handlers are wired here.
            LoadEvents();
            LoadProperties();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Defines events for all controls
        /// </summary>
        private void LoadEvents()
        {
            this.btnCopy.Click += BtnCopy_Click;
            this.btnCleanFilter.Click += BtnCleanFilter_Click;

            // A change of bill type refills only the payer lookup on the same side. Both client
            // lookups share one handler because client requiredness is always set for both sides
            // together.
            this.lkpSourceBillType.ValueChanged += LkpSourceBillType_ValueChanged;
            this.lkpTargetBillType.ValueChanged += LkpTargetBillType_ValueChanged;
            this.lkpSourceClient.ValueChanged += LkpClients_ValueChanged;
            this.lkpTargetClient.ValueChanged += LkpClients_ValueChanged;
        }

        /// <summary>
        /// Defines the initial state of the controls and loads the lookups
        /// </summary>
        private void LoadProperties()
        {
            // Both payer lookups start disabled. LoadBillTypePayers enables one only when a
            // multi-payer bill type with payers is chosen.
            this.lkpSourcePayer.Enabled = false;
            this.lkpTargetPayer.Enabled = false;
            // Selects the first bill-to option on each side. The radio handlers and FilterByBillTo
            // decide their branch from this selection's EditValue.
            this.rgSourceBillTo.SelectedIndex = 0;
            this.rgTargetBillTo.SelectedIndex = 0;
            // The payer lookups are bound here to empty lists only. Real payer data arrives later,
            // per bill type, through LoadBillTypePayers.
            LoadSourceBillTypes();
            LoadTargetBillTypes();
            LoadPayers();
            LoadSourceClients();
            LoadTargetClients();
        }

        /// <summary>
        /// Prepares the source and target payer lookups with an empty list
        /// </summary>
        private void LoadPayers()
        {
            // Binding to an empty queryable sets the columns and the display and value members up
            // front, so LoadBillTypePayers only has to swap in data with ApplyQuery.
            lkpSourcePayer.SetFormType(typeof(PayerEditorBinder)).BindList<PayerDTO>(builder => builder
                .SetSource(new List<PayerDTO>().AsQueryable(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));

            lkpTargetPayer.SetFormType(typeof(PayerEditorBinder)).BindList<PayerDTO>(builder => builder
                .SetSource(new List<PayerDTO>().AsQueryable(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));

            lkpSourcePayer.Delete();
            lkpTargetPayer.Delete();
        }

        /// <summary>
        /// Loads the active bill types into the source bill type lookup
        /// </summary>
        private void LoadSourceBillTypes()
        {
            // Each bill type lookup calls GetActives on its own, so the source and target lookups
            // hold separate query sources of active bill types only.
            lkpSourceBillType.SetFormType(typeof(BillTypeEditor)).BindList<BillTypeDTO>(builder => builder
                .SetSource(_billTypeService.GetActives(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            lkpSourceBillType.Delete();
        }

        /// <summary>
        /// Loads the active bill types into the target bill type lookup
        /// </summary>
        private void LoadTargetBillTypes()
        {
            lkpTargetBillType.SetFormType(typeof(BillTypeEditor)).BindList<BillTypeDTO>(builder => builder
                .SetSource(_billTypeService.GetActives(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            lkpTargetBillType.Delete();
        }

        /// <summary>
        /// Loads the active clients into the source client lookup
        /// </summary>
        private void LoadSourceClients()
        {
            // Both client lookups list only the clients returned by GetActiveClients, each from
            // its own call.
            lkpSourceClient.SetFormType(typeof(ClientEditForm)).BindList<ClientSummary>(builder => builder
                .SetSource(_clientRepository.GetActiveClients(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            lkpSourceClient.Delete();
        }

        /// <summary>
        /// Loads the active clients into the target client lookup
        /// </summary>
        private void LoadTargetClients()
        {
            lkpTargetClient.SetFormType(typeof(ClientEditForm)).BindList<ClientSummary>(builder => builder
                .SetSource(_clientRepository.GetActiveClients(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            lkpTargetClient.Delete();
        }

        /// <summary>
        /// Handles a click on the copy button
        /// </summary>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            // ValidateForm flags every missing required field before it returns. When it fails,
            // nothing is queried or written.
            if (!ValidateForm())
                return;

            // The splash locks the parent while rules are queried and written. Every exit path
            // must close it, which is why the empty case closes it before showing its message.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(351899), false, false, ParentFormState.Locked);

            // ToList runs the deferred filter query once, so the Any check and the later loop work
            // on the same materialized rules.
            var sourcePrices = GetSourcePriceRuleList().ToList();

            // When no source rule matches, no rule is inserted or updated, and the results window
            // is not shown.
            if (!sourcePrices.Any())
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(351946), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                return;
            }

            // The source rules are left untouched. Only the copies built from them with the target
            // settings go on to be written.
            var availablePrices = GetAvailableSourcePriceRuleList(sourcePrices);

            // All database writes happen in this step, both inserts and overwrites, before the
            // splash closes and the results appear.
            var conflictResults = VerifyConflictRule(availablePrices);

            // This splash is closed first because ShowResultsForm opens its own splash while it
            // builds the results window.
            SplashHelper.CloseSplash(true);

            ShowResultsForm(conflictResults);
        }

        /// <summary>
        /// Handles a click on the clean filter button
        /// </summary>
        private void BtnCleanFilter_Click(object sender, EventArgs e)
        {
            CleanFilters();
        }

        /// <summary>
        /// Handles the value changed event of the source bill type lookup.
        /// </summary>
        private void LkpSourceBillType_ValueChanged(object sender, EventArgs e)
        {
            // Passing true routes the flag and badge updates inside LoadBillTypePayers to the
            // source side.
            LoadBillTypePayers(lkpSourceBillType, lkpSourcePayer, true);
        }

        /// <summary>
        /// Handles the value changed event of the target bill type lookup.
        /// </summary>
        private void LkpTargetBillType_ValueChanged(object sender, EventArgs e)
        {
            LoadBillTypePayers(lkpTargetBillType, lkpTargetPayer, false);
        }

        /// <summary>
        /// Handles the value changed event of the client lookups.
        /// </summary>
        private void LkpClients_ValueChanged(object sender, EventArgs e)
        {
            // Picking a client on either side makes both client fields required. Clearing both
            // makes neither required.
            SetPriceUpdates();
        }

        /// <summary>
        /// Retrieves a list of source price rules filtered with the parameters provided
        /// </summary>
        /// <returns>List of Source PriceRuleDTO</returns>
        private IEnumerable<PriceRuleDTO> GetSourcePriceRuleList()
        {
            // Starts from every rule with its relations. Each filter narrows the IQueryable in
            // turn and replaces the caller's variable through ref, so the conditions combine as a
            // logical AND. A filter with no input leaves the query as it is.
            IQueryable<PriceRuleDTO> priceRuleList = _priceRuleService.GetAllWithRelations();

            FilterBySearchName(ref priceRuleList);

            FilterByBillTo(ref priceRuleList);

            FilterByBillType(ref priceRuleList);

            FilterByPayer(ref priceRuleList);

            FilterByClient(ref priceRuleList);

            // The query is still deferred here. It only runs when BtnCopy_Click calls ToList.
            return priceRuleList;
        }

        /// <summary>
        /// Inserts the price rules that can be inserted and collects the conflicts of the rest,
        /// overwriting the repeated prices when requested
        /// </summary>
        /// <param name="sourcePrices">List of PriceRuleDTO to copy</param>
        /// <returns>Result of the copy for each price rule id</returns> 
        private Dictionary<int, SummaryResult> VerifyConflictRule(IEnumerable<PriceRuleDTO> sourcePrices)
        {
            // A separate service instance is used. Its RulesConflictDetails is read right after a
            // failed CanInsertOrUpdate on the same instance, so the check and the read must stay
            // paired in this order.
            var priceRuleServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>();
            // Maps each rule id to its outcome. Inserted ids get Success, updated existing ids get
            // Overwritten, and other conflicting ids get whatever
            // CopierResultsUtils.AddToConflictDictionary records.
            var existingPrices = new Dictionary<int, SummaryResult>();
            // Holds the ids inserted in this run. Conflicts that point at these ids are skipped,
            // so copies from the same batch never report or overwrite one another.
            var insertedIds = new List<int>();

            foreach (var priceRule in sourcePrices)
            {
                // When the check passes, the copy is inserted as a new rule and its returned id is
                // recorded as Success. Otherwise the conflict details from this check are
                // processed.
                if (priceRuleServices.CanInsertOrUpdate(priceRule, true))
                {
                    var id = priceRuleServices.Insert(priceRule);
                    existingPrices.Add(id, SummaryResult.Success);
                    insertedIds.Add(id);
                }
                else
                {
                    // Each entry pairs an existing rule id with a ComparisonResult. Entries that
                    // point at rules inserted earlier in this loop are ignored.
                    foreach (var priceConflictRule in priceRuleServices.RulesConflictDetails.Where(c => !insertedIds.Contains(c.Key)))
                    {
                        // An existing rule is overwritten only when the conflict is Repeated and
                        // the replace checkbox is checked. Any other comparison, or any conflict
                        // while the box is unchecked, is only recorded, and the existing rule
                        // stays unchanged.
                        if (priceConflictRule.Value != ComparisonResult.Repeated || !chkReplaceConflicts.Checked)
                        {
                            existingPrices = CopierResultsUtils.AddToConflictDictionary(existingPrices, priceConflictRule.Key, priceConflictRule.Value);
                            continue;
                        }

                        // Overwriting copies only Price and EffectiveDate onto the existing rule
                        // and keeps all its other fields. The conflicting copy itself is never
                        // inserted.
                        var updateRule = priceRuleServices.GetById(priceConflictRule.Key);
                        updateRule.Price = priceRule.Price;
                        updateRule.EffectiveDate = priceRule.EffectiveDate;

                        priceRuleServices.Update(updateRule);
                        // The indexer is used instead of Add, so an id that is already recorded is
                        // replaced rather than throwing. For example, if two copies are both
                        // Repeated against existing rule 40, rule 40 is updated twice and ends up
                        // Overwritten once in the dictionary.
                        existingPrices[updateRule.Id] = SummaryResult.Overwritten;
                    }
                }
            }
            return existingPrices;
        }

        /// <summary>
        /// Filters the priceRuleList by the name typed in the source name box.
        /// </summary>
        /// <param name="priceRuleList">Query of PriceRule objects</param>
        private void FilterBySearchName(ref IQueryable<PriceRuleDTO> priceRuleList)
        {
            // The text is trimmed, so a blank or whitespace-only box applies no name filter.
            // Otherwise only rules whose Name contains the text as a substring remain.
            var SearchName = txtSourceName.Text.Trim();
            if (!SearchName.Equals(string.Empty))
                priceRuleList = priceRuleList.Where(p => p.Name.Contains(SearchName));
        }

        /// <summary>
        /// Filters the priceRuleList by the Bill to parameters.
        /// </summary>
        /// <param name="priceRuleList">Query of PriceRule objects</param>
        private void FilterByBillTo(ref IQueryable<PriceRuleDTO> priceRuleList)
        {
            // A null EditValue means no bill-to filter at all. Otherwise exactly one flag is
            // tested, and any value other than the first two compared strings falls through to
            // BillToPatient.
            if (rgSourceBillTo.EditValue == null)
                return;

            var billTo = (string)rgSourceBillTo.EditValue;
            if (billTo == ResourceStrings.GetString2(258426))
                priceRuleList = priceRuleList.Where(p => p.BillToInsurance);
            else if (billTo == ResourceStrings.GetString2(147337))
                priceRuleList = priceRuleList.Where(p => p.BillToClient);
            else
                priceRuleList = priceRuleList.Where(p => p.BillToPatient);
        }

        /// <summary>
        /// Filters the priceRuleList by the Bill Types in the parameters.
        /// </summary>
        /// <param name="priceRuleList">Query of PriceRule objects</param>
        private void FilterByBillType(ref IQueryable<PriceRuleDTO> priceRuleList)
        {
            // Skipped when the lookup is disabled, even if a value is still selected. A selected
            // bill type also keeps rules flagged AllBillTypes; for example, with bill type 3
            // selected, rules listing 3 or covering all bill types both pass.
            if (!lkpSourceBillType.Enabled || !lkpSourceBillType.SelectedId.HasValue)
                return;

            var billTypeId = lkpSourceBillType.SelectedId.Value;
            priceRuleList = priceRuleList.Where(p => p.BillTypes.Contains(billTypeId) || p.AllBillTypes);
        }

        /// <summary>
        /// Filters the priceRuleList by the Payers in the parameters.
        /// </summary>
        /// <param name="priceRuleList">Query of PriceRule objects</param>
        private void FilterByPayer(ref IQueryable<PriceRuleDTO> priceRuleList)
        {
            // Follows the same rule as the bill type filter. With payer 7 selected, rules whose
            // Payers contain 7 or that have AllPayers set remain; with the lookup disabled or
            // empty, payers are not filtered.
            if (!lkpSourcePayer.Enabled || !lkpSourcePayer.SelectedId.HasValue)
                return;

            var payerId = lkpSourcePayer.SelectedId.Value;
            priceRuleList = priceRuleList.Where(p => p.Payers.Contains(payerId) || p.AllPayers);
        }

        /// <summary>
        /// Filters the priceRuleList by the Clients in the parameters.
        /// </summary>
        /// <param name="priceRuleList">Query of PriceRule objects</param>
        private void FilterByClient(ref IQueryable<PriceRuleDTO> priceRuleList)
        {
            // Unlike the bill type and payer filters, this one does not check Enabled. It applies
            // whenever a client id is selected, and keeps rules listing that client or flagged
            // AllClients.
            if (this.lkpSourceClient.SelectedId.HasValue)
            {
                var clientId = lkpSourceClient.SelectedId.Value;
                priceRuleList = priceRuleList.Where(p => p.Clients.Contains(clientId) || p.AllClients);
            }
        }

        /// <summary>
        /// Returns a new list of PriceRuleDTO built from the source rules with the target parameters
        /// </summary>
        /// <param name="sourcePrices">List of PriceRuleDTO</param>
        /// <returns>List of PriceRuleDTO for the destination</returns>
        private IEnumerable<PriceRuleDTO> GetAvailableSourcePriceRuleList(IEnumerable<PriceRuleDTO> sourcePrices)
        {
            // Builds one new DTO per source rule. Id is not copied from the source, while the
            // prices, dates, linked item ids and patient settings are.
            var availablePrices = new List<PriceRuleDTO>();

            foreach (var price in sourcePrices)
            {
                var originalPrice = price;
                // A non-blank target name replaces every copy's name, and the untrimmed text is
                // stored. Each bill-to flag is true only when the target EditValue equals its
                // compared string, so a null value leaves all three false.
                var tmppriceRule = new PriceRuleDTO
                {
                    Name = !txtTargetName.Text.Trim().Equals(string.Empty) ? txtTargetName.Text : originalPrice.Name,
                    BillToInsurance = (string)this.rgTargetBillTo.EditValue == ResourceStrings.GetString2(258426),
                    BillToClient = (string)this.rgTargetBillTo.EditValue == ResourceStrings.GetString2(147337),
                    BillToPatient = (string)this.rgTargetBillTo.EditValue == ResourceStrings.GetString2(152077),
                    Price = originalPrice.Price,
                    Charge = originalPrice.Charge,
                    EffectiveDate = originalPrice.EffectiveDate,
                    Active = originalPrice.Active,
                    TestId = originalPrice.TestId,
                    AdditionalFeeId = originalPrice.AdditionalFeeId,
                    ProcedureId = originalPrice.ProcedureId,
                    TravelFeeId = originalPrice.TravelFeeId,
                    OrganismId = originalPrice.OrganismId,
                    SensitivityId = originalPrice.SensitivityId,
                    AllPatients = originalPrice.AllPatients,
                    Patients = originalPrice.Patients
                };

                // Comments are carried over only when the checkbox is checked. Otherwise the copy
                // keeps the DTO's default Comments.
                if (this.chkComments.Checked)
                    tmppriceRule.Comments = originalPrice.Comments;

                // A selected target bill type replaces the source bill types with that single id.
                // AllBillTypes is false in both branches, so with no enabled target bill type the
                // copy gets an empty bill type list.
                if (lkpTargetBillType.Enabled && lkpTargetBillType.SelectedId.HasValue)
                {
                    tmppriceRule.AllBillTypes = false;
                    tmppriceRule.BillTypes = new List<int> { lkpTargetBillType.SelectedId.Value };
                }
                else
                {
                    tmppriceRule.AllBillTypes = false;
                    tmppriceRule.BillTypes = new List<int>();
                }

                // A selected, enabled target payer becomes the copy's only payer. Otherwise the
                // copy gets an empty payer list with AllPayers false, as the branch shows.
                if (lkpTargetPayer.Enabled && lkpTargetPayer.SelectedId.HasValue)
                {
                    tmppriceRule.AllPayers = false;
                    tmppriceRule.Payers = new List<int> { lkpTargetPayer.SelectedId.Value };
                }
                else
                {
                    tmppriceRule.AllPayers = false;
                    tmppriceRule.Payers = new List<int>();
                }

                // With no target client the copy covers all clients through an empty list. With
                // target client 12 it gets Clients [12] and AllClients false.
                if (lkpTargetClient.SelectedId.HasValue)
                {
                    tmppriceRule.AllClients = false;
                    tmppriceRule.Clients = new List<int> { lkpTargetClient.SelectedId.Value };
                }
                else
                {
                    tmppriceRule.AllClients = true;
                    tmppriceRule.Clients = new List<int>();
                }

                availablePrices.Add(tmppriceRule);
            }

            return availablePrices;
        }

        /// <summary>
        /// Handles the selected index changed event of the source bill to radio group.
        /// </summary>
        private void RgSourceBillTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The EditValue string decides which source lookups are enabled and required. There
            // are three known values, and anything else, including null, disables and un-requires
            // all three lookups. In the BillToInsurance branch the payer follows _sourceHasPayers,
            // and the client is required only when no target client is selected.
            var billTo = (string)this.rgSourceBillTo.EditValue;
            if (billTo == ResourceStrings.GetString2(258426))
            {
                this.lkpSourceBillType.Enabled = true;
                this.lkpSourcePayer.Enabled = this._sourceHasPayers;
                this.lkpSourceClient.Enabled = true;
                this.lblSourceBillType.BadgeVisible = true;
                this.lblSourcePayer.BadgeVisible = this._sourceHasPayers;
                this.lblSourceClient.BadgeVisible = !this.lkpTargetClient.SelectedId.HasValue;
            }
            else if (billTo == ResourceStrings.GetString2(147337))
            {
                this.lkpSourceBillType.Enabled = false;
                this.lkpSourcePayer.Enabled = false;
                this.lkpSourceClient.Enabled = true;
                this.lblSourceBillType.BadgeVisible = false;
                this.lblSourcePayer.BadgeVisible = false;
                this.lblSourceClient.BadgeVisible = true;
            }
            else if (billTo == ResourceStrings.GetString2(152077))
            {
                this.lkpSourceBillType.Enabled = false;
                this.lkpSourcePayer.Enabled = false;
                this.lkpSourceClient.Enabled = true;
                this.lblSourceBillType.BadgeVisible = false;
                this.lblSourcePayer.BadgeVisible = false;
                this.lblSourceClient.BadgeVisible = true;
            }
            else
            {
                this.lkpSourceBillType.Enabled = false;
                this.lkpSourcePayer.Enabled = false;
                this.lkpSourceClient.Enabled = false;
                this.lblSourceBillType.BadgeVisible = false;
                this.lblSourcePayer.BadgeVisible = false;
                this.lblSourceClient.BadgeVisible = false;
            }
        }

        /// <summary>
        /// Handles the selected index changed event of the target bill to radio group.
        /// </summary>
        private void RgTargetBillTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Target mirror of the source handler. It compares against the same three strings and
            // uses _targetHasPayers for the payer lookup.
            var billTo = (string)this.rgTargetBillTo.EditValue;
            if (billTo == ResourceStrings.GetString2(258426))
            {
                this.lkpTargetBillType.Enabled = true;
                this.lkpTargetPayer.Enabled = this._targetHasPayers;
                this.lkpTargetClient.Enabled = true;
                this.lblTargetBillType.BadgeVisible = true;
                this.lblTargetPayer.BadgeVisible = this._targetHasPayers;
                this.lblTargetClient.BadgeVisible = this.lkpSourceClient == null;
            }
            else if (billTo == ResourceStrings.GetString2(147337))
            {
                this.lkpTargetBillType.Enabled = false;
                this.lkpTargetPayer.Enabled = false;
                this.lkpTargetClient.Enabled = true;
                this.lblTargetBillType.BadgeVisible = false;
                this.lblTargetPayer.BadgeVisible = false;
                this.lblTargetClient.BadgeVisible = true;
            }
            else if (billTo == ResourceStrings.GetString2(152077))
            {
                this.lkpTargetBillType.Enabled = false;
                this.lkpTargetPayer.Enabled = false;
                this.lkpTargetClient.Enabled = true;
                this.lblTargetBillType.BadgeVisible = false;
                this.lblTargetPayer.BadgeVisible = false;
                this.lblTargetClient.BadgeVisible = true;
            }
            else
            {
                this.lkpTargetBillType.Enabled = false;
                this.lkpTargetPayer.Enabled = false;
                this.lkpTargetClient.Enabled = false;
                this.lblTargetBillType.BadgeVisible = false;
                this.lblTargetPayer.BadgeVisible = false;
                this.lblTargetClient.BadgeVisible = false;
            }
        }

        /// <summary>
        /// Loads the payers of the selected bill type into the payer lookup
        /// </summary>
        private void LoadBillTypePayers(SearchLookUpControl billTypeLookup, SearchLookUpControl payerLookup, bool isSource)
        {
            // The splash covers the service calls. It is closed at the end of the method after
            // whichever branch ran.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(352038), false, false, ParentFormState.Locked);

            // Clearing the bill type disables and resets the payer lookup through
            // ModifyPayersControlState.
            if (billTypeLookup.SelectedId.HasValue)
            {
                var id = billTypeLookup.SelectedId.Value;
                var bt = _billTypeService.GetById(id);

                // The payer lookup is enabled only when the bill type is multi-payer and lists at
                // least one payer id. A single-payer bill type, or a multi-payer one with an empty
                // list, resets it instead.
                if (!bt.MultiplePayer)
                    ModifyPayersControlState(payerLookup, isSource);
                else
                {
                    var payers = bt.Payers.ToList();
                    if (!payers.Any())
                        ModifyPayersControlState(payerLookup, isSource);
                    else
                    {
                        // Limits the lookup to payers whose id appears on the bill type and that
                        // are Active. For example, if payer ids 4 and 9 are listed and 9 is
                        // inactive, only 4 is offered.
                        var data = _payerService.GetAll().Where(c => payers.Contains(c.Id) && c.Active);
                        if (isSource)
                        {
                            this.lblSourcePayer.BadgeVisible = true;
                            this._sourceHasPayers = true;
                        }
                        else
                        {
                            this.lblTargetPayer.BadgeVisible = true;
                            this._targetHasPayers = true;
                        }

                        // CancelEdit runs before the new query is applied, which is the same call
                        // ModifyPayersControlState uses to reset the lookup.
                        payerLookup.CancelEdit();
                        payerLookup.ApplyQuery(data);
                        payerLookup.Refresh();
                        payerLookup.Enabled = true;
                    }
                }
            }
            else
                ModifyPayersControlState(payerLookup, isSource);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Disables and clears the payer lookup and marks the payer as not required
        /// </summary>
        private void ModifyPayersControlState(SearchLookUpControl payerLookup, bool isSource)
        {
            // Clearing the flag means that a later switch to the BillToInsurance option keeps this
            // side's payer lookup disabled and not required.
            if (isSource)
            {
                this.lblSourcePayer.BadgeVisible = false;
                this._sourceHasPayers = false;
            }
            else
            {
                this.lblTargetPayer.BadgeVisible = false;
                this._targetHasPayers = false;
            }

            payerLookup.Enabled = false;
            payerLookup.CancelEdit();
        }

        /// <summary>
        /// A lookup is checked only while its label badge is visible, and the radio, bill type and
        /// client handlers keep those badges up to date. Each failure sets its own error and the
        /// method keeps going, so every missing field is flagged together. Errors from an earlier
        /// attempt are cleared first.
        /// </summary>
        private bool ValidateForm()
        {
            ClearErrors();
            var isValid = true;
            if (rgSourceBillTo.EditValue == null)
            {
                SetFieldError(rgSourceBillTo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValid = false;
            }

            if (rgTargetBillTo.EditValue == null)
            {
                SetFieldError(rgTargetBillTo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValid = false;
            }

            if (lblSourceBillType.BadgeVisible)
            {
                if (!lkpSourceBillType.SelectedId.HasValue)
                {
                    SetFieldError(lkpSourceBillType, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (lblTargetBillType.BadgeVisible)
            {
                if (!lkpTargetBillType.SelectedId.HasValue)
                {
                    SetFieldError(lkpTargetBillType, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (lblSourcePayer.BadgeVisible)
            {
                if (!lkpSourcePayer.SelectedId.HasValue)
                {
                    SetFieldError(lkpSourcePayer, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (lblTargetPayer.BadgeVisible)
            {
                if (!lkpTargetPayer.SelectedId.HasValue)
                {
                    SetFieldError(lkpTargetPayer, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (lblSourceClient.BadgeVisible)
            {
                if (!lkpSourceClient.SelectedId.HasValue)
                {
                    SetFieldError(lkpSourceClient, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (lblTargetClient.BadgeVisible)
            {
                if (!lkpTargetClient.SelectedId.HasValue)
                {
                    SetFieldError(lkpTargetClient, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Covers every control that ValidateForm can flag, so no old error icon is left behind.
        /// </summary>
        private void ClearErrors()
        {
            ClearFieldError(this.rgSourceBillTo);
            ClearFieldError(this.rgTargetBillTo);
            ClearFieldError(this.lkpSourceBillType);
            ClearFieldError(this.lkpTargetBillType);
            ClearFieldError(this.lkpSourcePayer);
            ClearFieldError(this.lkpTargetPayer);
            ClearFieldError(this.lkpSourceClient);
            ClearFieldError(this.lkpTargetClient);
        }

        /// <summary>
        /// Returns the inputs to their opening state. The payer lookups are disabled again,
        /// matching LoadProperties, and both checkboxes are cleared so neither comments nor
        /// overwrites carry over.
        /// </summary>
        private void CleanFilters()
        {
            ClearErrors();
            this.txtSourceName.Text = string.Empty;
            this.txtTargetName.Text = string.Empty;
            this.rgSourceBillTo.EditValue = null;
            this.rgTargetBillTo.EditValue = null;
            this.rgSourceBillTo.SelectedIndex = 0;
            this.rgTargetBillTo.SelectedIndex = 0;
            this.lkpSourceBillType.CancelEdit();
            this.lkpTargetBillType.CancelEdit();
            this.lkpSourcePayer.CancelEdit();
            this.lkpTargetPayer.CancelEdit();
            this.lkpSourcePayer.Enabled = false;
            this.lkpTargetPayer.Enabled = false;
            this.lkpSourceClient.CancelEdit();
            this.lkpTargetClient.CancelEdit();
            this.chkComments.Checked = false;
            this.chkReplaceConflicts.Checked = false;
        }

        /// <summary>
        /// The rule is the same for both sides. For example, with source client 5 and no target
        /// client, both badges appear, and ValidateForm then requires a target client too.
        /// </summary>
        private void SetPriceUpdates()
        {
            if (this.lkpSourceClient.SelectedId.HasValue || this.lkpTargetClient.SelectedId.HasValue)
            {
                this.lblSourceClient.BadgeVisible = true;
                this.lblTargetClient.BadgeVisible = true;
            }
            else
            {
                this.lblSourceClient.BadgeVisible = false;
                this.lblTargetClient.BadgeVisible = false;
            }
        }

        /// <summary>
        /// Shows a form with the results of the copier form
        /// </summary>
        private void ShowResultsForm(Dictionary<int, SummaryResult> conflictResults)
        {
            // The results window is built under a splash and then shown modeless, so the copier
            // stays usable while the results are open.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(351999), false, false, ParentFormState.Locked);
            
            var copierResultsForm = new CopierResultsForm(conflictResults, typeof(BillingGridFilters));
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(copierResultsForm, this, false, true);
        }

        /// <summary>
        /// When disposing, releases the designer components, the client lookup and the bill type
        /// service before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _clientRepository?.Dispose();
                (_billTypeService as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and the two bill-to radio groups, then wires their
        /// SelectedIndexChanged handlers. The radio item values come from the form resources, while
        /// the handlers and filters compare EditValue with ResourceStrings values. The two sources
        /// must match, or every bill-to choice falls into the fallback branches.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PriceRuleForm));
            this.grpSource = new GroupControl();
            this.rgSourceBillTo = new RadioGroup();
            this.lblSourceBillTo = new LabeledStatusBox();
            this.lkpSourceClient = new SearchLookUpControl();
            this.lkpSourcePayer = new SearchLookUpControl();
            this.lkpSourceBillType = new SearchLookUpControl();
            this.lblSourceClient = new LabeledStatusBox();
            this.lblSourcePayer = new LabeledStatusBox();
            this.lblSourceBillType = new LabeledStatusBox();
            this.txtSourceName = new MaskedTextEditor();
            this.lblSourceName = new LabeledStatusBox();
            this.grpTarget = new GroupControl();
            this.rgTargetBillTo = new RadioGroup();
            this.lblTargetBillTo = new LabeledStatusBox();
            this.chkComments = new CheckEdit();
            this.lkpTargetClient = new SearchLookUpControl();
            this.lkpTargetBillType = new SearchLookUpControl();
            this.lkpTargetPayer = new SearchLookUpControl();
            this.lblTargetBillType = new LabeledStatusBox();
            this.lblTargetPayer = new LabeledStatusBox();
            this.lblTargetClient = new LabeledStatusBox();
            this.lblTargetName = new LabeledStatusBox();
            this.txtTargetName = new MaskedTextEditor();
            this.btnCopy = new SimpleButton();
            this.btnCleanFilter = new SimpleButton();
            this.chkReplaceConflicts = new CheckEdit();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            ((ISupportInitialize)this.grpSource).BeginInit();
            this.grpSource.SuspendLayout();
            ((ISupportInitialize)this.rgSourceBillTo.Properties).BeginInit();
            ((ISupportInitialize)this.grpTarget).BeginInit();
            this.grpTarget.SuspendLayout();
            ((ISupportInitialize)this.rgTargetBillTo.Properties).BeginInit();
            ((ISupportInitialize)this.chkComments.Properties).BeginInit();
            ((ISupportInitialize)this.chkReplaceConflicts.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.HeaderPanel, ResourceStrings.GetString2(136181));
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.rgSourceBillTo);
            this.grpSource.Controls.Add(this.lblSourceBillTo);
            this.grpSource.Controls.Add(this.lkpSourceClient);
            this.grpSource.Controls.Add(this.lkpSourcePayer);
            this.grpSource.Controls.Add(this.lkpSourceBillType);
            this.grpSource.Controls.Add(this.lblSourceClient);
            this.grpSource.Controls.Add(this.lblSourcePayer);
            this.grpSource.Controls.Add(this.lblSourceBillType);
            resources.ApplyResources(this.grpSource, ResourceStrings.GetString2(315929));
            this.grpSource.Name = ResourceStrings.GetString2(315929);
            // 
            // rgSourceBillTo
            // 
            resources.ApplyResources(this.rgSourceBillTo, ResourceStrings.GetString2(352081));
            this.rgSourceBillTo.Name = ResourceStrings.GetString2(352081);
            this.rgSourceBillTo.Properties.Appearance.FontSizeDelta = (int)resources.GetObject(ResourceStrings.GetString2(352122));
            this.rgSourceBillTo.Properties.Appearance.Options.UseFont = true;
            this.rgSourceBillTo.Properties.BorderStyle = BorderStyles.NoBorder;
            this.rgSourceBillTo.Properties.Columns = 3;
            this.rgSourceBillTo.Properties.ItemHorzAlignment = RadioItemHorzAlignment.Far;
            this.rgSourceBillTo.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(resources.GetString(ResourceStrings.GetString2(352235)), resources.GetString(ResourceStrings.GetString2(352310))),
                new RadioGroupItem(resources.GetString(ResourceStrings.GetString2(352387)), resources.GetString(ResourceStrings.GetString2(352464))),
                new RadioGroupItem(resources.GetString(ResourceStrings.GetString2(352541)), resources.GetString(ResourceStrings.GetString2(352618)))
            });
            this.rgSourceBillTo.SelectedIndexChanged += new EventHandler(this.RgSourceBillTo_SelectedIndexChanged);
            // 
            // lblSourceBillTo
            // 
            this.lblSourceBillTo.LabelText = ResourceStrings.GetString2(151131);
            resources.ApplyResources(this.lblSourceBillTo, ResourceStrings.GetString2(158997));
            this.lblSourceBillTo.Name = ResourceStrings.GetString2(158997);
            this.lblSourceBillTo.BadgeVisible = true;
            this.lblSourceBillTo.TabStop = false;
            // 
            // lkpSourceClient
            // 
            resources.ApplyResources(this.lkpSourceClient, ResourceStrings.GetString2(352695));
            this.lkpSourceClient.DesignTimeElementType = null;
            this.lkpSourceClient.SelectedId = null;
            this.lkpSourceClient.Name = ResourceStrings.GetString2(352695);
            // 
            // lkpSourcePayer
            // 
            resources.ApplyResources(this.lkpSourcePayer, ResourceStrings.GetString2(352728));
            this.lkpSourcePayer.DesignTimeElementType = null;
            this.lkpSourcePayer.SelectedId = null;
            this.lkpSourcePayer.Name = ResourceStrings.GetString2(352728);
            // 
            // lkpSourceBillType
            // 
            resources.ApplyResources(this.lkpSourceBillType, ResourceStrings.GetString2(352759));
            this.lkpSourceBillType.DesignTimeElementType = null;
            this.lkpSourceBillType.SelectedId = null;
            this.lkpSourceBillType.Name = ResourceStrings.GetString2(352759);
            // 
            // lblSourceClient
            // 
            this.lblSourceClient.LabelText = ResourceStrings.GetString2(147337);
            resources.ApplyResources(this.lblSourceClient, ResourceStrings.GetString2(352796));
            this.lblSourceClient.Name = ResourceStrings.GetString2(352796);
            this.lblSourceClient.BadgeVisible = false;
            this.lblSourceClient.TabStop = false;
            // 
            // lblSourcePayer
            // 
            this.lblSourcePayer.LabelText = ResourceStrings.GetString2(168884);
            resources.ApplyResources(this.lblSourcePayer, ResourceStrings.GetString2(352827));
            this.lblSourcePayer.Name = ResourceStrings.GetString2(352827);
            this.lblSourcePayer.BadgeVisible = false;
            this.lblSourcePayer.TabStop = false;
            // 
            // lblSourceBillType
            // 
            this.lblSourceBillType.LabelText = ResourceStrings.GetString2(151146);
            resources.ApplyResources(this.lblSourceBillType, ResourceStrings.GetString2(352856));
            this.lblSourceBillType.Name = ResourceStrings.GetString2(352856);
            this.lblSourceBillType.BadgeVisible = false;
            this.lblSourceBillType.TabStop = false;
            // 
            // txtSourceName
            // 
            resources.ApplyResources(this.txtSourceName, ResourceStrings.GetString2(352891));
            this.txtSourceName.Name = ResourceStrings.GetString2(352891);
            // 
            // lblSourceName
            // 
            this.lblSourceName.LabelText = ResourceStrings.GetString2(160931);
            resources.ApplyResources(this.lblSourceName, ResourceStrings.GetString2(352916));
            this.lblSourceName.Name = ResourceStrings.GetString2(352916);
            this.lblSourceName.BadgeVisible = false;
            this.lblSourceName.TabStop = false;
            // 
            // grpTarget
            // 
            this.grpTarget.Controls.Add(this.rgTargetBillTo);
            this.grpTarget.Controls.Add(this.lblTargetBillTo);
            this.grpTarget.Controls.Add(this.chkComments);
            this.grpTarget.Controls.Add(this.lkpTargetClient);
            this.grpTarget.Controls.Add(this.lkpTargetBillType);
            this.grpTarget.Controls.Add(this.lkpTargetPayer);
            this.grpTarget.Controls.Add(this.lblTargetBillType);
            this.grpTarget.Controls.Add(this.lblTargetPayer);
            this.grpTarget.Controls.Add(this.lblTargetClient);
            resources.ApplyResources(this.grpTarget, ResourceStrings.GetString2(352943));
            this.grpTarget.Name = ResourceStrings.GetString2(352943);
            // 
            // rgTargetBillTo
            // 
            resources.ApplyResources(this.rgTargetBillTo, ResourceStrings.GetString2(352958));
            this.rgTargetBillTo.Name = ResourceStrings.GetString2(352958);
            this.rgTargetBillTo.Properties.Appearance.FontSizeDelta = (int)resources.GetObject(ResourceStrings.GetString2(352995));
            this.rgTargetBillTo.Properties.Appearance.Options.UseFont = true;
            this.rgTargetBillTo.Properties.BorderStyle = BorderStyles.NoBorder;
            this.rgTargetBillTo.Properties.Columns = 3;
            this.rgTargetBillTo.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(resources.GetString(ResourceStrings.GetString2(353104)), resources.GetString(ResourceStrings.GetString2(353175))),
                new RadioGroupItem(resources.GetString(ResourceStrings.GetString2(353248)), resources.GetString(ResourceStrings.GetString2(353321))),
                new RadioGroupItem(resources.GetString(ResourceStrings.GetString2(353394)), resources.GetString(ResourceStrings.GetString2(353467)))
            });
            this.rgTargetBillTo.SelectedIndexChanged += new EventHandler(this.RgTargetBillTo_SelectedIndexChanged);
            // 
            // lblTargetBillTo
            // 
            this.lblTargetBillTo.LabelText = ResourceStrings.GetString2(151131);
            resources.ApplyResources(this.lblTargetBillTo, ResourceStrings.GetString2(158894));
            this.lblTargetBillTo.Name = ResourceStrings.GetString2(158894);
            this.lblTargetBillTo.BadgeVisible = true;
            this.lblTargetBillTo.TabStop = false;
            // 
            // chkComments
            // 
            resources.ApplyResources(this.chkComments, ResourceStrings.GetString2(353540));
            this.chkComments.Name = ResourceStrings.GetString2(353540);
            this.chkComments.Properties.Caption = resources.GetString(ResourceStrings.GetString2(353567));
            // 
            // lkpTargetClient
            // 
            resources.ApplyResources(this.lkpTargetClient, ResourceStrings.GetString2(353632));
            this.lkpTargetClient.DesignTimeElementType = null;
            this.lkpTargetClient.SelectedId = null;
            this.lkpTargetClient.Name = ResourceStrings.GetString2(353632);
            // 
            // lkpTargetBillType
            // 
            resources.ApplyResources(this.lkpTargetBillType, ResourceStrings.GetString2(353661));
            this.lkpTargetBillType.DesignTimeElementType = null;
            this.lkpTargetBillType.SelectedId = null;
            this.lkpTargetBillType.Name = ResourceStrings.GetString2(353661);
            // 
            // lkpTargetPayer
            // 
            resources.ApplyResources(this.lkpTargetPayer, ResourceStrings.GetString2(353694));
            this.lkpTargetPayer.DesignTimeElementType = null;
            this.lkpTargetPayer.SelectedId = null;
            this.lkpTargetPayer.Name = ResourceStrings.GetString2(353694);
            // 
            // lblTargetBillType
            // 
            this.lblTargetBillType.LabelText = ResourceStrings.GetString2(151146);
            resources.ApplyResources(this.lblTargetBillType, ResourceStrings.GetString2(353721));
            this.lblTargetBillType.Name = ResourceStrings.GetString2(353721);
            this.lblTargetBillType.BadgeVisible = false;
            this.lblTargetBillType.TabStop = false;
            // 
            // lblTargetPayer
            // 
            this.lblTargetPayer.LabelText = ResourceStrings.GetString2(168884);
            resources.ApplyResources(this.lblTargetPayer, ResourceStrings.GetString2(353752));
            this.lblTargetPayer.Name = ResourceStrings.GetString2(353752);
            this.lblTargetPayer.BadgeVisible = false;
            this.lblTargetPayer.TabStop = false;
            // 
            // lblTargetClient
            // 
            this.lblTargetClient.LabelText = ResourceStrings.GetString2(147337);
            resources.ApplyResources(this.lblTargetClient, ResourceStrings.GetString2(353777));
            this.lblTargetClient.Name = ResourceStrings.GetString2(353777);
            this.lblTargetClient.BadgeVisible = false;
            this.lblTargetClient.TabStop = false;
            // 
            // lblTargetName
            // 
            this.lblTargetName.LabelText = ResourceStrings.GetString2(160931);
            resources.ApplyResources(this.lblTargetName, ResourceStrings.GetString2(353804));
            this.lblTargetName.Name = ResourceStrings.GetString2(353804);
            this.lblTargetName.BadgeVisible = false;
            this.lblTargetName.TabStop = false;
            // 
            // txtTargetName
            // 
            resources.ApplyResources(this.txtTargetName, ResourceStrings.GetString2(353827));
            this.txtTargetName.Name = ResourceStrings.GetString2(353827);
            // 
            // btnCopy
            // 
            this.btnCopy.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(353848));
            resources.ApplyResources(this.btnCopy, ResourceStrings.GetString2(264814));
            this.btnCopy.Name = ResourceStrings.GetString2(264814);
            // 
            // btnCleanFilter
            // 
            this.btnCleanFilter.ImageOptions.Image = Resources.reset_oclimg16;
            resources.ApplyResources(this.btnCleanFilter, ResourceStrings.GetString2(108433));
            this.btnCleanFilter.Name = ResourceStrings.GetString2(108433);
            // 
            // chkReplaceConflicts
            // 
            resources.ApplyResources(this.chkReplaceConflicts, ResourceStrings.GetString2(353901));
            this.chkReplaceConflicts.Name = ResourceStrings.GetString2(353901);
            this.chkReplaceConflicts.Properties.Caption = resources.GetString(ResourceStrings.GetString2(353930));
            // 
            // PriceRuleForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this, ResourceStrings.GetString2(353997));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkReplaceConflicts);
            this.Controls.Add(this.txtSourceName);
            this.Controls.Add(this.lblTargetName);
            this.Controls.Add(this.btnCleanFilter);
            this.Controls.Add(this.txtTargetName);
            this.Controls.Add(this.grpTarget);
            this.Controls.Add(this.grpSource);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.lblSourceName);
            this.Name = ResourceStrings.GetString2(354008);
            this.Controls.SetChildIndex(this.lblSourceName, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.btnCopy, 0);
            this.Controls.SetChildIndex(this.grpSource, 0);
            this.Controls.SetChildIndex(this.grpTarget, 0);
            this.Controls.SetChildIndex(this.txtTargetName, 0);
            this.Controls.SetChildIndex(this.btnCleanFilter, 0);
            this.Controls.SetChildIndex(this.lblTargetName, 0);
            this.Controls.SetChildIndex(this.txtSourceName, 0);
            this.Controls.SetChildIndex(this.chkReplaceConflicts, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            ((ISupportInitialize)this.grpSource).EndInit();
            this.grpSource.ResumeLayout(false);
            ((ISupportInitialize)this.rgSourceBillTo.Properties).EndInit();
            ((ISupportInitialize)this.grpTarget).EndInit();
            this.grpTarget.ResumeLayout(false);
            ((ISupportInitialize)this.rgTargetBillTo.Properties).EndInit();
            ((ISupportInitialize)this.chkComments.Properties).EndInit();
            ((ISupportInitialize)this.chkReplaceConflicts.Properties).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
