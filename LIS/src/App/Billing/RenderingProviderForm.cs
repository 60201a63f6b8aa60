/*
 * Shows a dialog where the user picks a rendering provider for an order, either a physician or a
 * reference lab, and returns the pick as a RenderingProvider. The constructor builds the controls,
 * binds both search lookups to service queries, and then shows any provider that was passed in.
 * The radio group chooses which lookup is visible and clears both selections. The check box
 * rebinds the physician lookup to the order's physicians. The RenderingProvider property reads
 * both lookups whenever it is accessed.
 */
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using System;
using System.Linq;

namespace App.Billing
{
    internal partial class RenderingProviderForm : ScannerForm
    {
        private PhysicianService physicianService;
        private ReferenceLabService referenceLabService;
        private int orderId;
        private RenderingProvider renderingProvider;
        /// <summary>
        /// The order matters: the lookups exist only after InitializeComponent, and a saved
        /// selection can be applied only after both lookups are bound.
        /// </summary>
        public RenderingProviderForm(int orderId, RenderingProvider renderingProvider = null)
        {
            this.orderId = orderId;
            this.renderingProvider = renderingProvider;

            InitializeComponent();
            InitializeLookUps();
            LoadRenderingProvider();
        }

        public RenderingProvider RenderingProvider
        {
            get
            {
                // The physician lookup is checked before the lab lookup, and the name is empty
                // when neither has a selection. For example, a chosen physician yields that
                // lookup's DisplayText.
                var renderingProviderName = referenceSourceEdit.SelectedId.HasValue ? referenceSourceEdit.DisplayText :
                    labReferenceSourceRenderer.SelectedId.HasValue ? labReferenceSourceRenderer.DisplayText : string.Empty;

                // When the caller passed in an instance, that same object is updated and returned,
                // so the caller's reference changes as well.
                if (renderingProvider != null)
                {
                    renderingProvider.RenderingProviderLabId = labReferenceSourceRenderer.SelectedId;
                    renderingProvider.RenderingProviderPhysicianId = referenceSourceEdit.SelectedId;
                    renderingProvider.RenderingProviderName = renderingProviderName;

                    return renderingProvider;
                }

                return new RenderingProvider
                {
                    RenderingProviderLabId = labReferenceSourceRenderer.SelectedId,
                    RenderingProviderPhysicianId = referenceSourceEdit.SelectedId,
                    RenderingProviderName = renderingProviderName
                };
            }
        }

        private void LoadRenderingProvider()
        {
            // The dialog starts empty, and Clear stays disabled, when no provider was passed or
            // the one passed has neither id.
            if (renderingProvider == null || !renderingProvider.RenderingProviderLabId.HasValue && !renderingProvider.RenderingProviderPhysicianId.HasValue)
            {
                btnClear.Enabled = false;
                return;
            }

            // If both ids are set, the physician id wins. Setting SelectedIndex to 1 can raise
            // radioGroup_SelectedIndexChanged, which clears both lookups, so each id is assigned
            // after its index.
            if (renderingProvider.RenderingProviderPhysicianId.HasValue)
            {
                radioGroup.SelectedIndex = 0;
                referenceSourceEdit.SelectedId = renderingProvider.RenderingProviderPhysicianId.Value;
            }
            else if (renderingProvider.RenderingProviderLabId.HasValue)
            {
                radioGroup.SelectedIndex = 1;
                labReferenceSourceRenderer.SelectedId = renderingProvider.RenderingProviderLabId.Value;
            }
        }

        private void InitializeLookUps()
        {
            InitializeServices(); 
            RemoveSecondButtons();
            LoadPhysicians(referenceSourceEdit);
            LoadReferenceLabs(labReferenceSourceRenderer);
        }

        /// <summary>
        /// With no orderId, every physician from GetAll is listed. With an orderId, only that
        /// order's physicians are listed.
        /// </summary>
        private void LoadPhysicians(SearchLookUpControl lookUp, int? orderId = null)
        {
            IQueryable<PhysicianDTO> physicians;
            if (!orderId.HasValue)
                physicians = physicianService.GetAll();
            else
                physicians = physicianService.GetPhysicianByOrderId(orderId.Value);

            lookUp.SetFormType(typeof(ContactFilterBuilder)).BindFeedback<PhysicianDTO>(dataSource =>
                dataSource.WithQuery(physicians, null, "A")
                  .WithValueMember("A")
                  .WithDisplayMember("FirstName")
                  .AddColumn(x => x.NPI, null, null, null, null)
                  .AddColumn(x => x.LastName, null, null, null, null)
                  .AddColumn(x => x.FirstName, null, null, null, null)
                  .AddColumn(x => x.Active, column => column.WithVisible(false), null, null, null)
            );

            lookUp.Delete();
        }

        private void InitializeServices()
        {
            // Both services come from the global provider service and are disposed in Dispose.
            physicianService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<PhysicianService>();
            referenceLabService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ReferenceLabService>();
        }

        private void RemoveSecondButtons()
        {
            referenceSourceEdit.RemoveSecondButton();
            labReferenceSourceRenderer.RemoveSecondButton();
        }

        private void LoadReferenceLabs(SearchLookUpControl lookUp)
        {
            // Only reference labs returned by GetActives are offered.
            var referenceLabs = referenceLabService.GetActives();
            lookUp.SetFormType(typeof(CustomerDetailsForm)).BindFeedback<ReferenceLabDTO>(dataSource =>
                dataSource.WithQuery(referenceLabs, null, "A")
                  .WithValueMember("A")
                  .WithDisplayMember("Name")
                  .AddColumn(x => x.Name, null, null, null, null)
                  .AddColumn(x => x.Active, column => column.WithVisible(false), null, null, null)
          );

            lookUp.Delete();
        }

        private void radioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both selections are cleared first, so switching between physician and lab never
            // keeps an id from the hidden lookup.
            referenceSourceEdit.SelectedId = labReferenceSourceRenderer.SelectedId = null;

            // EditValue is true for the Physician item and false for Reference Lab. So the
            // physician lookup and the check box are shown only for Physician.
            bool checkSelected = Convert.ToBoolean(radioGroup.EditValue);

            referenceSourceEdit.Visible = checkSelected;
            checkEditUserBillingProvider.Visible = checkSelected;
            labReferenceSourceRenderer.Visible = !checkSelected;
        }

        private void checkEditUserBillingProvider_CheckedChanged(object sender, EventArgs e)
        {
            // The current physician is dropped before the lookup is rebound, because the new list
            // may not contain it.
            referenceSourceEdit.SelectedId = null;

            referenceSourceEdit.Reload();

            if (checkEditUserBillingProvider.Checked)
                LoadPhysicians(referenceSourceEdit, orderId);
            else
                LoadPhysicians(referenceSourceEdit);

        }

        /// <summary>
        /// Clear has no DialogResult, so the form stays open. Pressing OK afterwards returns a
        /// provider with both ids null and an empty name.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            referenceSourceEdit.SelectedId = null;
            labReferenceSourceRenderer.SelectedId = null;
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null checks cover services that were never assigned, for example if construction
            // failed before InitializeServices ran.
            if (disposing)
            {
                physicianService?.Dispose();
                referenceLabService?.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
