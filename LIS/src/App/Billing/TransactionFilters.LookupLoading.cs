using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        /// <summary>
        /// Binds the patient picker with no patient preselected; it is used as a picker, so the
        /// check panel and warning strip are hidden.
        /// </summary>
        private void LoadPatients()
        {
            this.patientGrid.BindLoader<PatientDTO, PatientModel2, PatientForm>(
                        Enumerable.Empty<int>(),
                        ResourceStrings.GetString2(18050),
                        DelegateCache.Instance.ConfigurePatientSorting)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.BindPatientCodeAndName);
            this.patientGrid.ToggleCustomization();
            this.patientGrid.CheckPanelVisible = false;
            this.patientGrid.WarningVisible = false;
        }

        /// <summary>
        /// Offers the active remark codes in the remark code lookup (read by GetRemarkCodeFilter),
        /// with no code selected at startup.
        /// </summary>
        private void LoadRemarkCodes()
        {
            var loadState = new RemarkCodeLoadState();
            this.remarkCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();
            loadState.Query = this.remarkCodeService.GetActives();

            this.customerFilter.SetFormType(typeof(RemarkCodeForm)).BindList<RemarkCodeDTO>(loadState.FilterByCodeOrDescription);
            this.customerFilter.Delete();
        }

        /// <summary>
        /// Offers the active adjustment codes in the adjustment code lookup (read by
        /// GetAdjustmentCodeFilter), with no code selected at startup.
        /// </summary>
        private void LoadAdjustmentCodes()
        {
            var loadState = new AdjustmentCodeLoadState();
            this.adjustmentCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();
            loadState.Query = this.adjustmentCodeService.GetActives();

            this.adjustmentCodeLookup.SetFormType(typeof(AdjustmentCodeForm)).BindList<AdjusmentCodeDTO>(loadState.FilterByCodeOrDescription);
            this.adjustmentCodeLookup.Delete();
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The patient picker shows code and name.
            /// </summary>
            internal void BindPatientCodeAndName(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn(p => p.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null)
                    .AddColumn(p => p.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null);
            }
        }
    }
}
