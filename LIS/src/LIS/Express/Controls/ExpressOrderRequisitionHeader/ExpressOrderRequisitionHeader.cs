/*
 * Shows the header of an order or requisition: client and patient details, alert bell buttons, and
 * a status panel where the user can mark the order rejected or the requisition cancelled with a
 * list of cancellation reasons, plus a billing status. Data enters through SetOrderId,
 * SetRequisitionId or SetPatientId, which fetch a PatientOrderRequisitionDTO from a service and
 * hand it to SetInfo; SetInfo fills the labels on the UI thread, raises ClientChanged and
 * PrimaryPhysicianChanged when those ids differ from the held ones, and stores the alert texts.
 * Status is kept as pairs of "previous" and "change to" fields, and ChangeStatus toggles between
 * rejected or cancelled and the remembered previous status, while the chosen reason ids in
 * _DiagnosisOrderAlerts feed the status tooltip. _HeaderType decides which status pair is touched
 * and whether the panel shows. The constructor applies its defaults while the type is still Order,
 * so SetHeaderType only affects calls made after it.
 */
#region Project Namespace References

using App.Billing;

using LIS.Express.Helpers;
using LIS.Properties;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using PatientService = MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions.PatientService;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

#endregion

#region .NET References

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace LIS.Express.Controls.ExpressOrderRequisitionHeader
{
    public partial class ExpressOrderRequisitionHeader : ExpressControlBase
    {
        /// <summary>
        /// Raised by LoadAlert each time the bell buttons' visibility is recomputed, which happens
        /// on every ClearInfo and SetInfo.
        /// </summary>
        public event EventHandler<EventArgs> OrderAlertStatusChanged;

        /// <summary>
        /// Written by SetBillingType, or by SetInfo only when the loaded patient id differs from
        /// the held one, so a type chosen by the caller survives a reload of the same patient.
        /// </summary>
        private BillingType       _BillingType;
        /// <summary>
        /// Holds the order id, or the requisition id when it is set through SetRequisitionId.
        /// </summary>
        private int               _OrderId                      = 0;
        /// <summary>
        /// Order entry alert from the last SetInfo; SetPatientId copies it back into freshly loaded
        /// data when _IsEditPatient is set, and HasOrderAlert tests it.
        /// </summary>
        private string            _OrderEntryAlert;
        /// <summary>
        /// Client alert text shown by the SimpleButtonCommunicationAlert bell; ClearInfo empties
        /// it, and an empty value hides that bell.
        /// </summary>
        private string            _ClientOrderEntryAlert;
        /// <summary>
        /// Patient alert text shown by the SimpleButtonAlert bell; ClearInfo empties it, and an
        /// empty value hides that bell.
        /// </summary>
        private string            _PatientOrderEntryAlert;
        /// <summary>
        /// All payer alerts of the patient folded into one HTML document by SetInfo, or empty when
        /// there are none.
        /// </summary>
        private string            _PayerAlert;
        /// <summary>
        /// 0 means no patient loaded: HasInfo, the patient edit button and the refresh button all
        /// test for a value above 0.
        /// </summary>
        private int               _PatientId                    = 0;
        /// <summary>
        /// Compared against each loaded header so ClientChanged fires only on a real change; while
        /// it is 0 the client edit button does nothing.
        /// </summary>
        private int               _ClientId                     = 0;
        /// <summary>
        /// Null when the loaded physician is not marked active.
        /// </summary>
        private int?              _PrimaryPhysicianId;
        /// <summary>
        /// Built on the first status change, or again by RefreshControl when reasons exist, and
        /// then kept so its selection carries over between dialogs; Dispose releases it.
        /// </summary>
        private CancellationReasonForm _CancellationReasonForm  = null;
        /// <summary>
        /// Status in force before the user chose Rejected, restored when the rejection is undone;
        /// None means nothing was saved, and Pending is used instead.
        /// </summary>
        private OrderStatus       _OrderPreviousStatus          = OrderStatus.None;
        /// <summary>
        /// Order status the header currently shows and reports through GetOrderStatus.
        /// </summary>
        private OrderStatus       _OrderChangeToStatus          = OrderStatus.None;
        /// <summary>
        /// Requisition status before the user chose Cancelled, restored on undo; None falls back to
        /// Registered.
        /// </summary>
        private RequisitionStatus _RequisitionPreviousStatus    = RequisitionStatus.None;
        /// <summary>
        /// Requisition status the header currently shows and reports through GetRequisitionStatus.
        /// </summary>
        private RequisitionStatus _RequisitionChangeToStatus    = RequisitionStatus.None;
        private BillingStatus     _BillingStatus                = BillingStatus.Pending;
        /// <summary>
        /// Selects which status pair is used; StandingOrder hides the whole status panel.
        /// </summary>
        private HeaderType _HeaderType = HeaderType.Order;
        /// <summary>
        /// DTO last passed to SetInfo; the patient getters read it and return null after ClearInfo.
        /// </summary>
        private PatientOrderRequisitionDTO _OrderRequisitionDTO;
        /// <summary>
        /// Set once SetOrderId or SetRequisitionId finds a header; from then on SetPatientId keeps
        /// the stored order entry alert, and the patient edit handler stops before reloading.
        /// </summary>
        private bool _IsEditPatient = false;
        /// <summary>
        /// Ids of the chosen cancellation reasons; a non-empty list goes with the Rejected or
        /// Cancelled state and drives the status tooltip.
        /// </summary>
        private List<int> _DiagnosisOrderAlerts = new List<int>();
        
        public ExpressOrderRequisitionHeader()
        {
            // Must come first, since SetDefaults writes to the controls it creates.
            InitializeComponent();
            SetDefaults();
        }
        
        /// <summary>
        /// Clears info, status and alerts, applies the default title colour, then subscribes the
        /// button handlers; it is called only from the constructor, so each handler is attached
        /// once.
        /// </summary>
        private void SetDefaults()
        {
            ClearInfo();
            ClearBilling();
            ClearAlert();
            ChangeStyle(Color.FromArgb(1, 129, 196));            
            AttachEventHandlers();
        }

        /// <summary>
        /// Colours and bolds the title labels, and also resets the change-to status of the current
        /// header type and the billing status to their initial values and hides the rating control;
        /// the status label texts are not changed here.
        /// </summary>
        public void ChangeStyle(Color color)
        {
            ClientCode.LabelColor = color;
            LabelPatientCode.LabelColor = color;
            LabelClientTitle.LabelColor = color;
            LabelPatientTitle.LabelColor = color;
            LabelPatientLastName.LabelColor = color;
            LabelPatientFirstName.LabelColor = color;
            LabelPatientId.LabelColor = color;
            LabelGenderTitle.LabelColor = color;
            LabelDateofBirthTitle.LabelColor = color;
            LabelRoomTitle.LabelColor = color;
            LabelClientRatingTitle.LabelColor = color;
            LabelOrderTitle.LabelColor = color;
            LabelBillingTitle.LabelColor = color;

            LabelClientTitle.LabelBold = true;
            LabelPatientTitle.LabelBold = true;
            LabelPatientLastName.LabelBold = true;
            LabelPatientFirstName.LabelBold = true;
            LabelPatientId.LabelBold = true;
            LabelGenderTitle.LabelBold = true;
            LabelDateofBirthTitle.LabelBold = true;
            LabelRoomTitle.LabelBold = true;
            LabelClientRatingTitle.LabelBold = true;
            LabelOrderStatus.LabelBold = true;
            LabelBillingStatus.LabelBold = true;

            LabelRatingClient.BackColor = Color.Transparent;

            if (_HeaderType == HeaderType.Order)
            {
                _OrderChangeToStatus = OrderStatus.Pending;
            }
            if (_HeaderType == HeaderType.Requisition)
            {
                _RequisitionChangeToStatus = RequisitionStatus.Registered;
            }

            _BillingStatus = BillingStatus.Pending;
            LabelRatingClient.Enabled = false;
            LabelRatingClient.Visible = false;

            BtnDiagnosisDetail.Visible = false;
            
            // Keeps the small icon buttons from taking input focus.
            SimpleButtonCommunicationAlert.AllowFocus = false;
            SimpleButtonAlert.AllowFocus = false;
            BtnEditPatient.AllowFocus = false;
            SimpleButtonRefresh.AllowFocus = false;
            BtnEditClient.AllowFocus = false;
            BtnDiagnosisDetail.AllowFocus = false;
        }

        /// <summary>
        /// Brings the status button and detail button in line with state set from outside, for
        /// example after SetCancellationReasons followed by SetOrderStatus(Rejected) on an Order
        /// header, which leaves the button reading the Change_For_Requisition text with the detail
        /// button visible. A StandingOrder header only hides the status panel and stops.
        /// </summary>
        public void RefreshControl()
        {
            if (_HeaderType == HeaderType.StandingOrder)
            {
                LayoutControlStatus.Visible = false;
                return;
            }
            
            if (_DiagnosisOrderAlerts?.Count > 0)
            {
                // A fresh reason form is built with the stored ids preselected, so the detail
                // button opens it showing the reasons already chosen.
                _CancellationReasonForm = new CancellationReasonForm();
                _CancellationReasonForm.SelectedIds = _DiagnosisOrderAlerts;
                
                if (_HeaderType == HeaderType.Order)
                {
                    if (_OrderChangeToStatus == OrderStatus.Rejected)
                    {
                        SimpleButtonStatus.Text         = Resources.Change_For_Requisition;
                        BtnDiagnosisDetail.Visible      = true;
                    }
                    else if (_OrderChangeToStatus != OrderStatus.Rejected)
                    {
                        SimpleButtonStatus.Text = Resources.ChangeStatus;
                    }
                }
                if (_HeaderType == HeaderType.Requisition)
                {
                    if(_RequisitionChangeToStatus == RequisitionStatus.Cancelled)
                    {
                        SimpleButtonStatus.Text         = Resources.Change_For_Requisition;
                        BtnDiagnosisDetail.Visible      = true;
                    }
                    else if (_RequisitionChangeToStatus != RequisitionStatus.Cancelled)
                    {
                        SimpleButtonStatus.Text = Resources.ChangeStatus;
                    }
                }
            }

            // Runs even when no reasons are stored, so the tooltip is cleared as well as filled
            // here.
            RefreshStatusToolTip();
        }

        /// <summary>
        /// Shows or hides the billing title, billing status and charge button together.
        /// </summary>
        public void BillingStatusVisibility(bool val)
        {
            LabelBillingTitle.Visible = val;
            LabelBillingStatus.Visible = val;
            SimpleButtonBillingStatus.Visible = val;
        }

        public void DisableChargeButton()
        {
            SimpleButtonBillingStatus.Enabled = false;
        }

        public void EnableChargeButton()
        {
            SimpleButtonBillingStatus.Enabled = true;
        }

        public void HideStatusControl()
        {
            LayoutControlStatus.Visible = false;
        }

        /// <summary>
        /// Null when the loaded physician is inactive or none has been loaded.
        /// </summary>
        public int? GetPrimaryPhysicianId()
        {
            return _PrimaryPhysicianId;
        }

        /// <summary>
        /// Only stores the type; labels and panel visibility change on the next load,
        /// RefreshControl or status click.
        /// </summary>
        public void SetHeaderType(HeaderType type)
        {
            _HeaderType = type;
        }

        /// <summary>
        /// The refresh button's handlers are wired by the designer instead. Note that the
        /// communication bell opens the client alert and the other bell opens the patient alert,
        /// despite the handler names.
        /// </summary>
        private void AttachEventHandlers()
        {
            BtnDiagnosisDetail.Click += SimpleButtonDiagnosisInfo_Click;
            BtnEditPatient.Click += BtnEditPatient_OnButtonClick;
            BtnEditClient.Click += LabelClientNameEditButton_OnButtonClick;
            SimpleButtonStatus.Click += SimpleButtonStatus_Click;
            SimpleButtonBillingStatus.Click += SimpleButtonBillingStatus_Click;
            BtnEditClient.MouseEnter += BtnEditClient_MouseEnter;
            BtnEditPatient.MouseEnter += BtnEditPatient_MouseEnter;
            BtnEditClient.MouseLeave += BtnEditClient_MouseLeave;
            BtnEditPatient.MouseLeave += BtnEditPatient_MouseLeave;
            SimpleButtonCommunicationAlert.Click += SimpleButtonAlert_Click;
            SimpleButtonCommunicationAlert.MouseEnter += SimpleButtonCommunicationAlert_MouseEnter;
            SimpleButtonCommunicationAlert.MouseLeave += SimpleButtonCommunicationAlert_MouseLeave;
            SimpleButtonAlert.Click += SimpleButtonPayerAlert_Click;
            SimpleButtonAlert.MouseEnter += SimpleButtonPayersAlert_MouseEnter;
            SimpleButtonAlert.MouseLeave += SimpleButtonPayersAlert_MouseLeave;
        }

        #region Command
        
        /// <summary>
        /// Handlers can set Cancel to stop the refresh before any data is reloaded.
        /// </summary>
        public event Action<ExpressOrderRequisitionHeader, CancelEventArgs> BeforePatientRefreshed;
        public event Action<ExpressOrderRequisitionHeader> PatientRefreshed;
        public event Action<ExpressOrderRequisitionHeader, int> ClientChanged;
        public event Action<ExpressOrderRequisitionHeader, int> PrimaryPhysicianChanged;
        public event Action<ExpressOrderRequisitionHeader> BeforeEditPatient;
        public event Action<ExpressOrderRequisitionHeader> AfterEditPatient;
        public event Action StatusClicked;
        public event Action BillingStatusClicked;
        
        private void OnBeforePatientRefreshed(CancelEventArgs e)
        {
            BeforePatientRefreshed?.Invoke(this, e);
        }
        
        private void OnPatientRefreshed()
        {
            PatientRefreshed?.Invoke(this);
        }
        
        /// <summary>
        /// Subscribers receive only the new client id.
        /// </summary>
        private void OnClientChanged(int clientId, int oldClientId = 0)
        {
            ClientChanged?.Invoke(this, clientId);
        }
        
        private void OnPrimaryPhysicianChanged(int physicianId)
        {
            PrimaryPhysicianChanged?.Invoke(this, physicianId);
        }
        
        private void OnBeforeEditPatient()
        {
            BeforeEditPatient?.Invoke(this);
        }
        
        private void OnAfterEditPatient()
        {
            AfterEditPatient?.Invoke(this);
        }
        
        private void OnChangeBillingStatus()
        {
            BillingStatusClicked?.Invoke();
        }

        #endregion Command
        
        #region Click handlers
        
        /// <summary>
        /// Does nothing until a client is known. The splash shows while the edit form is built and
        /// is closed before the form opens as a modal dialog. A non-empty SelectedIds after the
        /// dialog closes causes the header to be cleared and reloaded from the current patient, so
        /// edited client data shows.
        /// </summary>
        private void LabelClientNameEditButton_OnButtonClick(object sender, EventArgs e)
        {
            if (_ClientId == 0)
            {                
                return;
            }
            
            SplashHelper.ShowSplashControl(this, true, true, Resources.PleaseWait, null, false, false);
            using (var form = new ClientEditForm())
            {
                form.Content.SetSelectedRow(_ClientId);
                form.CloseOnModalUpdate = true;
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(form, ParentForm);
                
                if (form.SelectedIds.Any())
                {
                    ClearInfo();
                    SetPatientId(_PatientId);
                }
            }
        }
        
        /// <summary>
        /// BeforeEditPatient is raised even if the user then closes the form without a selection.
        /// AfterEditPatient fires only after a reload, and a header loaded from an order or
        /// requisition (_IsEditPatient) returns before reloading.
        /// </summary>
        private void BtnEditPatient_OnButtonClick(object sender, EventArgs e)
        {
            if (_PatientId <= 0)
            {                
                return;
            }

            OnBeforeEditPatient();
            
            SplashHelper.ShowSplashControl(this, true, true, Resources.PleaseWait, null, false, false);
            using (var form = new PatientForm())
            {
                form.Content.SetSelectedRow(_PatientId);
                form.CloseOnModalUpdate = true;
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(form, ParentForm);
                
                if (!form.SelectedIds.Any())
                {
                    return;
                }

                if (_IsEditPatient)
                {
                    return;
                }

                ClearInfo();
                SetPatientId(_PatientId);
                OnAfterEditPatient();
            }
        }

        /// <summary>
        /// Reloads the current patient from the service; subscribers may veto through
        /// BeforePatientRefreshed, and PatientRefreshed is raised only after the reload.
        /// </summary>
        private void BtnRefreshHeader_OnButtonClick(object sender, EventArgs e)
        {
            if (_PatientId <= 0)
            {                
                return;
            }
            
            var cancelEvent = new CancelEventArgs();
            OnBeforePatientRefreshed(cancelEvent);
            if (cancelEvent.Cancel)
            {                
                return;
            }
            
            SetPatientId(_PatientId);
            OnPatientRefreshed();
        }

        /// <summary>
        /// Hover swaps the refresh icon, and MouseLeave restores the plain one.
        /// </summary>
        private void BtnRefreshHeader_MouseEnter(object sender, EventArgs e)
        {
            SimpleButtonRefresh.ImageOptions.Image = Resources.refresh_page_option;
        }

        private void BtnRefreshHeader_MouseLeave(object sender, EventArgs e)
        {
            SimpleButtonRefresh.ImageOptions.Image = Resources.refresh_16;
        }

        private void SimpleButtonStatus_Click(object sender, EventArgs e)
        {
            ChangeStatus();
        }

        /// <summary>
        /// The header only reports the click; the billing change itself is left to
        /// BillingStatusClicked subscribers.
        /// </summary>
        private void SimpleButtonBillingStatus_Click(object sender, EventArgs e)
        {
            OnChangeBillingStatus();
        }

        /// <summary>
        /// Toggles the status. From a normal state it opens the reason dialog, and choosing at
        /// least one reason marks the order Rejected or the requisition Cancelled, remembering the
        /// old status. From Rejected or Cancelled it clears the reasons and restores the old
        /// status. Example: an Order at Pending, the user picks two reasons, so previous becomes
        /// Pending, change-to becomes Rejected and the detail button appears; a second click brings
        /// back Pending and hides the detail button.
        /// </summary>
        private void ChangeStatus()
        {
            if (_HeaderType == HeaderType.Order && _OrderChangeToStatus == OrderStatus.Rejected)
            {
                // Resetting the dialog's selection means the next rejection starts with no reasons
                // ticked.
                _CancellationReasonForm?.ResetSelection();
                _DiagnosisOrderAlerts?.Clear();
                if (_OrderPreviousStatus != OrderStatus.None)
                {
                    _OrderChangeToStatus = _OrderPreviousStatus;
                    LabelOrderStatus.LabelText = EnumHelper.ValueToString(_OrderChangeToStatus, true);
                }
                else
                {
                    _OrderChangeToStatus = OrderStatus.Pending;
                    LabelOrderStatus.LabelText = EnumHelper.ValueToString(_OrderChangeToStatus, true);
                }
                SimpleButtonStatus.Text = Resources.ChangeStatus;
                BtnDiagnosisDetail.Visible = false;
            }
            else if (_HeaderType == HeaderType.Requisition && _RequisitionChangeToStatus == RequisitionStatus.Cancelled)
            {
                _CancellationReasonForm?.ResetSelection();
                _DiagnosisOrderAlerts?.Clear();
                if (_RequisitionPreviousStatus != RequisitionStatus.None)
                {
                    _RequisitionChangeToStatus = _RequisitionPreviousStatus;
                    LabelOrderStatus.LabelText = EnumHelper.ValueToString(_RequisitionChangeToStatus, true);
                }
                else
                {
                    _RequisitionChangeToStatus = RequisitionStatus.Registered;
                    LabelOrderStatus.LabelText = EnumHelper.ValueToString(_RequisitionChangeToStatus, true);
                }
                SimpleButtonStatus.Text = Resources.ChangeStatus;
                BtnDiagnosisDetail.Visible = false;
            }
            else
            {
                SplashHelper.ShowSplashControl(this, true, true, Resources.PleaseWait, null, false, false);
                // The form is reused, so an earlier selection is still there when the dialog
                // reopens.
                if (_CancellationReasonForm == null)
                {
                    _CancellationReasonForm = new CancellationReasonForm();
                }

                var result = WinFormsHelpers.ShowDialogTracked(_CancellationReasonForm, ParentForm);
                if (_CancellationReasonForm.SelectedIds.Any())
                {
                    if (_HeaderType == HeaderType.Order)
                    {
                        _OrderPreviousStatus = _OrderChangeToStatus;
                        _OrderChangeToStatus = OrderStatus.Rejected;
                    }
                    if (_HeaderType == HeaderType.Requisition)
                    {
                        _RequisitionPreviousStatus = _RequisitionChangeToStatus;
                        _RequisitionChangeToStatus = RequisitionStatus.Cancelled;
                    }
                    // ToList stores a new list built from the dialog's selection.
                    _DiagnosisOrderAlerts = _CancellationReasonForm.SelectedIds.ToList();
                    // The label shows a resource string for the rejected or cancelled state, not
                    // the enum name.
                    LabelOrderStatus.LabelText = ResourceStrings.GetString2(369883);
                    BtnDiagnosisDetail.Visible = true;
                    SimpleButtonStatus.Text = Resources.Change_For_Requisition;
                }
                else
                {
                    // Dialog closed with nothing chosen: the status stays as it was and the reason
                    // list is emptied.
                    _DiagnosisOrderAlerts.Clear();
                }
            }

            // Both run after every branch, so StatusClicked listeners can read the new state
            // through GetOrderStatus or GetRequisitionStatus.
            RefreshStatusToolTip();
            StatusClicked?.Invoke();
        }

        /// <summary>
        /// Reopens the reason dialog to edit the chosen reasons. Deselecting all of them undoes the
        /// rejection or cancellation, the same way the status button does; otherwise the new
        /// selection replaces the stored one.
        /// </summary>
        private void SimpleButtonDiagnosisInfo_Click(object sender, EventArgs e)
        {
            var list = GetCancellationReasons();

            // No stored reasons means there is nothing to show or edit.
            if (list.Count == 0)
            {
                return;
            }

            var result = WinFormsHelpers.ShowDialogTracked(_CancellationReasonForm, ParentForm);
            if(_CancellationReasonForm.SelectedIds.Count() == 0)
            {
                // GetCancellationReasons returns the field itself, so this and the next line clear
                // the same list.
                list.Clear();
                _DiagnosisOrderAlerts.Clear();
                if(_HeaderType == HeaderType.Order)
                {
                    // With no saved previous status the order falls back to Pending; the
                    // requisition below falls back to Registered.
                    _OrderChangeToStatus = _OrderPreviousStatus == OrderStatus.None ? OrderStatus.Pending : _OrderPreviousStatus;
                    LabelOrderStatus.LabelText = EnumHelper.ValueToString(_OrderChangeToStatus, true);
                }
                else if (_HeaderType == HeaderType.Requisition)
                {
                    _RequisitionChangeToStatus = _RequisitionPreviousStatus == RequisitionStatus.None ? RequisitionStatus.Registered : _RequisitionPreviousStatus;
                    LabelOrderStatus.LabelText = EnumHelper.ValueToString(_RequisitionChangeToStatus, true);
                }
                BtnDiagnosisDetail.Visible = false;
                SimpleButtonStatus.Text = Resources.ChangeStatus;
                return;
            }

            _DiagnosisOrderAlerts = _CancellationReasonForm.SelectedIds.ToList();
        }
        #endregion Click handlers

        #region MouseEnter, MouseLeave handlers
        private void BtnEditClient_MouseEnter(object sender, EventArgs e)
        {
            BtnEditClient.ImageOptions.Image = Resources.edit_oclimg16;
        }

        private void BtnEditPatient_MouseEnter(object sender, EventArgs e)
        {
            BtnEditPatient.ImageOptions.Image = Resources.edit_oclimg16;
        }

        private void BtnEditClient_MouseLeave(object sender, EventArgs e)
        {
            BtnEditClient.ImageOptions.Image = Resources.Edit_Ligth;
        }

        private void BtnEditPatient_MouseLeave(object sender, EventArgs e)
        {
            BtnEditPatient.ImageOptions.Image = Resources.Edit_Ligth;
        }

        private void SimpleButtonCommunicationAlert_MouseEnter(object sender, EventArgs e)
        {
            SimpleButtonCommunicationAlert.ImageOptions.Image = Resources.Bell;
        }

        private void SimpleButtonCommunicationAlert_MouseLeave(object sender, EventArgs e)
        {
            SimpleButtonCommunicationAlert.ImageOptions.Image = Resources.Light_Bell;
        }

        /// <summary>
        /// Shows the client alert text; empty text opens nothing.
        /// </summary>
        private void SimpleButtonAlert_Click(object sender, EventArgs e)
        {
            OpenCustomerCommunicationTab(Resources.ClientAlert, _ClientOrderEntryAlert);
        }

        private void SimpleButtonPayersAlert_MouseEnter(object sender, EventArgs e)
        {
            SimpleButtonAlert.ImageOptions.Image = Resources.Bell;
        }

        private void SimpleButtonPayersAlert_MouseLeave(object sender, EventArgs e)
        {
            SimpleButtonAlert.ImageOptions.Image = Resources.Light_Bell;
        }

        /// <summary>
        /// Shows the patient alert text under the PatientOrder title.
        /// </summary>
        private void SimpleButtonPayerAlert_Click(object sender, EventArgs e)
        {
            OpenCustomerCommunicationTab(Resources.PatientOrder, _PatientOrderEntryAlert);
        }

        #endregion MouseEnter, MouseLeave handlers

        #region Change statuses
        
        /// <summary>
        /// Sets only the change-to status and the label; the previous status is left alone, so an
        /// undo after this restores whatever ChangeStatus last recorded, or Pending.
        /// </summary>
        public void SetOrderStatus(OrderStatus status)
        {
            this._OrderChangeToStatus = status;
            LabelOrderStatus.LabelText = EnumHelper.ValueToString(status, true);
        }

        public OrderStatus GetOrderStatus()
        {
            return _OrderChangeToStatus;
        }

        /// <summary>
        /// Writes to the same status label as SetOrderStatus, since one label serves both header
        /// types.
        /// </summary>
        public void SetRequisitionStatus(RequisitionStatus status)
        {
            this._RequisitionChangeToStatus = status;
            LabelOrderStatus.LabelText = EnumHelper.ValueToString(status, true);
        }

        public RequisitionStatus GetRequisitionStatus()
        {
            return _RequisitionChangeToStatus;
        }

        /// <summary>
        /// Updates both the stored billing status and its label text.
        /// </summary>
        public void SetBillingStatus(BillingStatus status)
        {
            _BillingStatus = status;
            LabelBillingStatus.LabelText = EnumHelper.ValueToString(status, true);
        }

        public BillingStatus GetBillingStatus()
        {
            return _BillingStatus;
        }
        #endregion Change statuses

        /// <summary>
        /// True once a patient id above 0 is held.
        /// </summary>
        public bool HasInfo()
        {
            return _PatientId > 0;
        }
        
        public void SetBillingType(BillingType billingType)
        {
            this._BillingType = billingType;
        }

        public BillingType GetBillingType()
        {
            return this._BillingType;
        }
        
        /// <summary>
        /// Loads the patient header for an order. A null result returns at once and leaves the
        /// current display as it is. The ids are stored before the disposal check, so they are set
        /// even when the labels are not written.
        /// </summary>
        public void SetOrderId(int orderId)
        {
            var header = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<PatientService>()
                .GetByOrderId(orderId);

            if (header == null)
            {
                return;
            }
            
            _OrderId   = orderId;
            _PatientId = header.Id;
            // Ties the header to an order, which changes how SetPatientId treats the order entry
            // alert and stops the patient edit handler from reloading.
            _IsEditPatient = true;

            // A disposed control must not have its labels written.
            if (Disposing || IsDisposed)
            {
                return;
            }

            SetInfo(header);
            
            if (_ClientId != header.ClientId)
            {
                OnClientChanged(header.ClientId, _ClientId);
                _ClientId = header.ClientId;
            }
            
            // Takes the physician id straight from the header, replacing the value SetInfo derived
            // from the active flag.
            _PrimaryPhysicianId = header.PrimaryPhysicianId;
        }
        
        /// <summary>
        /// Same steps as SetOrderId but looked up by requisition id, and the requisition id is
        /// stored in _OrderId.
        /// </summary>
        public void SetRequisitionId(int requisitionId)
        {
            var header = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<PatientService>()
                .GetByRequisitionId(requisitionId);

            if (header == null)
            {
                return;
            }
            
            _OrderId   = requisitionId;
            _PatientId = header.Id;
            _IsEditPatient = true;

            if (Disposing || IsDisposed)
            {
                return;
            }

            SetInfo(header);
            
            if (_ClientId != header.ClientId)
            {
                OnClientChanged(header.ClientId, _ClientId);
                _ClientId = header.ClientId;
            }
            
            _PrimaryPhysicianId = header.PrimaryPhysicianId;
        }
        
        /// <summary>
        /// Shows the splash unless one is already visible, loads the patient DTO and passes it to
        /// SetInfo. A missing patient is only logged, and the display stays as it was. The splash
        /// is closed at the end in both cases, including one that was open before this call.
        /// </summary>
        public void SetPatientId(int patientId)
        {
            if (!SplashHelper.IsSplashVisible)
            {
                SplashHelper.ShowSplashControl(this, true, true, Resources.PleaseWait, null, false, false);
            }
            
            using (var service = GlobalConfiguration.Current.Services
                       .Get<IProviderService>()
                       .Create<PatientServices>())
            {
                var data = service.GetByIdPatientOrderRequisitionDTO(patientId);

                if (data != null)
                {
                    if (_IsEditPatient)
                    {
                        // Keeps the alert loaded with the order, since the DTO fetched here
                        // replaces the whole header.
                        data.OrderEntryAlert = _OrderEntryAlert;
                    }
                    else
                    {
                        data.OrderEntryAlert = string.Empty;
                    }

                    SetInfo(data);
                }
                else
                {
                    LISLogger.WriteErrorLog(String.Format(Resources.NoPatientFoundId, patientId));
                }

                SplashHelper.CloseSplash(true);
            }
            
        }

        public int ClientId
        {
            get { return _ClientId; }
        }

        public int PatientId
        {
            get { return _PatientId; }
        }

        /// <summary>
        /// These getters read the last DTO passed to SetInfo and return null when none is held.
        /// </summary>
        public string GetPatientFirstName()
        {
            return _OrderRequisitionDTO?.FirstName;
        }

        public string GetPatientLastName()
        {
            return _OrderRequisitionDTO?.LastName;
        }

        public string GetPatientGender()
        {
            return _OrderRequisitionDTO?.Gender;
        }

        public DateTime? GetPatientBirthDate()
        {
            return _OrderRequisitionDTO?.BirthDate;
        }

        public int GetClientId()
        {
            return _ClientId;
        }

        /// <summary>
        /// Returns the displayed text, which is empty after a clear.
        /// </summary>
        public string GetClientName()
        {
            return LabelClientName.LabelText;
        }

        public bool HasOrderAlert
        {
            get { return !string.IsNullOrEmpty(_OrderEntryAlert); }
        }

        public bool HasPayerAlert
        {
            get { return !string.IsNullOrEmpty(_PayerAlert); }
        }
        
        /// <summary>
        /// Clears the display, stores the DTO, and works out whether the patient changed before
        /// _PatientId is overwritten; that result decides whether the billing type is reloaded.
        /// Labels are written inside ExecuteOnMainThread, while the id events, alert fields and
        /// button visibility are handled after it.
        /// </summary>
        public void SetInfo(PatientOrderRequisitionDTO headerInfo)
        {
            ClearInfo();
            _OrderRequisitionDTO               = headerInfo;
            var patientIdHasChanged            = _PatientId != headerInfo.Id;
            _PatientId                         = headerInfo.Id;

            ExecuteOnMainThread(() =>
            {
                // The client code is shown wrapped between two resource strings; the patient code
                // below uses the same pair.
                ClientCode.LabelText           = ResourceStrings.GetString2(263271) + headerInfo.ClientCode + ResourceStrings.GetString2(105926);
                LabelClientName.LabelText      = headerInfo.ClientName;
                LabelRatingClient.Rating       = headerInfo.ClientRating;
                LabelPatientCode.LabelText     = ResourceStrings.GetString2(263271) + headerInfo.Code + ResourceStrings.GetString2(105926);
                LabelPatientFullName.LabelText = headerInfo.FullName;

                PatientGender.LabelText        = headerInfo.Gender;

                if (headerInfo.BirthDate.HasValue)
                {
                    // Custom format with day and month first and a four-digit year; "/" in a .NET
                    // custom format is the culture's date separator.
                    var birthDate = headerInfo.BirthDate.Value.ToString("dd/MM/yyyy");
                    DateOfBirth.LabelText = birthDate;
                    Age.LabelText = DateHelper.LongCalculateAge(headerInfo.BirthDate);
                }
                else
                {
                    DateOfBirth.LabelText = string.Empty;
                    Age.LabelText = string.Empty;
                }

                Room.LabelText            = headerInfo.Room;
                Bed.LabelText             = headerInfo.Bed;

                if (patientIdHasChanged)
                {
                    _BillingType = headerInfo.BillingType;
                }

                // Units longer than 15 characters are cut: a 20-character name shows its first 15
                // characters plus "..." with the full name in the tooltip. Shorter units and null
                // are set as they are.
                if (headerInfo.Unit?.Length > 15)
                {
                    var text = headerInfo.Unit.Substring(0, 15) + "...";
                    Unit.LabelText = text;
                    Unit.SetToolTip(headerInfo.Unit);
                }
                else
                {
                    Unit.LabelText = headerInfo.Unit;
                }
                
                // A missing or false active flag leaves the provider label empty.
                PrimaryPhysician.LabelText = headerInfo.PrimaryPhysicianActive.GetValueOrDefault() ? headerInfo.PrimaryPhysicianFullName :"";
            });

            // ClientChanged is raised before _ClientId is updated, so handlers that read ClientId
            // still see the old value.
            if (_ClientId != headerInfo.ClientId)
            {
                OnClientChanged(headerInfo.ClientId, _ClientId);
                _ClientId = headerInfo.ClientId;
            }
            
            if (_PrimaryPhysicianId != headerInfo.PrimaryPhysicianId)
            {
                // Example: the DTO carries physician 12. If it is active, 12 is stored and
                // PrimaryPhysicianChanged fires; if it is inactive, null is stored and no event is
                // raised.
                _PrimaryPhysicianId = headerInfo.PrimaryPhysicianActive.GetValueOrDefault() ? headerInfo.PrimaryPhysicianId : null;

                if (_PrimaryPhysicianId.HasValue)
                {
                    OnPrimaryPhysicianChanged(_PrimaryPhysicianId.Value);
                }
            }            

            _OrderEntryAlert = headerInfo.OrderEntryAlert;
            _ClientOrderEntryAlert = headerInfo.ClientOrderEntryAlert;
            _PatientOrderEntryAlert = headerInfo.PatientOrderEntryAlert;
            
            // Several payer alerts are folded pairwise, so [a, b, c] becomes Concat(Concat(a, b),
            // c); a null or empty list gives an empty string.
            _PayerAlert = headerInfo.PayerAlerts?.Any() == true ? headerInfo.PayerAlerts.Aggregate((acc, next) => ExpressDocumentHelper.ConcatTwoHtmlDocument(acc, next)) : string.Empty;
            
            // Runs after the alert fields are set, so the bells and OrderAlertStatusChanged
            // reflect the new data.
            LoadAlert();
            SetStatusVisibility(_HeaderType != HeaderType.StandingOrder);
            
            BtnEditPatient.Visible = true;
            SimpleButtonRefresh.Visible = true;
            BtnEditClient.Visible = true;
            LabelRatingClient.Visible = true;

            LayoutControlStatus.Visible = _HeaderType != HeaderType.StandingOrder;
        }

        /// <summary>
        /// Resets the ids after clearing. The physician id becomes 0, not null, so
        /// GetPrimaryPhysicianId then returns 0.
        /// </summary>
        public void ClearAll()
        {
            ClearInfo();
            ClearBilling();
            ClearAlert();

            _PatientId = 0;
            _ClientId = 0;
            _PrimaryPhysicianId = 0;
        }

        /// <summary>
        /// Null, empty or whitespace content shows no dialog.
        /// </summary>
        private void OpenCustomerCommunicationTab(string title, string content)
        {
            if (string.IsNullOrWhiteSpace(content) == false)
            {
                var result = MessageDialogs.ShowMessage(content, ReviewStage.Approved, MessageBoxButtons.OK, title, ParentForm);
            }
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller alter the control's state.
        /// </summary>
        public List<int> GetCancellationReasons()
        {
            return _DiagnosisOrderAlerts;
        }

        /// <summary>
        /// Call RefreshControl afterwards so the status button, detail button and tooltip match the
        /// new reasons.
        /// </summary>
        public void SetCancellationReasons(List<int> param)
        {
            _DiagnosisOrderAlerts = param;
        }

        /// <summary>
        /// Shows up to four dialogs one after another, skipping any alert that is blank.
        /// </summary>
        public void ShowAllAlerts()
        {
            OpenCustomerCommunicationTab(Resources.ClientOrder, _OrderEntryAlert);
            OpenCustomerCommunicationTab(Resources.PatientOrder, _PatientOrderEntryAlert);
            OpenCustomerCommunicationTab(Resources.ClientAlert, _ClientOrderEntryAlert);
            OpenCustomerCommunicationTab(Resources.PayerAlert, _PayerAlert);
        }

        public void ShowOrderAlert()
        {
            OpenCustomerCommunicationTab(Resources.ClientOrder, _OrderEntryAlert);
        }

        public void ShowPayerAlert()
        {
            OpenCustomerCommunicationTab(Resources.PayerAlert, _PayerAlert);
        }

        /// <summary>
        /// Tooltips are turned on when either status pair is Rejected or Cancelled. The reason text
        /// is fetched on a pool thread, and after the await the code resumes on the WinForms UI
        /// context before the label is written.
        /// </summary>
        private async void RefreshStatusToolTip()
        {
            LabelOrderStatus.ShowLabelToolTips = _OrderChangeToStatus == OrderStatus.Rejected
                || _RequisitionChangeToStatus == RequisitionStatus.Cancelled;
            LabelOrderStatus.LabelToolTip = await GetCancellationReasonsTextAsync();
        }

        private Task<string> GetCancellationReasonsTextAsync()
        {
            return Task.Run(GetCancellationReasonsText);
        }

        /// <summary>
        /// Runs off the UI thread and reads _DiagnosisOrderAlerts as it is at that moment. Each
        /// reason becomes "code name", one per line, so two reasons give two lines.
        /// </summary>
        private string GetCancellationReasonsText()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationReasonService>())
            {
                IEnumerable<CancellationReasonDTO> reasons = service.GetById(_DiagnosisOrderAlerts);
                var listDiagnosisString = reasons.Select(e => e.Code + " " + e.Name);
                return string.Join(global::System.Environment.NewLine, listDiagnosisString);
            }
        }

        /// <summary>
        /// Each bell is shown only when its alert has visible text; listeners are then notified.
        /// </summary>
        private void LoadAlert()
        {
            SimpleButtonCommunicationAlert.Visible = !string.IsNullOrWhiteSpace(_ClientOrderEntryAlert);
            SimpleButtonAlert.Visible = !string.IsNullOrWhiteSpace(_PatientOrderEntryAlert);

            OrderAlertStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empties every label and the client and patient alerts and hides the edit, refresh and
        /// rating controls. _OrderEntryAlert, _PayerAlert and the ids are left for SetInfo or
        /// ClearAll to overwrite.
        /// </summary>
        private void ClearInfo()
        {
            _OrderRequisitionDTO = null;
            ClientCode.LabelText = string.Empty;
            LabelClientName.LabelText = string.Empty;
            LabelRatingClient.Rating = decimal.Zero;
            LabelPatientCode.LabelText = string.Empty;
            LabelPatientFullName.LabelText = string.Empty;
            PatientGender.LabelText = string.Empty;
            Age.LabelText = string.Empty;
            DateOfBirth.LabelText = string.Empty;
            Room.LabelText = string.Empty;
            Bed.LabelText = string.Empty;
            Unit.LabelText = string.Empty;
            PrimaryPhysician.LabelText = string.Empty;
            _ClientOrderEntryAlert = string.Empty;
            _PatientOrderEntryAlert = string.Empty;

            BtnEditPatient.Visible = false;
            SimpleButtonRefresh.Visible = false;
            BtnEditClient.Visible = false;
            LabelRatingClient.Visible = false;

            LoadAlert();
        }

        /// <summary>
        /// Hides the detail button and drops both the stored reasons and the dialog's selection, so
        /// neither carries over to the next load.
        /// </summary>
        private void ClearAlert()
        {
            BtnDiagnosisDetail.Visible = false;
            _DiagnosisOrderAlerts.Clear();
            _CancellationReasonForm?.ResetSelection();
        }

        /// <summary>
        /// Resets the change-to status of the current header type and the billing status to their
        /// start values, resets the texts, and hides the status controls until SetInfo shows them
        /// again.
        /// </summary>
        private void ClearBilling()
        {
            if (_HeaderType == HeaderType.Order)
            {
                _OrderChangeToStatus = OrderStatus.Pending;
            }
            if (_HeaderType == HeaderType.Requisition)
            {
                _RequisitionChangeToStatus = RequisitionStatus.Registered;
            }

            _BillingStatus = BillingStatus.Pending;
            LabelOrderStatus.LabelText = EnumHelper.ValueToString(OrderStatus.Pending, true);
            LabelBillingStatus.LabelText = EnumHelper.ValueToString(BillingStatus.Pending, true);
            SimpleButtonStatus.Text = Resources.ChangeStatus;
            SimpleButtonBillingStatus.Text = ResourceStrings.GetString2(356933);
            SetStatusVisibility(false);
        }

        /// <summary>
        /// The billing controls are toggled only for Order headers; for other types they keep their
        /// current visibility.
        /// </summary>
        private void SetStatusVisibility(bool visible)
        {
            LabelOrderStatus.Visible = visible;
            SimpleButtonStatus.Visible = visible;

            if (_HeaderType == HeaderType.Order)
            {
                LabelBillingStatus.Visible = visible;
                SimpleButtonBillingStatus.Visible = visible;
            }
        }
    }
}
