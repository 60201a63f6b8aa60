/*
 * Binds reference laboratories to a multi-select grid showing code, name and formatted status, and
 * lets the user edit the selected lab's settings. The click handler loads the lab's export and
 * import configurations away from the UI thread, merges them into one object for a settings
 * dialog, and on OK writes that object back through both update calls before disposing the
 * service.
 */
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing {
    internal partial class CustomerDetailsForm : GridForm {
        private static void BuildLabGrid(EntityGrid<ReferenceLaboratory, ReferenceLabDTO> grid, IQueryable<ReferenceLaboratory> laboratories, Func<IQueryable<ReferenceLaboratory>, IQueryable<ReferenceLabDTO>> projectToDto) {
            // Rows come from the query projected through the supplied function, and each column
            // gets its layout from a shared cached delegate.
            grid.BindRows(laboratories, projectToDto, GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn<string>(x => x.Code, DelegateCache.Instance.SetAutoSizeDisplayedCells, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(x => x.Name, DelegateCache.Instance.ConfigureNameColumn, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(x => x.StatusFormatted, DelegateCache.Instance.ConfigureCodeColumn, null, null, null, false, Priority2.None, null, false);
        }

        private async void ConfigureReferenceLab_Click(object sender, EventArgs e) {
            // With no selected row, the click does nothing and no service is created.
            if (SelectedId.HasValue) {
                ReferenceLabConfigurationService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabConfigurationService>();
                try {
                    // The two loads run one after the other on pool threads, so the form stays
                    // responsive while the service is called.
                    ReferenceLabConfigurationExportDTO exported = await Task.Run(() => service.GetReferenceLabExportConfiguration(SelectedId.Value));
                    ReferenceLabConfigurationImportDTO imported = await Task.Run(() => service.GetReferenceLabImportConfiguration(SelectedId.Value));
                    var configuration = MergeConfigurations(exported, imported);
                    var dialog = new ReferenceLabSettingsForm(configuration);
                    using (dialog) {
                        WinFormsHelpers.ShowDialogTracked(dialog, this);
                        // Only OK saves; any other result discards the edits.
                        if (dialog.DialogResult == DialogResult.OK) {
                            configuration = dialog.Configuration;
                            // The same merged object goes to both updates, export first, then
                            // import.
                            await Task.Run(() => service.UpdateConfigExport(configuration));
                            await Task.Run(() => service.UpdateConfigImport(configuration));
                        }
                    }
                } finally {
                    // Runs whether the loads, dialog or saves succeed or throw.
                    if (service != null) {
                        ((IDisposable)(service)).Dispose();
                    }
                }
            }
        }
    }
}
