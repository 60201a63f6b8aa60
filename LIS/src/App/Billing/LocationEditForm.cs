/*
 * Backs a form for editing laboratory locations. The constructor gets a location service, loads
 * the location grid through a binding builder, wires the window and comment-box events, and puts a
 * regular-expression mask on the order prefix. LoadLaboratoryDetails copies a given location's
 * fields into the editors, sets each related-record button's count, enables the buttons, and
 * rebuilds the id lists that track the related records. Adding or deleting an active location asks
 * the service whether it has activity. A true answer shows an alert and cancels the operation.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using global::LIS;
    using global::LIS.Express.Controls.AddressControl;
    using global::LIS.Express.Controls.AdvancedTextEdit;
    using global::LIS.Express.Controls.Button;
    using global::LIS.Express.Controls.ButtonComments;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.LabManagement;
    using MIVITIX.Core.DataTransferObjects.LabManagement;
    using MIVITIX.Core.Domain.Data.Entities.LabManagement;
    using MIVITIX.LIS.Environment;

    [Area(typeof(LocaleEntry15))]
    internal partial class LocationEditForm : GridForm
    {
        /// <summary>
        /// Created once in the constructor and used by every activity check. It is disposed with
        /// the form, so it must not be called after Dispose.
        /// </summary>
        private readonly LocationService locationService;

        /// <summary>
        /// Ids of the current location's related records, one list per quantity button.
        /// LoadLaboratoryDetails replaces each with a fresh list.
        /// </summary>
        private List<int> contactIds, instrumentIds, worksheetIds, employeeIds, departmentIds, pathologistIds, labDirectorPhysicianIds;

        private IContainer components;
        private AdvancedTextEdit codeEdit;
        private LabeledStatusBox locationGrid;
        private ExpressQuantityButton contactsButton;
        private LabelControl codeLabel;
        private MemoEdit descriptionMemo;
        private LabelControl nameLabel;
        private AdvancedTextEdit nameEdit;
        private LabeledStatusBox auxiliaryGrid;
        private AdvancedTextEdit medicareProviderEdit;
        private ExpressQuantityButton employeesButton;
        private ExpressQuantityButton quantityButtonThree;
        private ExpressQuantityButton instrumentsButton;
        private CommentButton commentBox;
        private AdvancedTextEdit medicaidSubmitterEdit;
        private LabelControl medicaidSubmitterLabel;
        private AdvancedTextEdit medicaidProviderEdit;
        private LabelControl medicaidProviderLabel;
        private AdvancedTextEdit medicareSubmitterEdit;
        private LabelControl medicareSubmitterLabel;
        private LabelControl medicareProviderLabel;
        private AdvancedTextEdit npiEdit;
        private LabelControl npiLabel;
        private AdvancedTextEdit cliaEdit;
        private AdvancedTextEdit taxonomyCodeEdit;
        private LabelControl taxonomyCodeLabel;
        private AdvancedTextEdit otherProvidersEdit;
        private LabelControl otherProvidersLabel;
        private AdvancedTextEdit federalIdEdit;
        private LabelControl federalIdLabel;
        private AdvancedTextEdit faxEdit;
        private LabelControl faxLabel;
        private AdvancedTextEdit emailEdit;
        private AdvancedTextEdit phoneEdit;
        private LabelControl phoneLabel;
        private LabelControl emailLabel;
        private ExpressAddressControl addressControl;
        private ExpressQuantityButton pathologistQuantityButton;
        private ExpressQuantityButton departmentsButton;
        private ExpressQuantityButton labDirectorsButton;
        private AdvancedTextEdit orderPrefixEdit;
        private LabelControl orderPrefixLabel;

        public LocationEditForm()
        {
            InitializeComponent();
            // The service must exist before any add or delete check runs, since
            // ConfirmActiveLocationAsync calls it.
            this.locationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationService>();
            // The chained assignment gives all seven fields one shared empty list instance. They
            // become separate lists only when LoadLaboratoryDetails assigns each its own.
            this.contactIds = this.instrumentIds = this.worksheetIds = this.employeeIds = this.departmentIds = this.pathologistIds = labDirectorPhysicianIds = new List<int>();

            // InitializeComponent must run first, because LoadLocations subscribes to commentBox
            // events and ConfigureOrderPrefixMask reads orderPrefixEdit.
            this.LoadLocations();
            this.ConfigureOrderPrefixMask();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The service is disposed before the designer components. The null-conditional
                // call covers a form whose components field was never set.
                this.locationService.Dispose();
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void LoadLocations()
        {
            var builder = new BindingBuilder
            {
                owner = this,
                locationToDto = MIVITIX.Core.Domain.Services.Locations.DAOLocation.Projection()
            };
            // Task.Run moves the query to the thread pool, but .Result blocks the constructing
            // thread until it finishes. A failure surfaces here wrapped in an AggregateException.
            builder.locations = Task.Run<IQueryable<Location>>(builder.GetLocations).Result;

            // LoadGrid receives the builder's BindLocationEditor callback and the pass-through
            // location sort from the shared cache.
            this.LoadGrid<Location, LocationDTO>(SortDelegateCache.Instance.PassThroughLocations, builder.BindLocationEditor, null, false, true);

            // Window activation and deactivation each route to a handler, and the comment box gets
            // handlers for before and after saving.
            this.Activated += this.OnEditingEnabled;
            this.Deactivate += this.OnEditingDisabled;
            this.commentBox.BeforeSave += this.OnCommentsShown;
            this.commentBox.WithTypeComment(TypeComment.Comment);
            this.commentBox.AfterSave += this.OnCommentsButtonClick;
        }

        private void HandleAddingLocation(EntityVetoEventArgs<Location> e)
        {
            // Only an active new location is checked, so an inactive one is let through. No id is
            // passed, so the service check gets a null location id.
            if (e.Entity.Active)
            {
                e.Cancel = this.ConfirmActiveLocation();
            }
        }

        private void HandleDeletingLocation(EntityCancelRequestEventArgs<Location> e)
        {
            // Deleting passes the entity's own Id, so the check targets that location. e.Cancel
            // becomes true exactly when the alert is shown.
            if (e.Entity.Active)
            {
                e.Cancel = this.ConfirmActiveLocation(e.Entity.Id);
            }
        }

        private bool ConfirmActiveLocation(int? locationId = default(int?))
        {
            // The async check runs on a thread-pool thread, and GetAwaiter().GetResult() blocks
            // until it ends. It rethrows the original exception rather than an AggregateException.
            var hasActivity = Task.Run(async () => await ConfirmActiveLocationAsync(locationId)).GetAwaiter().GetResult();

            if (hasActivity)
            {
                // The alert is modal to this form and has only an OK button. Dismissing it does
                // not change the returned result.
                MessageDialogs.ShowMessage(
                    () => LIS.Properties.Resources.LocationActiveAlert,
                    ReviewStage.Submitted,
                    MessageBoxButtons.OK,
                    "",
                    this);
            }

            // True means the caller must cancel. For example, if the service reports activity for
            // an active location, this returns true, e.Cancel is set, and the add or delete stops.
            return hasActivity;
        }

        private async Task<bool> ConfirmActiveLocationAsync(int? locationId = default(int?))
        {
            // Forwards the optional id unchanged, null included, so the outcome rests entirely on
            // HasActiveLocationAsync.
            var hasActivity = await this.locationService.HasActiveLocationAsync(locationId);
            return hasActivity;
        }

        private void ConfigureOrderPrefixMask()
        {
            // The pattern comes from the resource table and is read as a regular expression.
            // UseMaskAsDisplayFormat also applies it to the text shown outside editing.
            orderPrefixEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(290182);
            orderPrefixEdit.Properties.Mask.MaskType = MaskType.RegEx;
            orderPrefixEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
        }

        #region BindData

        /// <summary>
        /// Fills the editors for one location: scalar fields first, then address and comment, then
        /// related-record counts, button states and id lists.
        /// </summary>
        private void LoadLaboratoryDetails(Location location)
        {
            /*Properties for Lab General Tab*/
            codeEdit.Text = location.Code;
            nameEdit.Text = location.Name;
            medicareProviderEdit.Text = location.MedicareProvider;
            medicareSubmitterEdit.Text = location.MedicareSubmitter;
            medicaidProviderEdit.Text = location.MedicaidProvider;
            medicaidSubmitterEdit.Text = location.MedicaidSubmitter;
            cliaEdit.Text = location.CLIA;
            npiEdit.Text = location.NPI;
            otherProvidersEdit.Text = location.OtherProviders;
            taxonomyCodeEdit.Text = location.TaxonomyCode;
            descriptionMemo.Text = location.Description;
            phoneEdit.Text = location.Phone;
            faxEdit.Text = location.Fax;
            emailEdit.Text = location.Email;
            federalIdEdit.Text = location.FederalId;
            // The address control receives the street text, the zip extension, and the zip, city,
            // state and country ids in a single call.
            addressControl.Fill(location.Address, location.ZipCodeExtra, location.ZipCodeId, location.CityId, location.StateId, location.CountryId);
            commentBox.AddComment(location.Comment);
            // RefreshBadge follows AddComment, so the badge is updated after the location's
            // comment is added.
            commentBox.RefreshBadge();

            /*Quantity of related objects of the current Location*/
            contactsButton.SelectedAmount = location.Contacts.Count;
            instrumentsButton.SelectedAmount = location.Instruments.Count;
            // quantityButtonThree shows the worksheet count, matching worksheetIds below.
            quantityButtonThree.SelectedAmount = location.Worksheets.Count;
            employeesButton.SelectedAmount = location.Employees.Count;
            departmentsButton.SelectedAmount = location.Departments.Count;
            pathologistQuantityButton.SelectedAmount = location.Physicians.Count;
            labDirectorsButton.SelectedAmount = location.LabDirectorPhysicians.Count;

            /*Enabling buttons for related objects.*/
            contactsButton.Enabled = true;
            instrumentsButton.Enabled = true;
            quantityButtonThree.Enabled = true;
            employeesButton.Enabled = true;
            departmentsButton.Enabled = true;
            pathologistQuantityButton.Enabled = true;
            labDirectorsButton.Enabled = true;

            /*Related objects lists*/
            contactIds = location.Contacts.Select(contact => contact.Id).ToList();
            // Each ToList builds a new list, which ends the sharing of the single list created in
            // the constructor. For a location with three contacts, contactIds becomes its own
            // three-item list, independent of the other fields.
            instrumentIds = location.Instruments.Select(instrument => instrument.Id).ToList();
            worksheetIds = location.Worksheets.Select(worksheet => worksheet.Id).ToList();
            employeeIds = location.Employees.Select(employee => employee.Id).ToList();
            departmentIds = location.Departments.Select(department => department.Id).ToList();
            pathologistIds = location.Physicians.Select(physician => physician.Id).ToList();
            labDirectorPhysicianIds = location.LabDirectorPhysicians.Select(physician => physician.Id).ToList();

            /*Bind Lab General Preferences Tab data*/
            orderPrefixEdit.Text = location.OrderPrefix;
        }
        #endregion

    }
}
