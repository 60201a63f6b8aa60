/*
 * Saves and restores the grid's layout as bytes through the saved-layout picker, and resets the
 * grid to its plain state. InitializeAsync wires the picker's apply and request events to the grid
 * and builds the picker from the grid's current layout. The reset command clears grouping,
 * selection, filters, column errors and sorting, resets the data source, reapplies the status
 * filter and then raises LayoutReset.
 */
using MIVITIX.Core.Shared.Enums;
using System.Threading.Tasks;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using System.IO;
using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

namespace App.Billing
{
    internal partial class BillingSummaryPanel : XtraUserControl
    {
        /// <summary>
        /// Subscribers are stored in the shared changeHandler delegate, which OnLayoutReset
        /// invokes.
        /// </summary>
        public event EventHandler LayoutReset
        {
            add { changeHandler += value; }
            remove { changeHandler -= value; }
        }

        protected virtual void OnLayoutReset()
        {
            changeHandler?.Invoke(this, EventArgs.Empty);
        }

        private void HandleResetClick(object sender, ItemClickEventArgs e)
        {
            // The default layout is restored only when the picker is active and a layout is
            // currently applied; the grid is cleared in every case.
            if (layoutComboBox.Active)
            {
                if (layoutComboBox.AppliedLayout)
                {
                    layoutComboBox.RestoreDefaultLayout();
                }
            }
            gridView.ClearGrouping();
            gridView.ClearSelection();
            gridView.ClearColumnsFilter();
            gridView.ClearColumnErrors();
            gridView.ClearSorting();
            dataSource.ResetLayout();
            // The status filter is applied again after ClearColumnsFilter has removed it, and
            // before subscribers are notified.
            ApplyStatusFilter();
            OnLayoutReset();
        }

        private void HandleClearSortingClick(object sender, ItemClickEventArgs e)
        {
            gridView.ClearSorting();
            // The data source layout is reset only when CanClose reports false for the default
            // grid mode.
            if (!dataSource.CanClose(GridMode.Default))
            {
                dataSource.ResetLayout();
            }
        }

        /// <summary>
        /// Sets the panel up for the given screen: the saved-layout picker is built for that form,
        /// starting from the grid's current layout, and applying or saving a layout goes through
        /// the grid.
        /// </summary>
        public async Task InitializeAsync(FormEnum formType)
        {
            layoutPanel.Visible = true;
            // Each call adds another subscription to these picker events.
            layoutComboBox.ApplyLayout += RestoreLayout;
            layoutComboBox.GetLayout += HandleLayoutRequested;
            await layoutComboBox.Build(formType, SaveGridLayout());
        }

        private void RestoreLayout(object sender, LayoutEventArgs e)
        {
            MemoryStream stream = new MemoryStream();
            try
            {
                stream.Write(e.Layout, 0, e.Layout.Length);
                // The stream is rewound so that RestoreLayoutFromStream reads the written bytes
                // from the start rather than from the end.
                stream.Seek(0, SeekOrigin.Begin);
                gridView.RestoreLayoutFromStream(stream);
            }
            finally
            {
                stream?.Dispose();
            }
        }

        private void HandleLayoutRequested(object sender, LayoutEventArgs e)
        {
            e.Layout = SaveGridLayout();
        }

        /// <summary>
        /// Returns the grid's serialized layout, which is used both as the picker's starting layout
        /// and as the answer to its layout requests.
        /// </summary>
        private byte[] SaveGridLayout()
        {
            using (var memoryStream = new MemoryStream())
            {
                gridView.SaveLayoutToStream(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
