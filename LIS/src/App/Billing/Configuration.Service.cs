/*
 * Event handlers for a details form that edit the pathologist and physician links of the selected
 * record, save and load its comments, switch editing adorners on and off, pick and export a logo,
 * open reference lab details, and merge export and import settings into one configuration DTO.
 * Most handlers work on SelectedId and return early when it has no value. The relation editors
 * load ids from labService, let the user change them in a RelationDialog, and on OK write the ids
 * back and update a count button. BrowseLogoFile sets logoFile and hasLogoFile, and these decide
 * whether BrowseExportFolder copies the chosen local file or writes the logo stored in labService.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.LIS.Export;

namespace App.Billing
{
    internal partial class CustomerDetailsForm : GridForm
    {
        /// <summary>
        /// Loads the pathologist ids linked to the selected record, lets the user edit them, and on
        /// OK saves them and shows how many were chosen on pathologistCountButton; any other dialog
        /// result leaves the stored links unchanged.
        /// </summary>
        private void EditPathologists(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286848), false, false, ParentFormState.Locked);
            using (var relationDialog = new RelationDialog())
            {
                // The splash covers only the creation of the dialog and is closed before the
                // current ids are loaded and the modal dialog opens.
                SplashHelper.CloseSplash(true);

                var physicianAccessDbRelation = new PhysicianAccessDbRelation
                {
                    Id = SelectedId.Value,
                    ListIds = labService.GetPathologists(SelectedId.Value).ToList()
                };

                // The returned relationEngine keeps the user's selection and is read only after
                // the dialog closes with OK.
                var relationEngine = relationDialog.ShowBrowserForSource<PhysicianDTO, ContactFilterBuilder>(physicianAccessDbRelation, ResourceStrings.GetString2(286897), DelegateCache.Instance.ApplyPhysicianPrimarySort, false);

                // Returning here inside the using block still disposes the dialog, and the save
                // below is skipped.
                if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                var selectedIds = relationEngine.GetIds();

                labService.UpdatePathologist(SelectedId.Value, selectedIds);

                // The count comes from the same ids just saved, so the button matches the stored
                // links without another load.
                pathologistCountButton.SelectedAmount = selectedIds.Count();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Same flow as EditPathologists, but for physician links, with the secondary sort
        /// delegate, and the count shown on labDirectorsButton.
        /// </summary>
        private void EditPhysicians(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286922), false, false, ParentFormState.Locked);
            using (var relationDialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);

                var physicianAccessDbRelation = new PhysicianAccessDbRelation
                {
                    Id = SelectedId.Value,
                    ListIds = labService.GetPhysicians(SelectedId.Value).ToList()
                };

                var relationEngine = relationDialog.ShowBrowserForSource<PhysicianDTO, ContactFilterBuilder>(physicianAccessDbRelation, ResourceStrings.GetString2(286973), DelegateCache.Instance.ApplyPhysicianSecondarySort, false);

                if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                var selectedIds = relationEngine.GetIds();

                labService.UpdatePhysician(SelectedId.Value, selectedIds);

                labDirectorsButton.SelectedAmount = selectedIds.Count();
                SplashHelper.CloseSplash(true);
            }
        }

        private void EditComments(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
                return;

            // The comment control's selection key is what gets stored as the comment of the
            // selected record.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), "Saving comments....", false, true, ParentFormState.Locked);
            labService.SetComments(
                id: SelectedId.Value,
                comment: commentControl.GetSelectionKey());
            SplashHelper.CloseSplash(true);
        }

        private void LoadComments(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
                return;

            // Clearing first makes the comments replace the control's contents, so loading again
            // does not add a duplicate.
            commentControl.ClearComments();
            commentControl.AddComment(labService.GetComments(SelectedId.Value));
            commentControl.RefreshBadge();
        }

        /// <summary>
        /// Shows the editing adorners on the relation buttons and the comment control;
        /// DisableEditing hides the same four.
        /// </summary>
        private void EnableEditing(object sender, EventArgs e)
        {
            contactsButton.ShowUIManager(true);
            pathologistCountButton.ShowUIManager(true);
            labDirectorsButton.ShowUIManager(true);
            commentControl.SetAdornerVisible(true);
        }

        private void DisableEditing(object sender, EventArgs e)
        {
            contactsButton.ShowUIManager(false);
            pathologistCountButton.ShowUIManager(false);
            labDirectorsButton.ShowUIManager(false);
            commentControl.SetAdornerVisible(false);
        }

        private void BrowseLogoFile(object sender, EventArgs e)
        {
            string fileName;
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = @"Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";

                // A cancelled dialog gives an empty name, which File.Exists rejects below, so the
                // logo fields stay as they were.
                fileName = WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK ? dialog.FileName : string.Empty;
            }

            if (!File.Exists(fileName))
                return;

            logoFile = new FileInfo(fileName);
            logoFileLabel.Text = logoFile.Name;

            // The flag is set only after a file that exists has been chosen; BrowseExportFolder
            // relies on it to pick the copy path.
            hasLogoFile = true;
        }

        private void BrowseExportFolder(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (WinFormsHelpers.ShowCommonDialog(dialog, this) != DialogResult.OK)
                    return;

                var selectedPath = dialog.SelectedPath;
                if (!Directory.Exists(selectedPath))
                    return;

                // A locally chosen logo takes priority: its bytes are copied to the folder instead
                // of the logo stored in labService.
                if (hasLogoFile)
                {
                    this.CopyLogoFile(selectedPath);
                    return;
                }

                this.ExportLogo(selectedPath);
            }
        }

        private void EditReferenceLabDetails(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
                return;

            using (var form = new LocationRefLabForm(SelectedId.Value))
                WinFormsHelpers.ShowDialogTracked(form, this);
        }

        /// <summary>
        /// Writes the logo stored for the selected record into the folder; nothing is written when
        /// there is no selection or labService returns null.
        /// </summary>
        private void ExportLogo(string selectedPath)
        {
            if (!SelectedId.HasValue)
                return;

            var file = labService.GetLogo(SelectedId.Value);
            if (file == null)
                return;

            var fileWriter = new FileWriter(selectedPath);
            // Only the name part of the label text is used, so a label of "C:\img\logo.jpg" gives
            // the file name "logo.jpg".
            var fileInfo = new FileInfo(logoFileLabel.Text);
            fileWriter.Export(file, fileInfo.Name, FileMode.OpenOrCreate);
        }

        private void CopyLogoFile(string selectedPath)
        {
            // The file is checked again because it may have been moved or deleted since it was
            // chosen.
            if (!File.Exists(logoFile.FullName))
                return;

            using (var fileStream = File.OpenRead(logoFile.FullName))
            {
                var fileWriter = new FileWriter(selectedPath);
                // The buffer is sized to the whole stream length, so the file is read into memory
                // in one array.
                var buffer = new byte[fileStream.Length];
                fileStream.Read(buffer, 0, buffer.Length);

                fileWriter.Export(buffer, logoFile.Name, FileMode.OpenOrCreate);
            }
        }

        private byte[] ReadLogoBytes()
        {
            // Returns null when no logo file has been chosen; otherwise the bytes read from the
            // chosen file.
            if (logoFile == null)
                return null;

            using (var stream = logoFile.OpenRead())
            {
                var buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);

                return buffer;
            }
        }

        /// <summary>
        /// Builds one ReferenceLabConfigurationDTO: export settings come from the export DTO,
        /// import settings from the import DTO, and the two shared ids use the export value unless
        /// it is null.
        /// </summary>
        private ReferenceLabConfigurationDTO MergeConfigurations(
         ReferenceLabConfigurationExportDTO jsonConfigurationExportDTO,
         ReferenceLabConfigurationImportDTO jsonConfigurationImportDTO)
        {
            var dto = new ReferenceLabConfigurationDTO
            {
                ReferenceLabId = jsonConfigurationExportDTO?.ReferenceLabId ?? jsonConfigurationImportDTO.ReferenceLabId,
                AccountId = jsonConfigurationExportDTO.AccountId ?? jsonConfigurationImportDTO.AccountId,

                EnableExport = jsonConfigurationExportDTO.EnabledIntegrationTransmission,
                ReceivingApplication = jsonConfigurationExportDTO.ReceivingApplication,
                ExportSchedulerId = jsonConfigurationExportDTO.SchedulerId,
                SendFormat = jsonConfigurationExportDTO.ExportFormat,
                ExportSuccessPath = jsonConfigurationExportDTO.SuccessFolder,
                ExportFailPath = jsonConfigurationExportDTO.FailFolder,

                EnableImport = jsonConfigurationImportDTO.EnabledIntegrationTransmission,
                SendingApplication = jsonConfigurationImportDTO.SendingApplication,
                ImportSchedulerId = jsonConfigurationImportDTO.SchedulerId,
                ReceiveFormat = jsonConfigurationImportDTO.ImportFormat,
                ImportSuccessPath = jsonConfigurationImportDTO.SuccessFolder,
                ImportFailPath = jsonConfigurationImportDTO.FailFolder
            };

            // The nullable configuration ids are copied only when they hold a value, so otherwise
            // the DTO keeps its own default.
            if (jsonConfigurationExportDTO.TargetConfigurationId != null)
            {
                dto.TargetConfigurationId = jsonConfigurationExportDTO.TargetConfigurationId.Value; ;
            }
            if (jsonConfigurationImportDTO.ProviderConfigurationId != null)
            {
                dto.ProviderConfigurationId = jsonConfigurationImportDTO.ProviderConfigurationId.Value;
            }
            return dto;
        }
    }
}
