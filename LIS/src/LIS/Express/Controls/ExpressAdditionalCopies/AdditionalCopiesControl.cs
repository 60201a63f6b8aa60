using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;

namespace LIS.Express.Controls.ExpressAdditionalCopies
{
    /// <summary>
    /// The additional copies of an order, requisition or standing order (its tab, and AdditionalCopiesDialog): one row
    /// per destination that receives a copy of the results, with the tests it receives. The Delete key removes the
    /// focused copy unless a RemoveAdditionalCopy handler cancels.
    /// </summary>
    public class AdditionalCopiesControl : XtraUserControl
    {
        private readonly GridControl copiesGrid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView copiesView;
        private List<AdditionalCopyVM> copies = new List<AdditionalCopyVM>();
        private bool initialized;

        public event Action<RemoveAdditionalCopyEventArgs> RemoveAdditionalCopy;

        public AdditionalCopiesControl()
        {
            copiesView = new GridView(copiesGrid);
            copiesGrid.MainView = copiesView;
            copiesGrid.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete && copiesView.GetRow(copiesView.FocusedRowHandle) is AdditionalCopyVM copy)
                    Remove(copy);
            };
            Controls.Add(copiesGrid);
        }

        /// <summary>The tests of the order, offered to each copy.</summary>
        public List<TreeTestInfo> AvailableTests { get; set; } = new List<TreeTestInfo>();

        public AdditionalCopiesControl SetCopies(List<AdditionalCopyVM> copies) => SetCopies(null, copies);

        /// <summary>The copies of the order (orderId null: not saved yet; the copies carry their own ids); Initialize shows them.</summary>
        public AdditionalCopiesControl SetCopies(int? orderId, List<AdditionalCopyVM> copies)
        {
            this.copies = copies ?? new List<AdditionalCopyVM>();
            return this;
        }

        public void Initialize()
        {
            copiesGrid.DataSource = copies;
            initialized = true;
        }

        public bool IsInitialized() => initialized;

        public bool IsInitializedAndHasData() => initialized && copies.Any();

        /// <summary>Copies set to receive every test get the order's current tests.</summary>
        public void ApplyAutoSelectedTests()
        {
            foreach (var copy in copies.Where(c => c.SelectAutomaticallyAllTests))
            {
                copy.SelectedTests = AvailableTests.ToList();
                copy.SelectedTestsId = AvailableTests.Select(t => t.Id).ToList();
            }
            copiesGrid.RefreshDataSource();
        }

        public IEnumerable<AdditionalCopyVM> GetCopies() => copies;

        public List<AdditionalCopyVM> GetInfo() => copies.ToList();

        public List<AdditionalCopyVM> GetTabBillingInfo() => GetInfo();

        public void ClearCopies()
        {
            copies.Clear();
            copiesGrid.RefreshDataSource();
        }

        private void Remove(AdditionalCopyVM copy)
        {
            var args = new RemoveAdditionalCopyEventArgs();
            RemoveAdditionalCopy?.Invoke(args);
            if (args.Cancel)
                return;
            copies.Remove(copy);
            copiesGrid.RefreshDataSource();
        }
    }
}
