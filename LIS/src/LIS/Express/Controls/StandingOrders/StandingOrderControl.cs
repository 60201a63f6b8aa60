/*
 * A DevExpress control that lists standing orders in an editable grid with a comments button and
 * three quantity buttons beside it. The constructor sets up the requisition header. It stops early
 * in the designer, and otherwise resolves the provider service and then wires up the grid and the
 * comments. Grid events go to their handlers, and a reload always goes through OnLoadAsync. The
 * field standingOrderFilter is created in ConfigureGrid and later read by the comment-save
 * handler, OnPatientChanged and UpdateButtonStates. It stays null in design mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using Resc = LIS.Properties.Resources;

namespace LIS.Express.Controls.StandingOrders
{
  public partial class StandingOrderControl : ExpressControlBase
  {
    private const string barItemAddName = "barItemAdd";
    private const string barItemFrequencyName = "barItemFrequency";
    private const string barItemCancelName = "barItemCancel";
    private const string barItemMoreOptionsName = "barItemMoreOptions";
    private const string barItemPoolName = "barItemPool";
    private const string barItemNotPoolName = "barItemNotPool";
    private const string barItemUpdatePatientInfoName = "barItemUpdatePatientInfo";
    private const string barItemCasesName = "barItemCases";
    private const string barItemDocumentsName = "barItemDocuments";
    private const string barItemNotificationName = "barItemNotification";
    private const string barItemNotNotificationName = "barItemNotNotification";
    private const string barItemOrderingPhysicianName = "barItemOrderingPhysician";
    /// <summary>
    /// Month/day/year followed by 12-hour time with an AM/PM marker.
    /// </summary>
    private const string dateTimeFormat = "MM/dd/yyyy hh:mm tt";

    private string commentsLabelText;
    private int patientId;
    /// <summary>
    /// Created once in the constructor and never reassigned.
    /// </summary>
    private readonly List<StandingOrderDTO> standingOrders;
    private GridEditor<StandingOrderDTO> standingOrderFilter;
    /// <summary>
    /// Stays null in design mode because the lookup happens after the designer check.
    /// </summary>
    private readonly IProviderService providerService;
    private TestPickerForm ownedComponent;
    private AdditionalCopiesDialog actionPanelState;
    private ContactFilterBuilder dialogState;
    private IContainer components;
    private ExpressOrderRequisitionHeader.ExpressOrderRequisitionHeader requisitionHeader;
    private PanelControl headerPanel;
    private PanelControl footerPanel;
    private LayoutControl layoutControl;
    private PanelControl commentsPanel;
    private CommentButton asyncTextControl;
    private PanelControl buttonPanel;
    private ExpressQuantityButton quantityButtonOne;
    private LayoutControlGroup layoutGroup;
    private LayoutControlItem addItem;
    private LayoutControlItem historyItem;
    private ExpressBackWithHistory.ExpressBackWithHistory backButton;
    private SimpleButton moreOptionsButton;
    private ExpressQuantityButton quantityButtonBottom;
    private ExpressQuantityButton quantityButtonMiddle;
    private ExpressGridEditEntity gridEdit;
    private PanelControl gridPanel;
    private ExpressPatientFinder.ExpressPatientFinder patientFinder;
    private LayoutControlItem patientItem;
    public event EventHandler<int> PatientChangedEvent;
    public event EventHandler RequisitionsModified;

    public StandingOrderControl()
    {
      InitializeComponent();
      requisitionHeader.ChangeStyle(Color.Black);
      requisitionHeader.SetHeaderType(HeaderType.StandingOrder);
      requisitionHeader.HideStatusControl();
      requisitionHeader.ClearAll();
      // When the header refreshes its patient, the orders for that patient are reloaded.
      requisitionHeader.PatientRefreshed += UpdatePatientOrders;
      backButton.Enabled = false;
      patientFinder.PatientHistoryEnabled = false;
      standingOrders = new List<StandingOrderDTO>();

      // In the designer no global configuration is read and the grid builder is not created, so
      // code that touches standingOrderFilter must only run at runtime.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
      providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
      ConfigureGrid();
      ConfigureComments();

    }

    private void ConfigureGrid()
    {
      // BuildToolbar is handed to the builder so the grid can construct its toolbar.
      standingOrderFilter = gridEdit.CreateGridBuilder<StandingOrderDTO>(BuildToolbar);

      // Four status filter entries, each with its text taken from a resource string.
      gridEdit.SetFilterItems
        (
          new List<EnumItem>
          {
            new EnumItem(ResourceStrings.GetString2(8854), null),
            new EnumItem(ResourceStrings.GetString2(185761), null),
            new EnumItem(ResourceStrings.GetString2(167691), null),
            new EnumItem(ResourceStrings.GetString2(6093), null),
          },
          3
        );

      // At first only rows that satisfy the IsActiveStatus predicate are shown.
      standingOrderFilter.AddFilters(new Func<StandingOrderDTO, bool>[] { DelegateCache.Instance.IsActiveStatus });

      // A filter change, a row selection and a reload request each go to their own handler.
      gridEdit.ValueChanged += ApplyStatusFilter;
      gridEdit.RowSelected += OnSelectionChanged;
      gridEdit.Reload += OnLoadAsync;
    }

    private void ConfigureComments()
    {
      var typeComment = asyncTextControl
        .WithTypeComment(TypeComment.TabComment)
        .WithInternalComment<StandingOrderInternalComment>(null);

      typeComment
        .WithOrdering<StandingOrder>(
          x => x.RequisitionComments,
          ResourceStrings.GetString2(376936),
          Resc.StandingOrderTooltipRemarkComments);

      // Every row in the grid is saved, not only the selected ones, and the rows are read when the
      // save happens rather than when the handler is attached.
      asyncTextControl.AfterSave += async (sender, e) => await SaveCommentsAsync(standingOrderFilter.GetRows().ToList());

      // The member path is built from the expression, so it follows any rename of
      // RequisitionComments.
      commentsLabelText = ExpressionHelper.GetExpressionPath<StandingOrder, string>
      (
        x => x.RequisitionComments
      );
    }

    private void OnPatientChanged(int iPatientId)
    {
      // Two columns are shown only when the patient id is positive, so 0 or a negative id hides
      // them. Subscribers are then told about the same id.
      standingOrderFilter.SetColumnsVisibility(iPatientId > 0, new[] { ResourceStrings.GetString2(376951), ResourceStrings.GetString2(376972) });
      PatientChangedEvent?.Invoke(this, iPatientId);
    }

    /// <summary>
    /// The second flag decides whether the grid accepts a new row. The first flag only clears the
    /// current selection when it is true.
    /// </summary>
    private void SetGridSelection(bool enabled = true, bool enableStandingOrderInternalComment = true)
    {
      gridEdit.AllowAddNewRow(enableStandingOrderInternalComment);
      if (enabled) gridEdit.UnSelectAllRow();
    }

    private void RaiseRequisitionsModified()
    {
      // Reloads the grid by calling the reload handler directly, with this control as the sender.
      OnLoadAsync(this, EventArgs.Empty);
    }

    private void UpdateButtonStates(List<StandingOrderDTO> orders)
    {
      var hasOrders = orders.Any();
      var hasPending = orders.Any(DelegateCache.Instance.IsPausedOrActive);
      // With zero or one order the selection counts as a single patient.
      var samePatient = true;

      if (orders.Count > 1)
      {
        var patientClientId = orders.First().PatientClientId;
        // Each order is compared with the first one. For example, client ids 7, 7, 9 make this
        // false.
        samePatient = orders.All(row => row.PatientClientId == patientClientId);
      }

      asyncTextControl.Enabled = hasOrders;
      quantityButtonOne.Enabled = hasOrders;
      quantityButtonMiddle.Enabled = hasOrders;
      quantityButtonBottom.Enabled = hasOrders;

      // Column visibility comes in three tiers. The first group needs orders from one patient with
      // none paused or active. The second needs orders with none paused or active. The third needs
      // only some orders. For example, two orders for one patient where one is active show only
      // the third group.
      standingOrderFilter.SetColumnsVisibility(hasOrders && samePatient && !hasPending, new[]
      {
        ResourceStrings.GetString2(377009),
        ResourceStrings.GetString2(377032)
      });
      standingOrderFilter.SetColumnsVisibility(hasOrders && !hasPending, new[]
      {
        ResourceStrings.GetString2(377061),
        ResourceStrings.GetString2(377094),
        ResourceStrings.GetString2(377121),
        ResourceStrings.GetString2(377160)
      });
      standingOrderFilter.SetColumnsVisibility(hasOrders, new[]
      {
        ResourceStrings.GetString2(377205),
        ResourceStrings.GetString2(377254),
        ResourceStrings.GetString2(160009),
        ResourceStrings.GetString2(160034)
      });

      // The comments are cleared and every counter is reset no matter which tiers are visible.
      // Each chained assignment sets TotalAmount to 0 and then SelectedAmount to 0.
      asyncTextControl.ClearComments();
      quantityButtonOne.SelectedAmount = quantityButtonOne.TotalAmount = 0;
      quantityButtonMiddle.SelectedAmount = quantityButtonMiddle.TotalAmount = 0;
      quantityButtonBottom.SelectedAmount = quantityButtonBottom.TotalAmount = 0;
    }
  }
}
