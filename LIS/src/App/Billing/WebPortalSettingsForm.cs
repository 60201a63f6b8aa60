/*
 * Lets the user edit the web-portal settings record: a logo, display flags for orders and AOEs,
 * and up to six ordered test results. The constructor builds the results list and then fills the
 * controls from the stored setting. The logo is held in two ways. `base64Logo` and `logoName` keep
 * the stored logo. `uploadedFile` points at a newly chosen file, and both export and save prefer
 * it over the stored logo. Save rebuilds a whole new `WebPortalSetting` from the controls rather
 * than editing the loaded one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Services.Setting.WebPortalSetting;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Export;

namespace App.Billing;

[AreaAttribute(typeof(InstrumentMenuItem))]
internal partial class WebPortalSettingsForm : ScannerForm
{
    /// <summary>
    /// Set only by a successful LOAD. Only the path is kept, and the file's bytes are read later,
    /// at export or save time.
    /// </summary>
    private FileInfo uploadedFile;
    private string base64Logo;
    private string logoName;
        
    /// <summary>
    /// Runs the designer setup first. In design mode it stops there, so no settings or test data
    /// are loaded. At run time it turns off the select-all, check-panel and required-mark options
    /// that the designer enabled on the results list.
    /// </summary>
    public WebPortalSettingsForm()
    {

        InitializeComponent();
        if (WinFormsHelpers.IsInDesignMode(this))
            return;

        lstResults.SelectAll = false;
        lstResults.ShowCheckPanel = false;
        lstResults.ShowRequiredMark = false;

     
        InitializeSubTestControl();
        SetupUI();
                
    }

    /// <summary>
    /// Method <c>InitializeSubTestControl</c> this method is used for setup configuration for a specific sub test setting
    /// </summary>
    private void InitializeSubTestControl()
    {
        // Only active tests, panels, groups and stand-alone items are offered. `ListIds` starts
        // empty.
        var query = new ActiveOrderEntryQuery
        {
            ActiveFilter = i =>
                (i.Type == TestType.Test ||
                 i.Type == TestType.Panel ||
                 i.Type == TestType.Group ||
                 i.Type == TestType.StandAlone) && i.Active,
            ListIds = new List<int>()
        };

        lstResults.SetSource<TestItem, TestDetailsForm>(query, "WebPortalResults",
                q => q.SortBy(c => c.AddEditableColumn(i => i.Code).AddEditableColumn(i => i.Name).AddEditableColumn(i => i.Type), ColumnSortOrder.Descending)
                      .ThenSortBy(c => c.AddEditableColumn(i => i.Code).AddEditableColumn(i => i.Name).AddEditableColumn(i => i.Type), ColumnSortOrder.Descending))
            .Configure<TestItem>(f => f.AddColumn(i => i.Code).AddColumn(i => i.Name));

        lstResults.ResetFilterState();
        lstResults.RefreshLayout();
    }

    /// <summary>
    /// Method <c>SetupUI</c> this method is used for setup configuration and loading data from settings
    /// </summary>
    private void SetupUI()
    {
        // A missing record falls back to a default `WebPortalSetting`, so every control still gets
        // a value.
        var setting = SettingsStore.LoadSetting<WebPortalSetting>();

        if (setting == null)
            setting = new WebPortalSetting();

        // These are kept so that saving without a new upload keeps the stored logo, and so that
        // export can write it out.
        base64Logo = setting.Logo;
        logoName = setting.LogoName;

        txtLogoName.Text = logoName;
            
        chkMissingInfo.Checked = setting.ShowMissingInfo;
        chkBillingInfo.Checked = setting.BillingInfo;
        chkShowSignature.Checked = setting.Signature;
        chkShowDxCodes.Checked = setting.DxCodes;
        chkRequiredAoes.Checked = setting.RequiredAoes;
        chkShowMedications.Checked = setting.Medications;
        chkShowDashboard.Checked = setting.ShowDashboard;
        chkCreateOrders.Checked = setting.CreateOrders;

        if (setting.WebResults != null)
        {
            if (setting.WebResults.Any())
            {
                // Results are sorted by their saved `Order` before being selected, which restores
                // the order the save step wrote.
                lstResults.SetSelectedIds(setting.WebResults.OrderBy(i => i.Order).Select(i => i.TestId).ToList());
            }
        }
    }

    private void btnLoadLogo_Click(object sender, EventArgs e)
    {
        var filePath = string.Empty;
        using (OpenFileDialog openFileDialog = new OpenFileDialog())
        {
            openFileDialog.Filter = "Image files (*.png)|*.png";

            // A cancelled dialog gives an empty path, and the `File.Exists` check below then
            // returns without changing anything.
            filePath = WinFormsHelpers.ShowCommonDialog(openFileDialog, this) == DialogResult.OK ? openFileDialog.FileName : "";
        }

        if (!File.Exists(filePath)) 
            return;

        var tmpFile = new FileInfo(filePath);

        // Integer division rounds down, so the limit is applied in whole kilobytes. A 52,223-byte
        // file gives 50 and is accepted, while a 52,224-byte file gives 51 and is rejected.
        if ((tmpFile.Length / 1024) > 50)
        {
            MessageDialogs.ShowMessage("Logo file can't be larger than 50kb", ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            return;
        }

        uploadedFile = tmpFile;
        txtLogoName.Text = uploadedFile.Name;
    }

    private void btnExportLogo_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog fb = new FolderBrowserDialog())
        {
            if (WinFormsHelpers.ShowCommonDialog(fb, this) == DialogResult.OK)
            {
                if (!Directory.Exists(fb.SelectedPath)) 
                    return;

                // A file loaded in this session is exported in preference to the stored logo.
                if (uploadedFile != null)
                {
                    SaveFileUploaded(fb.SelectedPath);
                }
                else
                {
                    SaveFileFromDatabase(fb.SelectedPath);
                }
            }
        }
    }

    /// <summary>
    /// Writes the stored logo under the name loaded from settings, not under the text box value.
    /// Nothing is written when no logo is stored.
    /// </summary>
    private void SaveFileFromDatabase(string path)
    {
        if (base64Logo is null) 
            return;

        var files = new FileWriter(path);
        files.Export(Convert.FromBase64String(base64Logo), logoName, FileMode.OpenOrCreate);
    }

    private void SaveFileUploaded(string path)
    {
        if (uploadedFile == null || !uploadedFile.Exists) 
            return;

        // The buffer is sized to the whole file, and those bytes are exported under the file's own
        // name.
        using (var fs = File.OpenRead(uploadedFile.FullName))
        {
            var files = new FileWriter(path);
            var bytes = new byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            
            files.Export(bytes, uploadedFile.Name, FileMode.OpenOrCreate);
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // The check rejects more than six selections, so at most six results can be saved, as
        // the message names six as the maximum.
        if (lstResults.SelectedIdsView.Count() > 6)
        {
            MessageDialogs.ShowMessage("The max number of results is 6, please remove some results", ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            return;
        }

        SplashHelper.ShowSplashForm(this.ParentForm, true, true, "Please wait", "Saving settings...", false, false, ParentFormState.Locked);

        // A fresh object is built, so any setting this form does not show is not carried over from
        // the loaded record.
        var setting = new WebPortalSetting();
            
        setting.LogoName = txtLogoName.Text;
        setting.ShowMissingInfo = chkMissingInfo.Checked;
        setting.BillingInfo = chkBillingInfo.Checked;
        setting.Signature = chkShowSignature.Checked;
        setting.DxCodes = chkShowDxCodes.Checked;
        setting.RequiredAoes = chkRequiredAoes.Checked;
        setting.Medications = chkShowMedications.Checked;
        setting.ShowDashboard = chkShowDashboard.Checked;
        setting.CreateOrders = chkCreateOrders.Checked;

        // The uploaded file is read now, so its contents at save time are what get stored. Without
        // an upload the stored logo is kept. If neither exists, `Logo` keeps the object's default.
        if (uploadedFile != null)
        {
            using (var fs = uploadedFile.OpenRead())
            {
                byte[] tmpFile = new byte[fs.Length];

                fs.Read(tmpFile, 0, tmpFile.Length);

                setting.Logo = Convert.ToBase64String(tmpFile);
            }
        }
        else if (base64Logo != null)
        {
            setting.Logo = base64Logo;
        }
            
        var list = new List<WebResult>();
        // Each result's `Order` is its position in the selection view. For ids [12, 7, 30] this
        // gives orders 0, 1 and 2, which `SetupUI` later sorts back into the same order.
        foreach (var id in lstResults.SelectedIdsView.ToList())
        {
            var result = new WebResult()
            {
                TestId = id,
                Order = lstResults.SelectedIdsView.ToList().IndexOf(id)
            };
            list.Add(result);
        }

        setting.WebResults = list;

        bool saved = SettingsStore.SaveSetting<WebPortalSetting>(setting);

        // The splash is closed before the result is checked, so it is gone whether or not the save
        // succeeded. On failure the form stays open with its edits intact.
        SplashHelper.CloseSplash(true);
        if (!saved)
        {
            MessageDialogs.ShowMessage(LIS.Properties.Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
            return;
        }
        Close();
    }
}
