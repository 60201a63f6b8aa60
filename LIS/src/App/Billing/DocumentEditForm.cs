/*
 * Lists documents from a DocumentService in a DevExpress grid and edits a selected document's
 * fields, with quantity buttons that open related patients, clients, orders, cases, transactions
 * and lab results. The constructor runs its setup steps in a fixed order: it creates the service
 * first, because LoadDocuments queries it, then wires buttons and comment events, loads the grid,
 * reads the document settings and fills the type list. Command bar events then switch the title
 * editor between editable and read-only. Grid selection changes limit two named report items to
 * single selections. Form activation and deactivation switch between edit and view modes.
 */
using System;
using System.Linq;
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.LIS.Environment;

namespace App.Billing
{

	[Area(typeof(ResourceEntry08))]
	internal partial class DocumentEditForm : GridForm
	{
		/// <summary>
		/// Stays null until CreateDocumentService runs, so anything that reads it, such as
		/// LoadDocuments, must run after that call.
		/// </summary>
		private DocumentService documentService;
		public const string ExportGridButtonName = "barButtonExportControlGrid";
		public const string OpenGridButtonName = "barButtonOpenGridControl";
		private string documentName;
		/// <summary>
		/// Set once, together with documentPath, by LoadDocumentSettings during construction; this
		/// form does not read the settings again afterwards.
		/// </summary>
		private MIVITIX.Core.Shared.Enums.DocumentServiceProvider documentServiceProvider;
		private string documentPath;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl buttonPanel;
		private LIS.Express.Controls.Button.ExpressQuantityButton firstQuantityButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton labResultsButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton ordersButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton fourthQuantityButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton fifthQuantityButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton findEditOrderButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton findEditOrderSecondaryButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton editOrderButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton ninthQuantityButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton clientButton;
		private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit documentTitleEdit;
		private LabeledStatusBox patientNameEdit;
		private LabeledStatusBox patientIdEdit;
		private LabeledStatusBox clientNameEdit;
		private DevExpress.XtraEditors.ComboBoxEdit documentTypeCombo;
		private DevExpress.XtraEditors.MemoEdit descriptionMemo;
		private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit referenceTextEdit;
		private DevExpress.XtraEditors.CheckEdit showInternalCheck;
		private DevExpress.XtraEditors.CheckEdit allowEditCheck;
		private LabeledStatusBox dateTextEdit;
		private DevExpress.XtraEditors.CheckEdit hl7OrdersCheck;
		private DevExpress.XtraEditors.GroupControl documentGroup;
		private DevExpress.XtraEditors.SimpleButton openButton;
		private LIS.Express.Controls.Button.ExpressQuantityButton casesButton;
		private TagEditorControl commentsHelper;
		private LabeledStatusBox searchTextEdit;
		private CommentButton commentService;
		private DevExpress.XtraEditors.CheckEdit labResultsCheck;

		public DocumentEditForm()
		{
			InitializeComponent();

			// Stops here in the designer so that no service, settings or grid calls run at design
			// time.
			if (DesignMode) return;

			CreateDocumentService();

			ConfigureButtons();

			SubscribeCommentEvents();

			LoadDocuments();

			LoadDocumentSettings();

			LoadDocumentTypes();

			// These handlers are attached only after the grid and combo are filled, so activation
			// never meets a half-built form.
			Activated += new EventHandler(OnShowEditMode);
			Deactivate += new EventHandler(OnShowViewMode);
		}

		/// <summary>
		/// Gives each quantity button its icon and click handler, and shows or hides the lab
		/// results option from the transmission settings. Three order-related buttons share one
		/// image.
		/// </summary>
		private void ConfigureButtons()
		{
			firstQuantityButton.ButtonImage = LIS.Properties.Resources.Patient_img16;
			clientButton.ButtonImage = LIS.Properties.Resources.Client_img16;
			editOrderButton.ButtonImage = LIS.Properties.Resources.findEditOrder_img91;
			findEditOrderButton.ButtonImage = LIS.Properties.Resources.findEditOrder_img91;
			findEditOrderSecondaryButton.ButtonImage = LIS.Properties.Resources.findEditOrder_img91;
			casesButton.ButtonImage = LIS.Properties.Resources.Cases;
			fifthQuantityButton.ButtonImage = LIS.Properties.Resources.TransactionsImg;
			fourthQuantityButton.ButtonImage = LIS.Properties.Resources.TransactionsImg;
			ninthQuantityButton.ButtonImage = LIS.Properties.Resources.Test_img16;

			casesButton._buttonClickedEvent += (sender, args) => ShowCases();
			editOrderButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(btnPickOrders_Click);
			// The event arguments are dropped and null is passed instead, so the result handlers
			// here and on the secondary button must accept a null second argument.
			findEditOrderButton._buttonClickedEvent += (sender, args) => OnFindEditOrderResult(sender, null);
			firstQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(patientsButton_Click);
			findEditOrderSecondaryButton._buttonClickedEvent += (sender, args) => OnFindEditOrderSecondaryResult(sender, null);
			fifthQuantityButton._buttonClickedEvent += (sender, args) => CountPendingTransactions();
			fourthQuantityButton._buttonClickedEvent += (sender, args) => CountApprovedTransactions();
			clientButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(BtnPickClients_Click);
			ninthQuantityButton._buttonClickedEvent += (sender, args) => ComputeSelection();
			ordersButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(ordersButton_Click);
			labResultsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(labResultsButton_Click);

			// The value is inverted: when HideLabResultsDocumentOption is true, Visible becomes
			// false and the check box is hidden.
			labResultsCheck.Visible = !SettingsStore.GetTransmissionSetting().HideLabResultsDocumentOption;
		}

		private void SubscribeCommentEvents()
		{
			var commentType = commentService.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.TabComment);
			var comment = commentService.WithInternalComment<DocumentInternalComment>(null);

			// Saving a comment fires OnCommentRemoved before the save and OnCommentAdded after it.
			commentService.BeforeSave += new CommentButton.BeforeSaveEventHandler(OnCommentRemoved);
			commentService.AfterSave += new CommentButton.AfterSaveEventHandler(OnCommentAdded);
		}

		/// <summary>
		/// Adds every DocumentType value to the combo as an EnumItem, sorted alphabetically by its
		/// display name rather than by enum value.
		/// </summary>
		private void LoadDocumentTypes()
		{
			var documentType = Enum.GetValues(typeof(MIVITIX.Core.Shared.Enums.DocumentType))
				.Cast<MIVITIX.Core.Shared.Enums.DocumentType>()
				.Select(m => new EnumItem(m))
				.OrderBy(m => m.Name)
				.ToList();

			documentTypeCombo.Properties.Items.AddRange(documentType);
			// The default is a newly built EnumItem for Request, not one of the instances added to
			// the list above.
			documentTypeCombo.EditValue =
				new EnumItem(EnumHelper.ValueToString(MIVITIX.Core.Shared.Enums.DocumentType.Request, true), MIVITIX.Core.Shared.Enums.DocumentType.Request);
		}

		private void CreateDocumentService()
		{
			// Resolves the provider service from the global configuration and asks it to build the
			// DocumentService.
			documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
		}

		private void LoadDocuments()
		{
			var documents = documentService.GetAllEntities();

			// All entities are fetched up front and handed to the binding closure with this form,
			// while the grid query itself is passed through unchanged.
			LoadGrid<Document, DocumentDTO>(query => query, new BindingClosure { Editor = this, Documents = documents }.BindControls, null, false, true);

			// These grid and command bar handlers are attached only after LoadGrid has run.
			reportGrid.PrintRequested += new BillingSummaryPanel.GridEventHandler(OnDocumentSelectionChanged);
			commandBar.AdvancedClicked += new ProgressChangedHandler2(DisableDocumentEditing);
			commandBar.PartialStarted += new LoadedHandler(EnableDocumentEditing);
		}

		/// <summary>
		/// Re-enables the title editor and the whole document group. It does not change
		/// allowEditCheck, which DisableDocumentEditing turns off.
		/// </summary>
		private void EnableDocumentEditing(object sender, System.EventArgs e)
		{
			documentTitleEdit.Enabled = true;
			documentTitleEdit.ReadOnly = false;
			documentGroup.Enabled = true;
		}

		/// <summary>
		/// Locks the title editor and the allow-edit check box, but leaves documentGroup enabled.
		/// </summary>
		private void DisableDocumentEditing(object sender, System.EventArgs e)
		{
			documentTitleEdit.Enabled = false;
			documentTitleEdit.ReadOnly = true;
			allowEditCheck.Enabled = false;
		}

		private void LoadDocumentSettings()
		{
			documentServiceProvider = SettingsStore.GetDocumentSetting().DocumentServiceProvider;
			documentPath = SettingsStore.GetDocumentSetting().DocumentPath;
		}

		private void OnDocumentSelectionChanged(object sender, SelectedRowsEventArgs selectionChangedEventArgs)
		{
			// Only exactly one selected row counts: 1 gives true, while 0 or 3 rows give false,
			// and that flag then sets the availability of the two listed items.
			var isSingleSelection = selectionChangedEventArgs.SelectedRows == 1;
			reportGrid.ApplyItemAvailability(isSingleSelection, new string[] { ResourceStrings.GetString2(163547), ResourceStrings.GetString2(163600) });
		}

		/// <summary>
		/// Every item click routed to this handler runs the holds report, whichever item raised it.
		/// </summary>
		private void OnBarButtonItemClick(object sender, ItemClickEventArgs e)
		{
			RunHoldsReport();
		}
	}
}
