/*
 * Carries report and billing settings between the settings store and an IReportSettings object,
 * and stores or exports logo images. Process loads the current report and billing records and
 * writes their fields into the IReportSettings slots. Reset reads the slots back, saves new report
 * and billing records, and then stores any logo files picked through Refresh. Process must run
 * first, because Reset copies padding and billing fields from the records Process kept and throws
 * if they are null. ApplyFilter writes either the picked logo file or the stored logo into a
 * folder.
 */
using System;

namespace App.Billing
{
    internal class LabReportExporter : ICommentFilterView, IProcessor, IDisposable
    {
        private IReportSettings reportSettings;
        /// <summary>
        /// Records loaded by Process. Reset takes every value it does not read back from
        /// reportSettings out of these, so both must be set before Reset runs.
        /// </summary>
        private ReportSettings2 currentReportSetting;
        private BillingSettings currentBillingSetting;
        /// <summary>
        /// Logo files picked through Refresh. When one is null, Reset and Reset3 leave that stored
        /// logo alone, and ApplyFilter falls back to the stored logo.
        /// </summary>
        private System.IO.FileInfo logoFile;
        private System.IO.FileInfo blankRequisitionLogoFile;

        public LabReportExporter(IReportSettings settings)
        {
            this.reportSettings = settings;
        }

        public void Process()
        {
            // Both records are read before the null check, so the billing record is kept even when
            // no report record exists; Process then returns without touching reportSettings.
            this.currentReportSetting = SettingsStore.GetReportSetting();
            this.currentBillingSetting = SettingsStore.GetBillingSetting();

            if (this.currentReportSetting == null)
            {
                return;
            }

            // The slot names on IReportSettings do not describe what they carry here: the logo
            // name goes into the title slot, the blank-requisition logo name into the template
            // name slot and the URL into the footer slot.
            this.reportSettings.SetTitle(this.currentReportSetting.LogoName);
            this.reportSettings.SetTemplateName(this.currentReportSetting.LogoBlankRequisitionName);
            this.reportSettings.Reset();
            this.reportSettings.SetFooter(this.currentReportSetting.Url);
            this.reportSettings.SetHeader(this.currentReportSetting.Footer);
            this.reportSettings.SetSubtitle(this.currentReportSetting.Phone);
            this.reportSettings.SetAuthor(this.currentReportSetting.Fax);
            this.reportSettings.SetFilePath(this.currentReportSetting.Address);
            this.reportSettings.SetOutputFolder(this.currentReportSetting.LaboratoryNameHeader);
            this.reportSettings.SetUserName(this.currentReportSetting.CoverPageName);
            this.reportSettings.SetCompany(this.currentBillingSetting.EmailAccount);
            this.reportSettings.SetNote(this.currentBillingSetting.Phone);
            this.reportSettings.SetDescription(this.currentBillingSetting.Fax);
            this.reportSettings.SetLabel(this.currentReportSetting.ResultDefault.ToString());
            this.reportSettings.SetCategory(this.currentReportSetting.ResultAddressAlign);
            this.reportSettings.SetShowPageNumbers(this.currentReportSetting.ShowCollectionTime);
            this.reportSettings.SetLandscape(this.currentReportSetting.CumulativeIncludePending);
            this.reportSettings.SetPageCount(this.currentReportSetting.CumulativeQuantityPreviousResult);
        }

        /// <summary>
        /// Reads the title slot as a file path in both modes, and changes nothing if no file exists
        /// there. Otherwise the file is kept for the next save, either as the blank-requisition
        /// logo with its full path written to the template name slot, or as the main logo with the
        /// title slot cut down to the bare name. For example, an existing "C:\img\lab.png" becomes
        /// the logo file and leaves the title "lab.png".
        /// </summary>
        public void Refresh(bool isBlankRequisition = false)
        {
            var selectedPath = this.reportSettings.GetTitle();

            if (!System.IO.File.Exists(selectedPath))
            {
                return;
            }

            if (isBlankRequisition)
            {
                this.blankRequisitionLogoFile = new System.IO.FileInfo(selectedPath);
                this.reportSettings.SetTemplateName(selectedPath);
            }
            else
            {
                this.logoFile = new System.IO.FileInfo(selectedPath);
                this.reportSettings.SetTitle(this.logoFile.Name);
            }
        }

        /// <summary>
        /// Builds a fresh report record from the slots plus IsValid, GetPageCount and HasChanges,
        /// and keeps the four padding values from the record Process loaded. Logo bytes and names
        /// are not set in this record; they are saved separately afterwards.
        /// </summary>
        public void Reset()
        {
            var address = this.reportSettings.GetHeader();
            var phone = this.reportSettings.GetSubtitle();
            var fax = this.reportSettings.GetAuthor();
            var url = this.reportSettings.GetFilePath();
            var footer = this.reportSettings.GetOutputFolder();
            var laboratoryName = this.reportSettings.GetUserName();
            var coverPageName = this.reportSettings.GetCompany();
            var billingEmail = this.reportSettings.GetNote();
            var billingPhone = this.reportSettings.GetLabel();
            var billingFax = this.reportSettings.GetCategory();
            var resultDefault = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.ReportTypeEnum>(this.reportSettings.GetDescription());
            var resultAddressAlign = this.reportSettings.GetFooter();
            var showCollectionTime = this.reportSettings.IsValid();

            var saved = SettingsStore.SaveReportSetting(
                new ReportSettings2
                {
                    Address = address,
                    Url = url,
                    CoverPageName = coverPageName,
                    Fax = fax,
                    Footer = footer,
                    LaboratoryNameHeader = laboratoryName,
                    Phone = phone,
                    ResultDefault = resultDefault,
                    ResultAddressAlign = resultAddressAlign,
                    PaddingLeftAddress = this.currentReportSetting.PaddingLeftAddress,
                    PaddingLeftLogo = this.currentReportSetting.PaddingLeftLogo,
                    PaddingTopAddress = this.currentReportSetting.PaddingTopAddress,
                    PaddingTopLogo = this.currentReportSetting.PaddingTopLogo,
                    ShowCollectionTime = showCollectionTime,
                    CumulativeQuantityPreviousResult = this.reportSettings.GetPageCount(),
                    CumulativeIncludePending = this.reportSettings.HasChanges()
                }
            );

            // Logos are stored only after the report record is saved. Each call does nothing when
            // no file was picked for it.
            this.StoreLogo(this.logoFile);
            this.StoreBlankRequisitionLogo(this.blankRequisitionLogoFile);
            // Only email, fax and phone come from the slots. Export mode, the invoice DX limit,
            // path and the online-payment fields are copied unchanged from the loaded billing
            // record.
            SettingsStore.SaveBillingSetting(
                new BillingSettings
                {
                    EmailAccount = billingEmail,
                    Fax = billingFax,
                    HL7BillingExportMode = this.currentBillingSetting.HL7BillingExportMode,
                    IncludeUrlOnlinePayments = this.currentBillingSetting.IncludeUrlOnlinePayments,
                    MaximumDXsAllowedPerInvoice = this.currentBillingSetting.MaximumDXsAllowedPerInvoice,
                    Path = this.currentBillingSetting.Path,
                    UrlOnlinePayments = this.currentBillingSetting.UrlOnlinePayments,
                    Phone = billingPhone
                });
        }

        /// <summary>
        /// Reads the whole file into a buffer sized to the stream length and saves it, under the
        /// file's name, as the report logo. When the extension matches resource string 6218
        /// (compared case-insensitively), the bytes first pass through
        /// ImageUtils.RemovingTranparentPixel with white.
        /// </summary>
        private void StoreLogo(System.IO.FileInfo file)
        {
            if (file == null)
            {
                return;
            }

            using (var stream = file.OpenRead())
            {
                var content = new byte[stream.Length];
                var bytesRead = stream.Read(content, 0, content.Length);

                if (System.IO.Path.GetExtension(file.Name).Equals(ResourceStrings.GetString2(6218), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    content = LIS.Utils.ImageUtils.RemovingTranparentPixel(content, System.Drawing.Color.White);
                }

                SettingsStore.SaveReportLogo(content, file.Name);
            } // end using
        }

        /// <summary>
        /// Uses the same read and extension-based conversion as StoreLogo, but sends the bytes to
        /// SaveBlankRequisitionLogo.
        /// </summary>
        private void StoreBlankRequisitionLogo(System.IO.FileInfo file)
        {
            if (file == null)
            {
                return;
            }

            using (var stream = file.OpenRead())
            {
                var content = new byte[stream.Length];
                var bytesRead = stream.Read(content, 0, content.Length);

                if (System.IO.Path.GetExtension(file.Name).Equals(ResourceStrings.GetString2(6218), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    content = LIS.Utils.ImageUtils.RemovingTranparentPixel(content, System.Drawing.Color.White);
                }

                var saved = SettingsStore.SaveBlankRequisitionLogo(content, file.Name);
            } // end using
        }

        /// <summary>
        /// Saves only the picked blank-requisition logo, without the report or billing records, and
        /// does nothing if none was picked.
        /// </summary>
        public void Reset3()
        {
            if (this.blankRequisitionLogoFile == null)
            {
                return;
            }

            this.StoreBlankRequisitionLogo(this.blankRequisitionLogoFile);
        }

        /// <summary>
        /// Returns true in every case, whatever has been loaded or picked.
        /// </summary>
        public bool HasPending()
        {
            return true;
        }

        private bool HasLogoFile
        {
            get
            {
                return this.logoFile != null;
            }
        }

        /// <summary>
        /// Does nothing when the folder does not exist. A logo picked through Refresh takes
        /// priority, so the export shows that pick even before Reset saves it.
        /// </summary>
        public void ApplyFilter(string folder)
        {
            if (!System.IO.Directory.Exists(folder))
            {
                return;
            }

            if (this.HasLogoFile)
            {
                this.ExportSelectedLogo(folder);
            }
            else
            {
                this.ExportStoredLogo(folder);
            }
        }

        /// <summary>
        /// Reads the report record from the store again instead of using the copy Process kept, so
        /// the export uses whatever the store holds now. Nothing is written when the store has no
        /// record.
        /// </summary>
        private void ExportStoredLogo(string folder)
        {
            var reportSetting = SettingsStore.GetReportSetting();
            if (reportSetting == null)
            {
                return;
            }

            new MIVITIX.LIS.Export.FileWriter(folder).Export(reportSetting.Logo, reportSetting.LogoName, System.IO.FileMode.OpenOrCreate);
        }

        /// <summary>
        /// Checks again whether the file exists, because it may have been removed after Refresh
        /// picked it. The bytes are written under the file's own name.
        /// </summary>
        private void ExportSelectedLogo(string folder)
        {
            if (this.logoFile == null || !this.logoFile.Exists)
            {
                return;
            }

            using (var stream = System.IO.File.OpenRead(this.logoFile.FullName))
            {
                var writer = new MIVITIX.LIS.Export.FileWriter(folder);
                var content = new byte[stream.Length];
                var bytesRead = stream.Read(content, 0, content.Length);

                writer.Export(content, this.logoFile.Name, System.IO.FileMode.OpenOrCreate);
            } // end using
        }

        /// <summary>
        /// Only drops references, because every file stream here is opened and closed inside its
        /// own using block. Calling Refresh or Reset after this throws a NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this.reportSettings = null;
            this.logoFile = null;
            this.blankRequisitionLogoFile = null;
        }
    }
}
