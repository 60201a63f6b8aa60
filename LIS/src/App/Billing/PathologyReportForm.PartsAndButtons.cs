/*
 * Loads the pathology parts and template info for the current patient's order test, and handles
 * two buttons that open pathology template dialogs modally. Each load creates a service, queries
 * it by currentPatient.M2MOrderTestId and disposes it on return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        private List<PathologyPartDTO> LoadPathologyParts()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPartServices>())
            {
                List<PathologyPartDTO> partsBySpecimenDTO = service.GetAll(currentPatient.M2MOrderTestId).ToList();
                // Every image of every part is marked selected, so callers get all images chosen
                // by default.
                partsBySpecimenDTO.SelectMany(s => s.Images).ToList().ForEach(i => i.Selected = true);
                return partsBySpecimenDTO;
            }
        }

        private PathologyTemplateInfoDTO LoadPathologyTemplateInfo()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultPathologyServices>())
            {
                return service.GetPathologyResultTemplateInfo(currentPatient.M2MOrderTestId);
            }
        }
        
        async void BtnResultPrevious_Click(object sender, EventArgs e)
        {
            using (PathologyTemplateForm ofrmResult = new PathologyTemplateForm())
            {
                WinFormsHelpers.ShowDialogTracked(ofrmResult, this);
                // The report is reloaded only after the modal dialog closes, and before the dialog
                // form is disposed.
                await LoadReportAsync();
            }
        }

        async void BtnLabelSpecimen_Click()
        {
            int templateId;

            object editValue = styleEditItem.EditValue;

            // Only a boxed int opens the viewer; null or any other value returns without showing
            // anything.
            if (editValue is int selectedTemplateId)
            {
                templateId = selectedTemplateId;
            }
            else
            {
                return;
            }
            
            using PathologyTemplateForm2 frmReportViewer = await PathologyTemplateForm2.CreateAsync(templateId);
            // The viewer is built asynchronously for the chosen template and is disposed when the
            // method ends.
            WinFormsHelpers.ShowDialogTracked(frmReportViewer, this);
        }
    }
}
