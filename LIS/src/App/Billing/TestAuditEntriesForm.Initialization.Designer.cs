using System.ComponentModel;
using System.Linq;

using DevExpress.XtraBars;

using LIS.Express.ViewModels.Audit.Tests;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    partial class TestAuditEntriesForm
    {
        public TestAuditEntriesForm()
        {
            InitializeComponent();
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            InitializeForm();
        }

        private void InitializeForm()
        {
            InitializeSelector();
            InitializeGrid();
        }

        private void InitializeSelector()
        {
            this.Grid2.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18281), SortByCode)
                .InitializeData<TestWithoutRelationsDTO, TestSummary>(ApplyOrderEntryFilter);

            this.Grid2.ToggleCustomization();
            this.Grid2.Enabled = true;
            this.Grid2.WarningVisible = false;
            this.Grid2.CheckPanelVisible = false;
        }

        private void InitializeGrid()
        {
            this.LoadEntities<TestAuditDTO, TestAuditDetails, TestAuditGrid>(ConfigureEditor, null, false, true);
            this.grid.SelectionChanged += OnSelectionChanged;
            this.grid.HideBarItems();
            this.grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser
            ? BarItemVisibility.Always
            : BarItemVisibility.Never, new[] { ResourceStrings.GetString2(159656) });
            this.grid.EntityStatusSelection = EntityStatus.Inactive;
        }
    }
}
