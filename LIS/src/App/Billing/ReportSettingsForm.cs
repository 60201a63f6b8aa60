/*
 * Provides a settings dialog where laboratory report details and billing contact details are
 * edited and saved through SettingsStore. The constructor builds the controls, fills the
 * report-type and custom-report combo boxes, and only then loads the stored settings into them,
 * because the selection helpers search the items already in each combo. Save validates the report
 * choices, builds a new ReportSettings2 and a new BillingSettings from the controls, and copies
 * fields this form does not edit from the records read at load time. A logo or blank requisition
 * file picked in the session is uploaded only on save, and the export buttons write either that
 * picked file or the stored copy to a chosen folder.
 */
namespace App.Billing
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraSplashScreen;
	using MIVITIX.LIS.Environment;
	using MIVITIX.LIS.Export;
	using MIVITIX.Core.Shared.Enums;
	using MIVITIX.Core.BusinessLogic.Services.Reports;
	using MIVITIX.Core.BusinessLogic.Interfaces;
	using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
	using LIS.Properties;
	using LIS.Express.Controls;
	using LIS.Express.Controls.AdvancedTextEdit;
	using LIS.Express.Controls.AdvancedTextEdit.Enum;

	/// <summary>
	/// This windows form contains the laboratory and billing setup related to results.
	/// </summary>
	[Area(typeof(InstrumentMenuItem))]
	internal class ReportSettingsForm : ScannerForm
	{
		#region Private Variable
			/// <summary>
			/// File the user picked for the report logo during this session; it stays null until a
			/// file is browsed, and it is uploaded only when Submit runs.
			/// </summary>
			private FileInfo logo;
			/// <summary>
			/// File picked for the blank requisition logo during this session; like logo, it stays
			/// null until browsed and is uploaded on save.
			/// </summary>
			private FileInfo blankRequisition;
			/// <summary>
			/// Report settings read in LoadSettings; Submit copies the padding, password and
			/// additional-copy values from it, so those fields pass through this form unchanged.
			/// </summary>
			private ReportSettings2 currentSetting;
			/// <summary>
			/// Billing settings read in LoadSettings; Submit copies the export mode, payment URL,
			/// DX limit and path from it and replaces only email, phone and fax.
			/// </summary>
			private BillingSettings currentProviderPreferenceSetting;
		#endregion
		#region Private Constants
			/// <summary>
			/// Alignment saved by Submit when nothing is selected in cbxResultAlign.
			/// </summary>
			private const string CENTER = "CENTER";
		#endregion

		#region Controls
			/// <summary>
			/// Component container released in Dispose when the form is disposed.
			/// </summary>
			private IContainer components;
			private PanelControl pnlMain;
			private CheckEdit cbShowCollectionTime;
			private PanelControl pnlButtons;
			private SimpleButton btnCancel;
			private SimpleButton btnSave;
			private RadioGroup rgResultReport;
			private GroupControl grpCumulative;
			private GroupControl grpBlankRequisition;
			private GroupControl grpResultReport;
			private AdvancedTextEdit txtPhone;
			private LabelControl lblUrl;
			private AdvancedTextEdit txtUrl;
			private LabelControl lblFax;
			private AdvancedTextEdit txtFax;
			private LabelControl lblPhone;
			private LabelControl lblFooter;
			private LabelControl lblBillingFax;
			private AdvancedTextEdit txtBillingFax;
			private LabelControl lblBillingPhone;
			private AdvancedTextEdit txtBillingPhone;
			private LabelControl lblBillingEmail;
			private AdvancedTextEdit txtBillingEmail;
			private LabelControl lblCoverPageName;
			private AdvancedTextEdit txtCoverPageName;
			private LabelControl lblLaboratoryNameHeader;
			private AdvancedTextEdit txtLaboratoryNameHeader;
			private MemoEdit mmoAddress;
			private LabelControl lblAddress;
			private LabelControl lblLogo;
			private AdvancedTextEdit txtName;
			private SpinEdit cbCumulativeQuantityPreviousResult;
			private CheckEdit cbCumulativeIncludePending;
			private LabelControl lblBlankRequisitionLogo;
			private AdvancedTextEdit txtResultBlankRequisitionName;
			private LabelControl lblCustomReportFax;
			private LabelControl lblCustomReport;
			private LabelControl lblResultAlign;
			private LabelControl lblLisReportType;
			private ComboBoxEdit cbxCustomReportFax;
			private ComboBoxEdit cbxCustomReport;
			private ComboBoxEdit cbxResultAlign;
			private ComboBoxEdit cbxLisReportType;
			private SimpleButton btnSelectPath;
			private SimpleButton btnBrowseLogo;
			private SimpleButton btnLogoSettings;
			private SimpleButton btnExportBlankRequisition;
			private SimpleButton btnBrowseBlankRequisition;
			private LabelControl lblCumulativeIncludePending;
			private LabelControl lblCumulativeQuantity;
			private LabelControl lblShowCollectionTime;
			private GroupControl grpRequisitionReport;
			private LabelControl lblCustomRequisitionReportFax;
			private ComboBoxEdit cbxCustomRequisitionReportFax;
			private LabelControl lblCustomRequisitionReport;
			private ComboBoxEdit cbxCustomRequisitionReport;
			private CheckEdit isFaxRequisitionCheckBox;
			private ExpressCommentPanel rteFooter;
			private CheckEdit cbHideLabTech;
			private LabelControl lblHideLabTech;
		#endregion

		#region Events
			#region Constructor
				/// <summary>
				/// This is the contructor of the ReportSettingsForm class
				/// </summary>
			public ReportSettingsForm()
			{
				// Controls must exist before the loaders below add items to them.
				this.InitializeComponent();
				this.LoadCbxLisReportType();
				// Combo items are filled before LoadSettings because SelectCustomReport and its
				// siblings only select an item already in the list; a stored id with no matching
				// item leaves that combo empty.
				this.LoadCustomReport();
				this.LoadCustomReportFax();
				this.LoadSettings();
			}

			private void LoadCbxLisReportType()
			{
				// Pairs each standard report's name with its type, keeps only the types accepted
				// by MatchesResultReportType, and wraps each pair as an EnumItem so the combo
				// shows the name and stores the enum value.
				var types = ReportDefinition.GetStandardReports().Select(r => Tuple.Create(r.ReportName, r.ReportType))
					.Where(this.MatchesResultReportType)
					.Select(t => new EnumItem(t.Item1, t.Item2))
					.ToList();
				this.cbxLisReportType.Properties.CharacterCasing = CharacterCasing.Upper;
				this.cbxLisReportType.Properties.Items.AddRange(types);
			}

			private bool MatchesResultReportType(Tuple<string, ReportTypeEnum> type)
			{
				// Compares the enum member's name, as text, with two resource strings; only report
				// types whose names equal one of them are offered in cbxLisReportType.
				return type.Item2.ToString() == ResourceStrings.GetString2(396114)
					|| type.Item2.ToString() == ResourceStrings.GetString2(396151);
			}

			private void LoadCustomReport()
			{
				// Waits for the background query to finish, so the constructor does not return
				// until the list is loaded.
				var fullReports = this.GetAllFullReports().Result;
				// One list feeds two combos: reports not flagged IsFaxVersion go to
				// cbxCustomReport and flagged ones to cbxCustomReportFax, so each report appears
				// in exactly one of them.
				var reports = fullReports.Where(cr => !cr.IsFaxVersion).ToArray();
				this.cbxCustomReport.Properties.CharacterCasing = CharacterCasing.Upper;
				this.cbxCustomReport.Properties.Items.AddRange(reports);
				var faxReports = fullReports.Where(cr => cr.IsFaxVersion).ToArray();
				this.cbxCustomReportFax.Properties.CharacterCasing = CharacterCasing.Upper;
				this.cbxCustomReportFax.Properties.Items.AddRange(faxReports);
			}

			private void LoadCustomReportFax()
			{
				// Fills the requisition combos the same way as LoadCustomReport, splitting the
				// list by IsFaxVersion between the plain and fax requisition combos.
				var faxReports = this.GetRequisitionReports().Result;
				var reports = faxReports.Where(cr => !cr.IsFaxVersion).ToArray();
				this.cbxCustomRequisitionReport.Properties.CharacterCasing = CharacterCasing.Upper;
				var items = this.cbxCustomRequisitionReport.Properties.Items;
				items.AddRange(reports);
				var faxReportsFax = faxReports.Where(cr => cr.IsFaxVersion).ToArray();
				this.cbxCustomRequisitionReportFax.Properties.CharacterCasing = CharacterCasing.Upper;
				this.cbxCustomRequisitionReportFax.Properties.Items.AddRange(faxReportsFax);
			}

		private Task<List<CustomReportDTO>> GetAllFullReports()
		{
			// Runs the query on a thread-pool thread; the service is created and disposed inside
			// that task, so each call opens its own instance.
			return Task.Run(() =>
			{
				using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CustomReportService>())
				{
					// ToList materialises the rows before the using block disposes the service.
					return service.GetRequisitionResultCustomReports().ToList();
				}
			});
		}

		private Task<List<CustomReportDTO>> GetRequisitionReports()
		{
			// Issues the same service query as GetAllFullReports, creating and disposing its own
			// service instance inside the task.
			return Task.Run(() =>
			{
				using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CustomReportService>())
				{
					return service.GetRequisitionResultCustomReports().ToList();
				}
			});
		}
			#endregion
		#endregion

		#region Properties

			//returns if has file for logo
			private bool HasLogoFile
			{
				get
				{
					// True only for a file picked in this session; a logo already held in the
					// settings store does not count.
					return this.logo != null;
				}
			}

			//returns if has file for blank requisition
			private bool HasBlankRequisitionFile
			{
				get
				{
					// True only for a blank requisition file picked in this session, not for one
					// already stored.
					return this.blankRequisition != null;
				}
			}

		#endregion

		#region Private Methods

		#region Loading
		public void LoadSettings()
		{
			// When no report setting is stored, the method returns early and every control keeps
			// its default value.
			this.currentSetting = SettingsStore.GetReportSetting();
			this.currentProviderPreferenceSetting = SettingsStore.GetBillingSetting();
			if (this.currentSetting == null)
			{
				return;
			}
			this.txtName.Text = this.currentSetting.LogoName;
			this.txtResultBlankRequisitionName.Text = this.currentSetting.LogoBlankRequisitionName;
			this.txtUrl.Text = this.currentSetting.Url;
			this.rteFooter.CommentsText = this.currentSetting.Footer;
			this.txtPhone.Text = this.currentSetting.Phone;
			this.txtFax.Text = this.currentSetting.Fax;
			this.mmoAddress.Text = this.currentSetting.Address;
			this.txtLaboratoryNameHeader.Text = this.currentSetting.LaboratoryNameHeader;
			this.txtCoverPageName.Text = this.currentSetting.CoverPageName;
			// Billing fields are read from the billing record, which is separate from the report
			// setting.
			this.txtBillingEmail.Text = this.currentProviderPreferenceSetting.EmailAccount;
			this.txtBillingPhone.Text = this.currentProviderPreferenceSetting.Phone;
			this.txtBillingFax.Text = this.currentProviderPreferenceSetting.Fax;
			this.LoadResultDefault(this.currentSetting.ResultDefault);
			// An empty stored alignment leaves the combo unselected, and Validate will then ask
			// for one.
			if (!string.IsNullOrEmpty(this.currentSetting.ResultAddressAlign))
			{
				this.cbxResultAlign.SelectedItem = this.currentSetting.ResultAddressAlign;
			}

			this.cbShowCollectionTime.Checked = this.currentSetting.ShowCollectionTime;
			this.cbHideLabTech.Checked = this.currentSetting.HideLabTech;

			// Custom result reports are restored only when both the normal and fax ids are stored.
			// Setting SelectedIndex to 1 raises ReportDefaultIsLis_CheckedChanged, which enables
			// these combos and, at index 1, keeps the selections just made.
			if (this.currentSetting.CustomReportId.HasValue)
			{
				if (this.currentSetting.CustomReportFaxId.HasValue)
				{
					this.SelectCustomReport(this.currentSetting.CustomReportId);
					this.SelectCustomReportFax(this.currentSetting.CustomReportFaxId);
					this.rgResultReport.SelectedIndex = 1;
				}
			}

			// The requisition pair is restored only when both ids are stored. Checking the box
			// raises isFaxCheckBox_CheckedChanged, which enables both combos without clearing
			// them.
			if (this.currentSetting.CustomRequisitionReportId.HasValue)
			{
				if (this.currentSetting.CustomRequisitionReportFaxId.HasValue)
				{
					this.SelectCustomRequisitionReport(this.currentSetting.CustomRequisitionReportId);
					this.SelectCustomRequisitionReportFax(this.currentSetting.CustomRequisitionReportFaxId);
					this.isFaxRequisitionCheckBox.Checked = true;
				}
			}

			this.cbCumulativeIncludePending.Checked = this.currentSetting.CumulativeIncludePending;

			// The stored int is placed in the SpinEdit as its decimal Value.
			this.cbCumulativeQuantityPreviousResult.Value = this.currentSetting.CumulativeQuantityPreviousResult;
		}
		#endregion
		#region Execution
		/// <summary>
		/// Reads every control, builds fresh settings objects and saves them. The report setting is
		/// saved first, then any newly picked logo files, then the billing setting.
		/// </summary>
		private void Submit()
		{
			string address = this.mmoAddress.Text.Trim();
			string phone = this.txtPhone.Text.Trim();
			string fax = this.txtFax.Text.Trim();
			string url = this.txtUrl.Text.Trim();
			string comments = this.rteFooter.CommentsText;
			string header = this.txtLaboratoryNameHeader.Text.Trim();
			string coverPageName = this.txtCoverPageName.Text.Trim();
			string billingEmail = this.txtBillingEmail.Text.Trim();
			string billingPhone = this.txtBillingPhone.Text.Trim();
			string billingFax = this.txtBillingFax.Text.Trim();
			var resultType = this.cbxLisReportType.EditValue as EnumItem;
			// With no LIS type selected, ELAB is saved as the default result report.
			var resultDefault = resultType != null ? (ReportTypeEnum)resultType.Value : ReportTypeEnum.ELAB;
			// Falls back to CENTER when no alignment is selected, although Validate already
			// requires one before Submit runs.
			var resultAlign = this.cbxResultAlign.SelectedItem != null ? this.cbxResultAlign.SelectedItem.ToString() : CENTER;
			var showCollectionTime = this.cbShowCollectionTime.Checked;
			// Each combo's EditValue is cast to CustomReportDTO; a combo cleared by the radio
			// group or checkbox handlers gives null, which becomes a null id below.
			var idCustomReport = this.cbxCustomReport.EditValue as CustomReportDTO;
			var idCustomReportFax = this.cbxCustomReportFax.EditValue as CustomReportDTO;
			var idCustomRequisitionReport = this.cbxCustomRequisitionReport.EditValue as CustomReportDTO;
			var idcustomRequisitionReportFax = this.cbxCustomRequisitionReportFax.EditValue as CustomReportDTO;

			var settingDTO = new ReportSettings2
			{
				Address = address,
				Url = url,
				CoverPageName = coverPageName,
				Fax = fax,
				Footer = comments,
				LaboratoryNameHeader = header,
				Phone = phone,
				ResultDefault = resultDefault,
				ResultAddressAlign = resultAlign,
				PaddingLeftAddress = this.currentSetting.PaddingLeftAddress,
				PaddingLeftLogo = this.currentSetting.PaddingLeftLogo,
				PaddingTopAddress = this.currentSetting.PaddingTopAddress,
				PaddingTopLogo = this.currentSetting.PaddingTopLogo,
				ShowCollectionTime = showCollectionTime,
				HideLabTech = this.cbHideLabTech.Checked,
				CumulativeQuantityPreviousResult = int.Parse(this.cbCumulativeQuantityPreviousResult.Value.ToString()),
				CumulativeIncludePending = this.cbCumulativeIncludePending.Checked,

				CustomReportId = idCustomReport?.Id,
				CustomReportFaxId = idCustomReportFax?.Id,

				CustomRequisitionReportId = idCustomRequisitionReport?.Id,
				CustomRequisitionReportFaxId = idcustomRequisitionReportFax?.Id,
				PasswordProtected = this.currentSetting.PasswordProtected,
				PasswordField = this.currentSetting.PasswordField,
				AdditionalCopyText = this.currentSetting.AdditionalCopyText
			};

			SettingsStore.SaveReportSetting(settingDTO);
			// Does nothing unless a logo file was picked this session, so saving without browsing
			// keeps the stored logo.
			this.LoadLogo(this.logo);
			this.LoadBlankRequisition(this.blankRequisition);

			// Fields this form does not edit are copied from the record loaded at start so they
			// survive the save.
			var currentProviderPreferenceSetting = new BillingSettings
			{
				EmailAccount = billingEmail,
				Fax = billingFax,
				HL7BillingExportMode = this.currentProviderPreferenceSetting.HL7BillingExportMode,
				IncludeUrlOnlinePayments = this.currentProviderPreferenceSetting.IncludeUrlOnlinePayments,
				MaximumDXsAllowedPerInvoice = this.currentProviderPreferenceSetting.MaximumDXsAllowedPerInvoice,
				Path = this.currentProviderPreferenceSetting.Path,
				UrlOnlinePayments = this.currentProviderPreferenceSetting.UrlOnlinePayments,
				Phone = billingPhone
			};

			SettingsStore.SaveBillingSetting(currentProviderPreferenceSetting);
		}

		/// <summary>
		/// Reads the whole picked file into a buffer sized from the stream length and stores it
		/// with the file's name as the report logo.
		/// </summary>
		private void LoadLogo(FileInfo info)
		{
			if (info == null)
			{
				return;
			}

			using (var stream = info.OpenRead())
			{
				var bufor = new byte[stream.Length];
				var read = stream.Read(bufor, 0, bufor.Length);

				bool isSaved = SettingsStore.SaveReportLogo(bufor, info.Name);
			}
		}

		/// <summary>
		/// Stores the picked blank requisition file under its file name, in the same way LoadLogo
		/// stores the logo.
		/// </summary>
		private void LoadBlankRequisition(FileInfo info)
		{
			if (info == null)
			{
				return;
			}

			using (var stream = info.OpenRead())
			{
				var bufor = new byte[stream.Length];
				var read = stream.Read(bufor, 0, bufor.Length);

				SettingsStore.SaveBlankRequisitionLogo(bufor, info.Name);
			}
		}

		/// <summary>
		/// Writes the logo bytes and name held in the stored report setting into the chosen folder;
		/// FileMode.OpenOrCreate opens a file of the same name if one is already there. With no
		/// stored setting it writes nothing.
		/// </summary>
		private void SaveLogoAsFile(string path)
		{
			var record = SettingsStore.GetReportSetting();
			if (record == null)
			{
				return;
			}

			var writ = new FileWriter(path);
			writ.Export(record.Logo, record.LogoName, FileMode.OpenOrCreate);
		}

		/// <summary>
		/// Same as SaveLogoAsFile, but exports the stored blank requisition logo and its name.
		/// </summary>
		private void SaveLogoBlankRequisitionAsFile(string path)
		{
			var record = SettingsStore.GetReportSetting();
			if (record == null)
			{
				return;
			}

			var writ = new FileWriter(path);
			writ.Export(record.LogoBlankRequisition, record.LogoBlankRequisitionName, FileMode.OpenOrCreate);
		}

		/// <summary>
		/// Copies the logo picked this session, not yet saved, into the chosen folder under its
		/// original name. It returns quietly if that file has since been deleted.
		/// </summary>
		private void SaveTempLogoAsFile(string path)
		{

			if (this.logo == null || !this.logo.Exists)
			{
				return;
			}

			using (FileStream stream = File.OpenRead(this.logo.FullName))
			{
				var writ = new FileWriter(path);
				var bufor = new byte[stream.Length];
				var read = stream.Read(bufor, 0, bufor.Length);

				writ.Export(bufor, this.logo.Name, FileMode.OpenOrCreate);
			}
		}

		/// <summary>
		/// Copies the unsaved blank requisition file picked this session into the chosen folder,
		/// and skips the copy if the file no longer exists.
		/// </summary>
		private void SaveTempBlankRequisitionAsFile(string path)
		{
			if (this.blankRequisition == null || !this.blankRequisition.Exists)
			{
				return;
			}

			using (FileStream stream = File.OpenRead(this.blankRequisition.FullName))
			{
				var writ = new FileWriter(path);
				var bufor = new byte[stream.Length];
				var read = stream.Read(bufor, 0, bufor.Length);

				writ.Export(bufor, this.blankRequisition.Name, FileMode.OpenOrCreate);
			}
		}

		#endregion

		/// <summary>
		/// Marks every failing field rather than stopping at the first, and returns true only when
		/// none fail. The custom result pair is required only when the second radio option is
		/// chosen, the requisition pair only when its checkbox is ticked, and alignment is always
		/// required.
		/// </summary>
		private bool Validate()
		{
			var hasError = false;

			if (this.rgResultReport.SelectedIndex == 1)
			{
				if (this.cbxCustomReport.SelectedItem == null)
				{
					this.SetFieldError(this.cbxCustomReport, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
					hasError = true;
				}
			}

			if (this.rgResultReport.SelectedIndex == 1)
			{
				if (this.cbxCustomReportFax.SelectedItem == null)
				{
					this.SetFieldError(this.cbxCustomReportFax, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
					hasError = true;
				}
			}

			if (this.isFaxRequisitionCheckBox.Checked && this.cbxCustomRequisitionReport.SelectedItem == null)
			{
				this.SetFieldError(this.cbxCustomRequisitionReport, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				hasError = true;
			}

			if (this.isFaxRequisitionCheckBox.Checked && this.cbxCustomRequisitionReportFax.SelectedItem == null)
			{
				this.SetFieldError(this.cbxCustomRequisitionReportFax, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				hasError = true;
			}

			if (this.cbxResultAlign.SelectedItem == null)
			{
				this.SetFieldError(this.cbxResultAlign, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				hasError = true;
			}

			return !hasError;
		}

		/// <summary>
		/// Selects the LIS report item whose stored enum value equals resultDefault. If the type
		/// was filtered out of the combo, the selection stays unchanged; if two items shared a
		/// value, SingleOrDefault would throw.
		/// </summary>
		private void LoadResultDefault(ReportTypeEnum resultDefault)
		{
			var reports = this.cbxLisReportType.Properties.Items.Cast<EnumItem>().ToArray();

			var type = reports.SingleOrDefault(r => (ReportTypeEnum)r.Value == resultDefault);
			if (type == null)
			{
				return;
			}
			this.cbxLisReportType.SelectedItem = type;
		}

		/// <summary>
		/// Looks up the report by id among the combo's current items; a null id or an id not in the
		/// list leaves the selection as it is.
		/// </summary>
		private void SelectCustomReport(int? idCustomReport)
		{

			var customReports = this.cbxCustomReport.Properties.Items.Cast<CustomReportDTO>().ToArray();

			var customReport = customReports.SingleOrDefault(cr => cr.Id == idCustomReport);
			if (customReport == null)
			{
				return;
			}
			this.cbxCustomReport.SelectedItem = customReport;
		}


		/// <summary>
		/// Same lookup as SelectCustomReport, run against the fax combo's items.
		/// </summary>
		private void SelectCustomReportFax(int? idCustomReport)
		{
			var customReports = this.cbxCustomReportFax.Properties.Items.Cast<CustomReportDTO>().ToArray();

			var customReport = customReports.SingleOrDefault(cr => cr.Id == idCustomReport);
			if (customReport == null)
			{
				return;
			}
			this.cbxCustomReportFax.SelectedItem = customReport;
		}

		/// <summary>
		/// Same lookup against the requisition report combo.
		/// </summary>
		private void SelectCustomRequisitionReport(int? idCustomReport)
		{
			var customReports = this.cbxCustomRequisitionReport.Properties.Items.Cast<CustomReportDTO>().ToArray();

			var customReport = customReports.SingleOrDefault(cr => cr.Id == idCustomReport);
			if (customReport == null)
			{
				return;
			}
			this.cbxCustomRequisitionReport.SelectedItem = customReport;
		}


		/// <summary>
		/// Same lookup against the requisition fax combo.
		/// </summary>
		private void SelectCustomRequisitionReportFax(int? idCustomReport)
		{
			var customReports = this.cbxCustomRequisitionReportFax.Properties.Items.Cast<CustomReportDTO>().ToArray();

			var customReport = customReports.SingleOrDefault(cr => cr.Id == idCustomReport);
			if (customReport == null)
			{
				return;
			}
			this.cbxCustomRequisitionReportFax.SelectedItem = customReport;
		}
			#endregion

		#region Private Events
			private void SaveButton_Click(object sender, EventArgs e)
			{
				// Clears marks from an earlier attempt so only this attempt's errors are shown.
				this.RequiredErrorProvider.Clear();

				if (!this.Validate())
				{
					return;
				}

				// Shows a splash that locks the parent while Submit writes to the store; the form
				// closes only after the splash is closed.
				SplashHelper.ShowSplashForm(this, true, true, Resources.MessageSaving, null, false, false, ParentFormState.Locked);
				this.Submit();
				SplashHelper.CloseSplash(true);
				this.Close();
			}

			private void CancelButton_Click(object sender, EventArgs e)
			{
				this.Close();
			}

			/// <summary>
			/// Index 0 means a standard LIS report, where the type, collection-time and lab-tech
			/// options apply. Index 1 means custom reports, where only the two custom combos apply.
			/// </summary>
			private void ReportDefaultIsLis_CheckedChanged(object sender, EventArgs e)
			{
				var isLisReport = this.rgResultReport.SelectedIndex == 0;

				this.cbxLisReportType.Enabled = isLisReport;
				this.cbShowCollectionTime.Enabled = isLisReport;
				this.cbHideLabTech.Enabled = isLisReport;
				this.cbxCustomReport.Enabled = !isLisReport;
				this.cbxCustomReportFax.Enabled = !isLisReport;

				// Going back to the LIS option clears both custom selections, so Submit saves null
				// custom ids, and removes their required-field marks.
				if (isLisReport)
				{
					this.cbxCustomReport.SelectedItem = null;
					this.cbxCustomReportFax.SelectedItem = null;
					this.RequiredErrorProvider.Clear();
				}
			}

			private void FileLogo_NavigateClick(object sender, EventArgs e)
			{
				using (var file = new OpenFileDialog())
				{
					file.Filter = Resources.LogoFilterFiles;

					// A cancelled dialog gives an empty path, which fails File.Exists, so any
					// earlier selection is kept.
					var path = WinFormsHelpers.ShowCommonDialog(file, this) == DialogResult.OK
						? file.FileName : "";

					if (!File.Exists(path))
					{
						return;
					}
					this.logo = new FileInfo(path);
					// The read-only box shows only the file name here, while the blank requisition
					// handler shows the full path.
					this.txtName.Text = this.logo.Name;
				}
			}

			private void FileLogoBlankRequisition_NavigateClick(object sender, EventArgs e)
			{
				using (var file = new OpenFileDialog())
				{
					file.Filter = Resources.LogoFilterFiles;

					var path = WinFormsHelpers.ShowCommonDialog(file, this) == DialogResult.OK
						? file.FileName : "";

					if (!File.Exists(path))
					{
						return;
					}
					this.blankRequisition = new FileInfo(path);
					// Shows the full path of the chosen file in the read-only box.
					this.txtResultBlankRequisitionName.Text = path;
				}
			}

			private void BtnLogoSettings_Click(object sender, EventArgs e)
			{
				WinFormsHelpers.ShowDialogTracked(new LogoSettingsForm(), this);
			}

			/// <summary>
			/// Exports the logo to a chosen folder. A file picked this session takes priority over
			/// the stored logo, and only one of the two is written.
			/// </summary>
			private void btnSelectPath_Click(object sender, EventArgs e)
			{
				using (var dialog = new FolderBrowserDialog())
				{
					if (WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK)
					{
						if (!Directory.Exists(dialog.SelectedPath))
						{
							return;
						}

						if (this.HasLogoFile)
						{
							this.SaveTempLogoAsFile(dialog.SelectedPath);
							return;
						}

						this.SaveLogoAsFile(dialog.SelectedPath);
					}
				}
			}

			/// <summary>
			/// Exports the blank requisition logo, preferring a file picked this session over the
			/// stored one.
			/// </summary>
			private void btnBrowse_Click(object sender, EventArgs e)
			{
				using (var dialog = new FolderBrowserDialog())
				{
					if (WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK)
					{
						if (!Directory.Exists(dialog.SelectedPath))
						{
							return;
						}

						if (this.HasBlankRequisitionFile)
						{
							this.SaveTempBlankRequisitionAsFile(dialog.SelectedPath);
							return;
						}

						this.SaveLogoBlankRequisitionAsFile(dialog.SelectedPath);
					}
				}
			}

			/// <summary>
			/// The checkbox enables both requisition combos together. Unticking it clears their
			/// selections, so null requisition ids are saved, and removes their required marks.
			/// </summary>
			private void isFaxCheckBox_CheckedChanged(object sender, EventArgs e)
			{
				var enabled = this.isFaxRequisitionCheckBox.Checked;

				this.cbxCustomRequisitionReport.Enabled = enabled;
				this.cbxCustomRequisitionReportFax.Enabled = enabled;

				if (!enabled)
				{
					this.cbxCustomRequisitionReport.SelectedItem = null;
					this.cbxCustomRequisitionReportFax.SelectedItem = null;
					this.RequiredErrorProvider.Clear();
				}

			}
		#endregion

		#region Designer
		/// <summary>
		/// Releases the component container when disposing, then lets the base form release the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and positions every control and wires the click and change handlers. Layout is
		/// suspended during setup and resumed at the end. The custom and requisition combos start
		/// disabled and the radio group starts at the LIS option, so the handlers above decide when
		/// they become usable.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ReportSettingsForm));
			this.pnlMain = new PanelControl();
			this.rteFooter = new ExpressCommentPanel();
			this.grpRequisitionReport = new GroupControl();
			this.lblCustomRequisitionReportFax = new LabelControl();
			this.cbxCustomRequisitionReportFax = new ComboBoxEdit();
			this.lblCustomRequisitionReport = new LabelControl();
			this.cbxCustomRequisitionReport = new ComboBoxEdit();
			this.isFaxRequisitionCheckBox = new CheckEdit();
			this.btnSelectPath = new SimpleButton();
			this.btnBrowseLogo = new SimpleButton();
			this.lblResultAlign = new LabelControl();
			this.lblFooter = new LabelControl();
			this.lblBillingFax = new LabelControl();
			this.txtBillingFax = new AdvancedTextEdit();
			this.cbxResultAlign = new ComboBoxEdit();
			this.lblBillingPhone = new LabelControl();
			this.txtBillingPhone = new AdvancedTextEdit();
			this.lblBillingEmail = new LabelControl();
			this.txtBillingEmail = new AdvancedTextEdit();
			this.lblCoverPageName = new LabelControl();
			this.txtCoverPageName = new AdvancedTextEdit();
			this.lblLaboratoryNameHeader = new LabelControl();
			this.txtLaboratoryNameHeader = new AdvancedTextEdit();
			this.mmoAddress = new MemoEdit();
			this.lblAddress = new LabelControl();
			this.lblLogo = new LabelControl();
			this.txtName = new AdvancedTextEdit();
			this.lblUrl = new LabelControl();
			this.txtUrl = new AdvancedTextEdit();
			this.lblFax = new LabelControl();
			this.txtFax = new AdvancedTextEdit();
			this.lblPhone = new LabelControl();
			this.txtPhone = new AdvancedTextEdit();
			this.grpCumulative = new GroupControl();
			this.lblCumulativeIncludePending = new LabelControl();
			this.lblCumulativeQuantity = new LabelControl();
			this.cbCumulativeQuantityPreviousResult = new SpinEdit();
			this.cbCumulativeIncludePending = new CheckEdit();
			this.grpBlankRequisition = new GroupControl();
			this.btnLogoSettings = new SimpleButton();
			this.btnExportBlankRequisition = new SimpleButton();
			this.btnBrowseBlankRequisition = new SimpleButton();
			this.lblBlankRequisitionLogo = new LabelControl();
			this.txtResultBlankRequisitionName = new AdvancedTextEdit();
			this.grpResultReport = new GroupControl();
			this.lblShowCollectionTime = new LabelControl();
			this.lblCustomReportFax = new LabelControl();
			this.lblCustomReport = new LabelControl();
			this.lblLisReportType = new LabelControl();
			this.cbxCustomReportFax = new ComboBoxEdit();
			this.cbxCustomReport = new ComboBoxEdit();
			this.cbxLisReportType = new ComboBoxEdit();
			this.rgResultReport = new RadioGroup();
			this.cbShowCollectionTime = new CheckEdit();
			this.pnlButtons = new PanelControl();
			this.btnCancel = new SimpleButton();
			this.btnSave = new SimpleButton();
			this.lblHideLabTech = new LabelControl();
			this.cbHideLabTech = new CheckEdit();
			((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
			((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
			((ISupportInitialize)this.HeaderPanel).BeginInit();
			((ISupportInitialize)this.pnlMain).BeginInit();
			this.pnlMain.SuspendLayout();
			((ISupportInitialize)this.grpRequisitionReport).BeginInit();
			this.grpRequisitionReport.SuspendLayout();
			((ISupportInitialize)this.cbxCustomRequisitionReportFax.Properties).BeginInit();
			((ISupportInitialize)this.cbxCustomRequisitionReport.Properties).BeginInit();
			((ISupportInitialize)this.isFaxRequisitionCheckBox.Properties).BeginInit();
			((ISupportInitialize)this.txtBillingFax.Properties).BeginInit();
			((ISupportInitialize)this.cbxResultAlign.Properties).BeginInit();
			((ISupportInitialize)this.txtBillingPhone.Properties).BeginInit();
			((ISupportInitialize)this.txtBillingEmail.Properties).BeginInit();
			((ISupportInitialize)this.txtCoverPageName.Properties).BeginInit();
			((ISupportInitialize)this.txtLaboratoryNameHeader.Properties).BeginInit();
			((ISupportInitialize)this.mmoAddress.Properties).BeginInit();
			((ISupportInitialize)this.txtName.Properties).BeginInit();
			((ISupportInitialize)this.txtUrl.Properties).BeginInit();
			((ISupportInitialize)this.txtFax.Properties).BeginInit();
			((ISupportInitialize)this.txtPhone.Properties).BeginInit();
			((ISupportInitialize)this.grpCumulative).BeginInit();
			this.grpCumulative.SuspendLayout();
			((ISupportInitialize)this.cbCumulativeQuantityPreviousResult.Properties).BeginInit();
			((ISupportInitialize)this.cbCumulativeIncludePending.Properties).BeginInit();
			((ISupportInitialize)this.grpBlankRequisition).BeginInit();
			this.grpBlankRequisition.SuspendLayout();
			((ISupportInitialize)this.txtResultBlankRequisitionName.Properties).BeginInit();
			((ISupportInitialize)this.grpResultReport).BeginInit();
			this.grpResultReport.SuspendLayout();
			((ISupportInitialize)this.cbxCustomReportFax.Properties).BeginInit();
			((ISupportInitialize)this.cbxCustomReport.Properties).BeginInit();
			((ISupportInitialize)this.cbxLisReportType.Properties).BeginInit();
			((ISupportInitialize)this.rgResultReport.Properties).BeginInit();
			((ISupportInitialize)this.cbShowCollectionTime.Properties).BeginInit();
			((ISupportInitialize)this.pnlButtons).BeginInit();
			this.pnlButtons.SuspendLayout();
			((ISupportInitialize)this.cbHideLabTech.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new Size(646, 4);
			// 
			// pnlMain
			// 
			this.pnlMain.BorderStyle = BorderStyles.NoBorder;
			this.pnlMain.Controls.Add(this.rteFooter);
			this.pnlMain.Controls.Add(this.grpRequisitionReport);
			this.pnlMain.Controls.Add(this.btnSelectPath);
			this.pnlMain.Controls.Add(this.btnBrowseLogo);
			this.pnlMain.Controls.Add(this.lblResultAlign);
			this.pnlMain.Controls.Add(this.lblFooter);
			this.pnlMain.Controls.Add(this.lblBillingFax);
			this.pnlMain.Controls.Add(this.txtBillingFax);
			this.pnlMain.Controls.Add(this.cbxResultAlign);
			this.pnlMain.Controls.Add(this.lblBillingPhone);
			this.pnlMain.Controls.Add(this.txtBillingPhone);
			this.pnlMain.Controls.Add(this.lblBillingEmail);
			this.pnlMain.Controls.Add(this.txtBillingEmail);
			this.pnlMain.Controls.Add(this.lblCoverPageName);
			this.pnlMain.Controls.Add(this.txtCoverPageName);
			this.pnlMain.Controls.Add(this.lblLaboratoryNameHeader);
			this.pnlMain.Controls.Add(this.txtLaboratoryNameHeader);
			this.pnlMain.Controls.Add(this.mmoAddress);
			this.pnlMain.Controls.Add(this.lblAddress);
			this.pnlMain.Controls.Add(this.lblLogo);
			this.pnlMain.Controls.Add(this.txtName);
			this.pnlMain.Controls.Add(this.lblUrl);
			this.pnlMain.Controls.Add(this.txtUrl);
			this.pnlMain.Controls.Add(this.lblFax);
			this.pnlMain.Controls.Add(this.txtFax);
			this.pnlMain.Controls.Add(this.lblPhone);
			this.pnlMain.Controls.Add(this.txtPhone);
			this.pnlMain.Controls.Add(this.grpCumulative);
			this.pnlMain.Controls.Add(this.grpBlankRequisition);
			this.pnlMain.Controls.Add(this.grpResultReport);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.Name = ResourceStrings.GetString2(164953);
			this.pnlMain.Size = new Size(646, 672);
			this.pnlMain.TabIndex = 0;
			// 
			// rteFooter
			// 
			this.rteFooter.Appearance.Font = new Font(ResourceStrings.GetString2(202076), 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rteFooter.Appearance.Options.UseFont = true;
			this.rteFooter.CommentsText = "";
			this.rteFooter.FormattedText = "";
			this.rteFooter.IgnoredOnSearch = false;
			this.rteFooter.Location = new Point(160, 227);
			this.rteFooter.Name = ResourceStrings.GetString2(202093);
			this.rteFooter.PlaneText = ResourceStrings.GetString2(105620);
			this.rteFooter.ShowCommentButton = true;
			this.rteFooter.Size = new Size(473, 81);
			this.rteFooter.TabIndex = 145;
			// 
			// grpRequisitionReport
			// 
			this.grpRequisitionReport.Controls.Add(this.lblCustomRequisitionReportFax);
			this.grpRequisitionReport.Controls.Add(this.cbxCustomRequisitionReportFax);
			this.grpRequisitionReport.Controls.Add(this.lblCustomRequisitionReport);
			this.grpRequisitionReport.Controls.Add(this.cbxCustomRequisitionReport);
			this.grpRequisitionReport.Controls.Add(this.isFaxRequisitionCheckBox);
			this.grpRequisitionReport.Location = new Point(15, 442);
			this.grpRequisitionReport.Name = ResourceStrings.GetString2(200674);
			this.grpRequisitionReport.Size = new Size(615, 79);
			this.grpRequisitionReport.TabIndex = 16;
			this.grpRequisitionReport.Text = ResourceStrings.GetString2(202126);
			// 
			// lblCustomRequisitionReportFax
			// 
			this.lblCustomRequisitionReportFax.Appearance.FontSizeDelta = 1;
			this.lblCustomRequisitionReportFax.Appearance.Options.UseFont = true;
			this.lblCustomRequisitionReportFax.Location = new Point(47, 53);
			this.lblCustomRequisitionReportFax.Name = ResourceStrings.GetString2(202181);
			this.lblCustomRequisitionReportFax.Size = new Size(114, 14);
			this.lblCustomRequisitionReportFax.TabIndex = 89;
			this.lblCustomRequisitionReportFax.Text = ResourceStrings.GetString2(202210);
			// 
			// cbxCustomRequisitionReportFax
			// 
			this.cbxCustomRequisitionReportFax.Enabled = false;
			this.cbxCustomRequisitionReportFax.Location = new Point(176, 51);
			this.cbxCustomRequisitionReportFax.Name = ResourceStrings.GetString2(202249);
			this.cbxCustomRequisitionReportFax.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cbxCustomRequisitionReportFax.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.cbxCustomRequisitionReportFax.Size = new Size(326, 20);
			this.cbxCustomRequisitionReportFax.TabIndex = 2;
			// 
			// lblCustomRequisitionReport
			// 
			this.lblCustomRequisitionReport.Appearance.FontSizeDelta = 1;
			this.lblCustomRequisitionReport.Appearance.Options.UseFont = true;
			this.lblCustomRequisitionReport.Location = new Point(47, 28);
			this.lblCustomRequisitionReport.Name = ResourceStrings.GetString2(202314);
			this.lblCustomRequisitionReport.Size = new Size(123, 14);
			this.lblCustomRequisitionReport.TabIndex = 87;
			this.lblCustomRequisitionReport.Text = ResourceStrings.GetString2(202343);
			// 
			// cbxCustomRequisitionReport
			// 
			this.cbxCustomRequisitionReport.Enabled = false;
			this.cbxCustomRequisitionReport.Location = new Point(176, 25);
			this.cbxCustomRequisitionReport.Name = ResourceStrings.GetString2(202386);
			this.cbxCustomRequisitionReport.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cbxCustomRequisitionReport.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.cbxCustomRequisitionReport.Size = new Size(326, 20);
			this.cbxCustomRequisitionReport.TabIndex = 1;
			// 
			// isFaxRequisitionCheckBox
			// 
			this.isFaxRequisitionCheckBox.Location = new Point(14, 36);
			this.isFaxRequisitionCheckBox.Name = ResourceStrings.GetString2(202445);
			this.isFaxRequisitionCheckBox.Properties.Caption = "";
			this.isFaxRequisitionCheckBox.Size = new Size(18, 19);
			this.isFaxRequisitionCheckBox.TabIndex = 0;
			this.isFaxRequisitionCheckBox.CheckedChanged += new EventHandler(this.isFaxCheckBox_CheckedChanged);
			// 
			// btnSelectPath
			// 
			this.btnSelectPath.ImageOptions.Image = Resources.Export;
			this.btnSelectPath.Location = new Point(607, 37);
			this.btnSelectPath.Name = ResourceStrings.GetString2(202486);
			this.btnSelectPath.Size = new Size(23, 23);
			this.btnSelectPath.TabIndex = 5;
			this.btnSelectPath.Click += new EventHandler(this.btnSelectPath_Click);
			// 
			// btnBrowseLogo
			// 
			this.btnBrowseLogo.Location = new Point(526, 37);
			this.btnBrowseLogo.Name = ResourceStrings.GetString2(14471);
			this.btnBrowseLogo.Size = new Size(75, 23);
			this.btnBrowseLogo.TabIndex = 4;
			this.btnBrowseLogo.Text = ResourceStrings.GetString2(174107);
			this.btnBrowseLogo.Click += new EventHandler(this.FileLogo_NavigateClick);
			// 
			// lblResultAlign
			// 
			this.lblResultAlign.Appearance.FontSizeDelta = 1;
			this.lblResultAlign.Appearance.Options.UseFont = true;
			this.lblResultAlign.Location = new Point(405, 14);
			this.lblResultAlign.Name = ResourceStrings.GetString2(197432);
			this.lblResultAlign.Size = new Size(116, 14);
			this.lblResultAlign.TabIndex = 85;
			this.lblResultAlign.Text = ResourceStrings.GetString2(202513);
			// 
			// lblFooter
			// 
			this.lblFooter.Appearance.FontSizeDelta = 1;
			this.lblFooter.Appearance.Options.UseFont = true;
			this.lblFooter.Location = new Point(15, 227);
			this.lblFooter.Name = ResourceStrings.GetString2(193091);
			this.lblFooter.Size = new Size(93, 14);
			this.lblFooter.TabIndex = 83;
			this.lblFooter.Text = ResourceStrings.GetString2(202554);
			// 
			// lblBillingFax
			// 
			this.lblBillingFax.Appearance.FontSizeDelta = 1;
			this.lblBillingFax.Appearance.Options.UseFont = true;
			this.lblBillingFax.Location = new Point(313, 200);
			this.lblBillingFax.Name = ResourceStrings.GetString2(188198);
			this.lblBillingFax.Size = new Size(121, 14);
			this.lblBillingFax.TabIndex = 82;
			this.lblBillingFax.Text = ResourceStrings.GetString2(202583);
			// 
			// txtBillingFax
			// 
			this.txtBillingFax.Format = TextFormat.Text;
			this.txtBillingFax.Location = new Point(442, 197);
			this.txtBillingFax.Name = ResourceStrings.GetString2(202628);
			this.txtBillingFax.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtBillingFax.SaveLiteral = true;
			this.txtBillingFax.Size = new Size(188, 20);
			this.txtBillingFax.TabIndex = 11;
			// 
			// cbxResultAlign
			// 
			this.cbxResultAlign.Location = new Point(526, 12);
			this.cbxResultAlign.Name = ResourceStrings.GetString2(202657);
			this.cbxResultAlign.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cbxResultAlign.Properties.Items.AddRange(new object[]
			{
				ResourceStrings.GetString2(202692),
				ResourceStrings.GetString2(6205),
				ResourceStrings.GetString2(202701)
			});
			this.cbxResultAlign.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.cbxResultAlign.Size = new Size(104, 20);
			this.cbxResultAlign.TabIndex = 13;
			// 
			// lblBillingPhone
			// 
			this.lblBillingPhone.Appearance.FontSizeDelta = 1;
			this.lblBillingPhone.Appearance.Options.UseFont = true;
			this.lblBillingPhone.Location = new Point(15, 203);
			this.lblBillingPhone.Name = ResourceStrings.GetString2(188171);
			this.lblBillingPhone.Size = new Size(138, 14);
			this.lblBillingPhone.TabIndex = 80;
			this.lblBillingPhone.Text = ResourceStrings.GetString2(202712);
			// 
			// txtBillingPhone
			// 
			this.txtBillingPhone.Format = TextFormat.Text;
			this.txtBillingPhone.Location = new Point(160, 198);
			this.txtBillingPhone.Name = ResourceStrings.GetString2(202761);
			this.txtBillingPhone.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtBillingPhone.SaveLiteral = true;
			this.txtBillingPhone.Size = new Size(146, 20);
			this.txtBillingPhone.TabIndex = 10;
			// 
			// lblBillingEmail
			// 
			this.lblBillingEmail.Appearance.FontSizeDelta = 1;
			this.lblBillingEmail.Appearance.Options.UseFont = true;
			this.lblBillingEmail.Location = new Point(15, 177);
			this.lblBillingEmail.Name = ResourceStrings.GetString2(193251);
			this.lblBillingEmail.Size = new Size(110, 14);
			this.lblBillingEmail.TabIndex = 78;
			this.lblBillingEmail.Text = ResourceStrings.GetString2(202794);
			// 
			// txtBillingEmail
			// 
			this.txtBillingEmail.Format = TextFormat.Text;
			this.txtBillingEmail.Location = new Point(160, 172);
			this.txtBillingEmail.Name = ResourceStrings.GetString2(202837);
			this.txtBillingEmail.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtBillingEmail.SaveLiteral = true;
			this.txtBillingEmail.Size = new Size(470, 20);
			this.txtBillingEmail.TabIndex = 9;
			// 
			// lblCoverPageName
			// 
			this.lblCoverPageName.Appearance.FontSizeDelta = 1;
			this.lblCoverPageName.Appearance.Options.UseFont = true;
			this.lblCoverPageName.Location = new Point(15, 151);
			this.lblCoverPageName.Name = ResourceStrings.GetString2(193332);
			this.lblCoverPageName.Size = new Size(139, 14);
			this.lblCoverPageName.TabIndex = 76;
			this.lblCoverPageName.Text = ResourceStrings.GetString2(202870);
			// 
			// txtCoverPageName
			// 
			this.txtCoverPageName.Format = TextFormat.Text;
			this.txtCoverPageName.Location = new Point(160, 146);
			this.txtCoverPageName.Name = ResourceStrings.GetString2(202917);
			this.txtCoverPageName.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtCoverPageName.SaveLiteral = true;
			this.txtCoverPageName.Size = new Size(470, 20);
			this.txtCoverPageName.TabIndex = 8;
			// 
			// lblLaboratoryNameHeader
			// 
			this.lblLaboratoryNameHeader.Appearance.FontSizeDelta = 1;
			this.lblLaboratoryNameHeader.Appearance.Options.UseFont = true;
			this.lblLaboratoryNameHeader.Location = new Point(15, 125);
			this.lblLaboratoryNameHeader.Name = ResourceStrings.GetString2(187994);
			this.lblLaboratoryNameHeader.Size = new Size(97, 14);
			this.lblLaboratoryNameHeader.TabIndex = 74;
			this.lblLaboratoryNameHeader.Text = ResourceStrings.GetString2(202944);
			// 
			// txtLaboratoryNameHeader
			// 
			this.txtLaboratoryNameHeader.Format = TextFormat.Text;
			this.txtLaboratoryNameHeader.Location = new Point(160, 120);
			this.txtLaboratoryNameHeader.Name = ResourceStrings.GetString2(202975);
			this.txtLaboratoryNameHeader.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtLaboratoryNameHeader.SaveLiteral = true;
			this.txtLaboratoryNameHeader.Size = new Size(470, 20);
			this.txtLaboratoryNameHeader.TabIndex = 7;
			// 
			// mmoAddress
			// 
			this.mmoAddress.Location = new Point(79, 66);
			this.mmoAddress.Name = ResourceStrings.GetString2(203004);
			this.mmoAddress.Size = new Size(551, 48);
			this.mmoAddress.TabIndex = 6;
			// 
			// lblAddress
			// 
			this.lblAddress.Appearance.FontSizeDelta = 1;
			this.lblAddress.Appearance.Options.UseFont = true;
			this.lblAddress.Location = new Point(15, 68);
			this.lblAddress.Name = ResourceStrings.GetString2(161377);
			this.lblAddress.Size = new Size(43, 14);
			this.lblAddress.TabIndex = 71;
			this.lblAddress.Text = ResourceStrings.GetString2(160717);
			// 
			// lblLogo
			// 
			this.lblLogo.Appearance.FontSizeDelta = 1;
			this.lblLogo.Appearance.Options.UseFont = true;
			this.lblLogo.Location = new Point(325, 45);
			this.lblLogo.Name = ResourceStrings.GetString2(159249);
			this.lblLogo.Size = new Size(27, 14);
			this.lblLogo.TabIndex = 69;
			this.lblLogo.Text = ResourceStrings.GetString2(203039);
			// 
			// txtName
			// 
			this.txtName.Enabled = false;
			this.txtName.Format = TextFormat.Text;
			this.txtName.Location = new Point(359, 39);
			this.txtName.Name = ResourceStrings.GetString2(203048);
			this.txtName.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtName.SaveLiteral = true;
			this.txtName.Size = new Size(158, 20);
			this.txtName.TabIndex = 3;
			// 
			// lblUrl
			// 
			this.lblUrl.Appearance.FontSizeDelta = 1;
			this.lblUrl.Appearance.Options.UseFont = true;
			this.lblUrl.Location = new Point(15, 41);
			this.lblUrl.Name = ResourceStrings.GetString2(160634);
			this.lblUrl.Size = new Size(21, 14);
			this.lblUrl.TabIndex = 67;
			this.lblUrl.Text = ResourceStrings.GetString2(203077);
			// 
			// txtUrl
			// 
			this.txtUrl.Format = TextFormat.Text;
			this.txtUrl.Location = new Point(79, 39);
			this.txtUrl.Name = ResourceStrings.GetString2(203084);
			this.txtUrl.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtUrl.SaveLiteral = true;
			this.txtUrl.Size = new Size(227, 20);
			this.txtUrl.TabIndex = 2;
			// 
			// lblFax
			// 
			this.lblFax.Appearance.FontSizeDelta = 1;
			this.lblFax.Appearance.Options.UseFont = true;
			this.lblFax.Location = new Point(228, 14);
			this.lblFax.Name = ResourceStrings.GetString2(160096);
			this.lblFax.Size = new Size(18, 14);
			this.lblFax.TabIndex = 65;
			this.lblFax.Text = ResourceStrings.GetString2(148619);
			// 
			// txtFax
			// 
			this.txtFax.Format = TextFormat.Text;
			this.txtFax.Location = new Point(252, 12);
			this.txtFax.Name = ResourceStrings.GetString2(203111);
			this.txtFax.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtFax.SaveLiteral = true;
			this.txtFax.Size = new Size(143, 20);
			this.txtFax.TabIndex = 1;
			// 
			// lblPhone
			// 
			this.lblPhone.Appearance.FontSizeDelta = 1;
			this.lblPhone.Appearance.Options.UseFont = true;
			this.lblPhone.Location = new Point(15, 14);
			this.lblPhone.Name = ResourceStrings.GetString2(187967);
			this.lblPhone.Size = new Size(35, 14);
			this.lblPhone.TabIndex = 63;
			this.lblPhone.Text = ResourceStrings.GetString2(106992);
			// 
			// txtPhone
			// 
			this.txtPhone.Format = TextFormat.Text;
			this.txtPhone.Location = new Point(79, 12);
			this.txtPhone.Name = ResourceStrings.GetString2(203138);
			this.txtPhone.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtPhone.SaveLiteral = true;
			this.txtPhone.Size = new Size(143, 20);
			this.txtPhone.TabIndex = 0;
			// 
			// grpCumulative
			// 
			this.grpCumulative.Controls.Add(this.lblCumulativeIncludePending);
			this.grpCumulative.Controls.Add(this.lblCumulativeQuantity);
			this.grpCumulative.Controls.Add(this.cbCumulativeQuantityPreviousResult);
			this.grpCumulative.Controls.Add(this.cbCumulativeIncludePending);
			this.grpCumulative.Location = new Point(15, 582);
			this.grpCumulative.Name = ResourceStrings.GetString2(203169);
			this.grpCumulative.Size = new Size(615, 79);
			this.grpCumulative.TabIndex = 18;
			this.grpCumulative.Text = ResourceStrings.GetString2(203196);
			// 
			// lblCumulativeIncludePending
			// 
			this.lblCumulativeIncludePending.Appearance.FontSizeDelta = 1;
			this.lblCumulativeIncludePending.Appearance.Options.UseFont = true;
			this.lblCumulativeIncludePending.Location = new Point(15, 57);
			this.lblCumulativeIncludePending.Name = ResourceStrings.GetString2(203233);
			this.lblCumulativeIncludePending.Size = new Size(88, 14);
			this.lblCumulativeIncludePending.TabIndex = 73;
			this.lblCumulativeIncludePending.Text = ResourceStrings.GetString2(203262);
			// 
			// lblCumulativeQuantity
			// 
			this.lblCumulativeQuantity.Appearance.FontSizeDelta = 1;
			this.lblCumulativeQuantity.Appearance.Options.UseFont = true;
			this.lblCumulativeQuantity.Location = new Point(15, 31);
			this.lblCumulativeQuantity.Name = ResourceStrings.GetString2(203293);
			this.lblCumulativeQuantity.Size = new Size(150, 14);
			this.lblCumulativeQuantity.TabIndex = 72;
			this.lblCumulativeQuantity.Text = ResourceStrings.GetString2(203322);
			// 
			// cbCumulativeQuantityPreviousResult
			// 
			this.cbCumulativeQuantityPreviousResult.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.cbCumulativeQuantityPreviousResult.Location = new Point(171, 29);
			this.cbCumulativeQuantityPreviousResult.Name = ResourceStrings.GetString2(203379);
			this.cbCumulativeQuantityPreviousResult.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cbCumulativeQuantityPreviousResult.Size = new Size(100, 20);
			this.cbCumulativeQuantityPreviousResult.TabIndex = 0;
			// 
			// cbCumulativeIncludePending
			// 
			this.cbCumulativeIncludePending.Location = new Point(171, 54);
			this.cbCumulativeIncludePending.Name = ResourceStrings.GetString2(203434);
			this.cbCumulativeIncludePending.Properties.Caption = "";
			this.cbCumulativeIncludePending.Size = new Size(18, 19);
			this.cbCumulativeIncludePending.TabIndex = 1;
			// 
			// grpBlankRequisition
			// 
			this.grpBlankRequisition.Controls.Add(this.btnLogoSettings);
			this.grpBlankRequisition.Controls.Add(this.btnExportBlankRequisition);
			this.grpBlankRequisition.Controls.Add(this.btnBrowseBlankRequisition);
			this.grpBlankRequisition.Controls.Add(this.lblBlankRequisitionLogo);
			this.grpBlankRequisition.Controls.Add(this.txtResultBlankRequisitionName);
			this.grpBlankRequisition.Location = new Point(15, 523);
			this.grpBlankRequisition.Name = ResourceStrings.GetString2(200436);
			this.grpBlankRequisition.Size = new Size(615, 57);
			this.grpBlankRequisition.TabIndex = 17;
			this.grpBlankRequisition.Text = ResourceStrings.GetString2(203501);
			// 
			// btnLogoSettings
			// 
			this.btnLogoSettings.Location = new Point(461, 23);
			this.btnLogoSettings.Name = ResourceStrings.GetString2(203536);
			this.btnLogoSettings.Size = new Size(149, 23);
			this.btnLogoSettings.TabIndex = 3;
			this.btnLogoSettings.Text = ResourceStrings.GetString2(203581);
			this.btnLogoSettings.Click += new EventHandler(this.BtnLogoSettings_Click);
			// 
			// btnExportBlankRequisition
			// 
			this.btnExportBlankRequisition.ImageOptions.Image = Resources.Export;
			this.btnExportBlankRequisition.Location = new Point(427, 23);
			this.btnExportBlankRequisition.Name = ResourceStrings.GetString2(203624);
			this.btnExportBlankRequisition.Size = new Size(27, 23);
			this.btnExportBlankRequisition.TabIndex = 2;
			this.btnExportBlankRequisition.Click += new EventHandler(this.btnBrowse_Click);
			// 
			// btnBrowseBlankRequisition
			// 
			this.btnBrowseBlankRequisition.Location = new Point(344, 23);
			this.btnBrowseBlankRequisition.Name = ResourceStrings.GetString2(203651);
			this.btnBrowseBlankRequisition.Size = new Size(75, 23);
			this.btnBrowseBlankRequisition.TabIndex = 1;
			this.btnBrowseBlankRequisition.Text = ResourceStrings.GetString2(174107);
			this.btnBrowseBlankRequisition.Click += new EventHandler(this.FileLogoBlankRequisition_NavigateClick);
			// 
			// lblBlankRequisitionLogo
			// 
			this.lblBlankRequisitionLogo.Appearance.FontSizeDelta = 1;
			this.lblBlankRequisitionLogo.Appearance.Options.UseFont = true;
			this.lblBlankRequisitionLogo.Location = new Point(10, 27);
			this.lblBlankRequisitionLogo.Name = ResourceStrings.GetString2(197724);
			this.lblBlankRequisitionLogo.Size = new Size(27, 14);
			this.lblBlankRequisitionLogo.TabIndex = 71;
			this.lblBlankRequisitionLogo.Text = ResourceStrings.GetString2(203039);
			// 
			// txtResultBlankRequisitionName
			// 
			this.txtResultBlankRequisitionName.Enabled = false;
			this.txtResultBlankRequisitionName.Format = TextFormat.Text;
			this.txtResultBlankRequisitionName.Location = new Point(74, 25);
			this.txtResultBlankRequisitionName.Name = ResourceStrings.GetString2(203678);
			this.txtResultBlankRequisitionName.Properties.CharacterCasing = CharacterCasing.Upper;
			this.txtResultBlankRequisitionName.SaveLiteral = true;
			this.txtResultBlankRequisitionName.Size = new Size(263, 20);
			this.txtResultBlankRequisitionName.TabIndex = 0;
			// 
			// grpResultReport
			// 
			this.grpResultReport.Controls.Add(this.cbHideLabTech);
			this.grpResultReport.Controls.Add(this.lblHideLabTech);
			this.grpResultReport.Controls.Add(this.lblShowCollectionTime);
			this.grpResultReport.Controls.Add(this.lblCustomReportFax);
			this.grpResultReport.Controls.Add(this.lblCustomReport);
			this.grpResultReport.Controls.Add(this.lblLisReportType);
			this.grpResultReport.Controls.Add(this.cbxCustomReportFax);
			this.grpResultReport.Controls.Add(this.cbxCustomReport);
			this.grpResultReport.Controls.Add(this.cbxLisReportType);
			this.grpResultReport.Controls.Add(this.rgResultReport);
			this.grpResultReport.Controls.Add(this.cbShowCollectionTime);
			this.grpResultReport.Location = new Point(15, 306);
			this.grpResultReport.Name = ResourceStrings.GetString2(186628);
			this.grpResultReport.Size = new Size(615, 134);
			this.grpResultReport.TabIndex = 15;
			this.grpResultReport.Text = ResourceStrings.GetString2(203709);
			// 
			// lblShowCollectionTime
			// 
			this.lblShowCollectionTime.Appearance.FontSizeDelta = 1;
			this.lblShowCollectionTime.Appearance.Options.UseFont = true;
			this.lblShowCollectionTime.Location = new Point(47, 50);
			this.lblShowCollectionTime.Name = ResourceStrings.GetString2(203740);
			this.lblShowCollectionTime.Size = new Size(110, 14);
			this.lblShowCollectionTime.TabIndex = 88;
			this.lblShowCollectionTime.Text = ResourceStrings.GetString2(203769);
			// 
			// lblCustomReportFax
			// 
			this.lblCustomReportFax.Appearance.FontSizeDelta = 1;
			this.lblCustomReportFax.Appearance.Options.UseFont = true;
			this.lblCustomReportFax.Location = new Point(47, 106);
			this.lblCustomReportFax.Name = ResourceStrings.GetString2(203810);
			this.lblCustomReportFax.Size = new Size(114, 14);
			this.lblCustomReportFax.TabIndex = 87;
			this.lblCustomReportFax.Text = ResourceStrings.GetString2(202210);
			// 
			// lblCustomReport
			// 
			this.lblCustomReport.Appearance.FontSizeDelta = 1;
			this.lblCustomReport.Appearance.Options.UseFont = true;
			this.lblCustomReport.Location = new Point(47, 80);
			this.lblCustomReport.Name = ResourceStrings.GetString2(203839);
			this.lblCustomReport.Size = new Size(123, 14);
			this.lblCustomReport.TabIndex = 86;
			this.lblCustomReport.Text = ResourceStrings.GetString2(202343);
			// 
			// lblLisReportType
			// 
			this.lblLisReportType.Appearance.FontSizeDelta = 1;
			this.lblLisReportType.Appearance.Options.UseFont = true;
			this.lblLisReportType.Location = new Point(47, 29);
			this.lblLisReportType.Name = ResourceStrings.GetString2(197876);
			this.lblLisReportType.Size = new Size(83, 14);
			this.lblLisReportType.TabIndex = 84;
			this.lblLisReportType.Text = ResourceStrings.GetString2(203868);
			// 
			// cbxCustomReportFax
			// 
			this.cbxCustomReportFax.Enabled = false;
			this.cbxCustomReportFax.Location = new Point(176, 104);
			this.cbxCustomReportFax.Name = ResourceStrings.GetString2(203897);
			this.cbxCustomReportFax.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cbxCustomReportFax.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.cbxCustomReportFax.Size = new Size(326, 20);
			this.cbxCustomReportFax.TabIndex = 3;
			// 
			// cbxCustomReport
			// 
			this.cbxCustomReport.Enabled = false;
			this.cbxCustomReport.Location = new Point(176, 77);
			this.cbxCustomReport.Name = ResourceStrings.GetString2(203952);
			this.cbxCustomReport.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cbxCustomReport.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.cbxCustomReport.Size = new Size(326, 20);
			this.cbxCustomReport.TabIndex = 2;
			// 
			// cbxLisReportType
			// 
			this.cbxLisReportType.Location = new Point(176, 23);
			this.cbxLisReportType.Name = ResourceStrings.GetString2(204001);
			this.cbxLisReportType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cbxLisReportType.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.cbxLisReportType.Size = new Size(326, 20);
			this.cbxLisReportType.TabIndex = 1;
			// 
			// rgResultReport
			// 
			this.rgResultReport.EditValue = (short)0;
			this.rgResultReport.Location = new Point(10, 23);
			this.rgResultReport.Name = ResourceStrings.GetString2(204032);
			this.rgResultReport.Properties.BorderStyle = BorderStyles.NoBorder;
			this.rgResultReport.Properties.GlyphAlignment = HorzAlignment.Center;
			this.rgResultReport.Properties.Items.AddRange(new RadioGroupItem[]
			{
				new RadioGroupItem((short)0, ""),
				new RadioGroupItem((short)1, "")
			});
			this.rgResultReport.Size = new Size(22, 99);
			this.rgResultReport.TabIndex = 0;
			this.rgResultReport.SelectedIndexChanged += new EventHandler(this.ReportDefaultIsLis_CheckedChanged);
			// 
			// cbShowCollectionTime
			// 
			this.cbShowCollectionTime.Location = new Point(176, 47);
			this.cbShowCollectionTime.Name = ResourceStrings.GetString2(204069);
			this.cbShowCollectionTime.Properties.Caption = "";
			this.cbShowCollectionTime.Size = new Size(31, 19);
			this.cbShowCollectionTime.TabIndex = 2;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BorderStyle = BorderStyles.NoBorder;
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnSave);
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Location = new Point(0, 672);
			this.pnlButtons.Name = ResourceStrings.GetString2(169448);
			this.pnlButtons.Size = new Size(646, 42);
			this.pnlButtons.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(193570));
			this.btnCancel.Location = new Point(553, 7);
			this.btnCancel.Name = ResourceStrings.GetString2(106276);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = ResourceStrings.GetString2(105709);
			this.btnCancel.Click += new EventHandler(this.CancelButton_Click);
			// 
			// btnSave
			// 
			this.btnSave.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(190827));
			this.btnSave.Location = new Point(461, 7);
			this.btnSave.Name = ResourceStrings.GetString2(106261);
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = ResourceStrings.GetString2(83204);
			this.btnSave.Click += new EventHandler(this.SaveButton_Click);
			// 
			// lblHideLabTech
			// 
			this.lblHideLabTech.Appearance.FontSizeDelta = 1;
			this.lblHideLabTech.Appearance.Options.UseFont = true;
			this.lblHideLabTech.Location = new Point(372, 49);
			this.lblHideLabTech.Name = ResourceStrings.GetString2(204112);
			this.lblHideLabTech.Size = new Size(79, 14);
			this.lblHideLabTech.TabIndex = 89;
			this.lblHideLabTech.Text = ResourceStrings.GetString2(204141);
			// 
			// cbHideLabTech
			// 
			this.cbHideLabTech.Location = new Point(488, 47);
			this.cbHideLabTech.Name = ResourceStrings.GetString2(204168);
			this.cbHideLabTech.Properties.Caption = "";
			this.cbHideLabTech.Size = new Size(31, 19);
			this.cbHideLabTech.TabIndex = 90;
			// 
			// ReportSettingsForm
			// 
			this.Appearance.BackColor = Color.White;
			this.Appearance.ForeColor = Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(646, 714);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlButtons);
			this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(204197));
			this.IconOptions.ShowIcon = false;
			this.Name = ResourceStrings.GetString2(204268);
			this.Text = ResourceStrings.GetString2(204305);
			this.Controls.SetChildIndex(this.pnlButtons, 0);
			this.Controls.SetChildIndex(this.pnlMain, 0);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			((ISupportInitialize)this.RequiredErrorProvider).EndInit();
			((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
			((ISupportInitialize)this.HeaderPanel).EndInit();
			((ISupportInitialize)this.pnlMain).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((ISupportInitialize)this.grpRequisitionReport).EndInit();
			this.grpRequisitionReport.ResumeLayout(false);
			this.grpRequisitionReport.PerformLayout();
			((ISupportInitialize)this.cbxCustomRequisitionReportFax.Properties).EndInit();
			((ISupportInitialize)this.cbxCustomRequisitionReport.Properties).EndInit();
			((ISupportInitialize)this.isFaxRequisitionCheckBox.Properties).EndInit();
			((ISupportInitialize)this.txtBillingFax.Properties).EndInit();
			((ISupportInitialize)this.cbxResultAlign.Properties).EndInit();
			((ISupportInitialize)this.txtBillingPhone.Properties).EndInit();
			((ISupportInitialize)this.txtBillingEmail.Properties).EndInit();
			((ISupportInitialize)this.txtCoverPageName.Properties).EndInit();
			((ISupportInitialize)this.txtLaboratoryNameHeader.Properties).EndInit();
			((ISupportInitialize)this.mmoAddress.Properties).EndInit();
			((ISupportInitialize)this.txtName.Properties).EndInit();
			((ISupportInitialize)this.txtUrl.Properties).EndInit();
			((ISupportInitialize)this.txtFax.Properties).EndInit();
			((ISupportInitialize)this.txtPhone.Properties).EndInit();
			((ISupportInitialize)this.grpCumulative).EndInit();
			this.grpCumulative.ResumeLayout(false);
			this.grpCumulative.PerformLayout();
			((ISupportInitialize)this.cbCumulativeQuantityPreviousResult.Properties).EndInit();
			((ISupportInitialize)this.cbCumulativeIncludePending.Properties).EndInit();
			((ISupportInitialize)this.grpBlankRequisition).EndInit();
			this.grpBlankRequisition.ResumeLayout(false);
			this.grpBlankRequisition.PerformLayout();
			((ISupportInitialize)this.txtResultBlankRequisitionName.Properties).EndInit();
			((ISupportInitialize)this.grpResultReport).EndInit();
			this.grpResultReport.ResumeLayout(false);
			this.grpResultReport.PerformLayout();
			((ISupportInitialize)this.cbxCustomReportFax.Properties).EndInit();
			((ISupportInitialize)this.cbxCustomReport.Properties).EndInit();
			((ISupportInitialize)this.cbxLisReportType.Properties).EndInit();
			((ISupportInitialize)this.rgResultReport.Properties).EndInit();
			((ISupportInitialize)this.cbShowCollectionTime.Properties).EndInit();
			((ISupportInitialize)this.pnlButtons).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((ISupportInitialize)this.cbHideLabTech.Properties).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
