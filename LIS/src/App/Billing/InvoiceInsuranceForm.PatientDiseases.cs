/*
 * Two async handlers on the invoice insurance form run diagnosis-service calls on the thread pool
 * while a splash form covers the form. One copies diagnoses for the grid's row ids and then
 * reprocesses invoices with those same ids. The other gathers the rows' patient ids, opens a
 * diagnosis search dialog and writes the chosen diagnosis ids back through the service. Each
 * handler creates its own service instance and disposes it when its block ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Diagnosis;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        async void ExecuteShowPatientDiseases()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412307), false, true, ParentFormState.Unlocked);
            List<int> patientDiagnosisIds = invoiceInsurances.GetRowIds().ToList();
            using (var diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>())
            {
                // Awaiting inside the using block keeps the service alive until the background
                // call finishes, so disposal never overlaps the running call.
                await Task.Run(() =>
                {
                    diagnosisService.CopyDxFromPatientToOrder(patientDiagnosisIds);
                });
            }
            // Reprocessing starts only after the copy has completed and the service has been
            // disposed, and it reuses the same id list.
            await ReprocessInvoicesAsync(patientDiagnosisIds);
            SplashHelper.CloseSplash(true);
        }

        async void ExecutePatientDiseases()
        {
            List<int> PatientIds = invoiceInsurances.GetRows().Select(e => e.PatientID).ToList();
            List<int> DiagnosisIds = new List<int>();
            using (var DiagnosisManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>())
            {
                // With exactly one row, such as PatientIds = [42], the dialog opens with that
                // patient's diagnosis ids and saves through UpdatePatients. With zero or several
                // rows the list stays empty and AddDiagnosisToPatient receives every patient id.
                bool isSingleItem = PatientIds.Count == 1;
                if (isSingleItem)
                {
                    DiagnosisIds = await Task.Run(() => DiagnosisManager.GetByPatient(PatientIds.Single()).ToList());
                }
                using (RelationSearchForm dialog = new RelationSearchForm())
                {
                    // The diagram comes from the dialog before it is shown, and its selection is
                    // read only after OK. Cancel writes nothing and shows no splash.
                    IRelationDiagram diagram = dialog.ShowSearchDialog<DiagnosisControlDTO, DiagnosisGlassDTO, BillingDiagnosisForm>(DiagnosisIds, ResourceStrings.GetString2(340047), DelegateCache.Instance.ApplyGlassCodeSort, false);
                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Unlocked);
                        List<int> DiagnosisCodes = diagram.GetSelectedIds().ToList();
                        if (isSingleItem)
                        {
                            await Task.Run(() =>
                            {
                                DiagnosisManager.UpdatePatients(PatientIds.Single(), DiagnosisCodes);
                            });
                        }
                        else
                        {
                            await Task.Run(() =>
                            {
                                DiagnosisManager.AddDiagnosisToPatient(PatientIds, DiagnosisCodes);
                            });
                        }
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
