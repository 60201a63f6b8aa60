/*
 * Lists order audits for orders that contain an order test or a test profile, and opens the audit
 * entries of the selected orders. Show details first checks that something is selected, then takes
 * the distinct order ids. It then opens an AuditEntryFilter dialog, filtered to those ids, behind
 * a splash screen.
 */
namespace App.Billing
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Windows.Forms;
	using DevExpress.XtraBars;
	using DevExpress.XtraSplashScreen;
	using LIS.Properties;
	using MIVITIX.Core.DataTransferObjects.Audit;
	using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
	using MIVITIX.Core.Shared.Enums;

    [AreaAttribute(typeof(AuditMenuItem))]
    internal class OrderAuditForm2 : ResultOrderAuditForm2
    {
        private System.ComponentModel.IContainer components;

        public OrderAuditForm2()
        {
            Text = ResourceStrings.GetString2(217257);
        }

        protected override void OnShowDetailsClick(object sender, ItemClickEventArgs e)
        {
            // With no selected row, a message is shown and no dialog is opened.
            if (! grid.HasSelectedItems (false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }
            List<int> orderIDs = GetDistinctIds ();
            // An empty id list returns before the splash is shown.
            if (orderIDs.Any() == false)
                return;

            SplashHelper.ShowSplashForm(this, 
                    true, true, 
                    ResourceStrings.GetString2(14725), 
                    ResourceStrings.GetString2(159683),
                    false, false, ParentFormState.Locked);

            // The predicate captures orderIDs and keeps an entry only when its OrderId is in that
            // list; for example, ids [3, 7] keep entries of orders 3 and 7. The dialog is disposed
            // once it closes.
            using (AuditEntryFilter page = new AuditEntryFilter(x => orderIDs.Contains(x.OrderId)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(page, this);
            }
        }


        protected override Expression<Func<ResultOrderAuditDTO, bool>> BuildTestFilterExpression()
        {
            // An order is kept if any one of its tests is an order test or a test profile; orders
            // that hold only other test types drop out.
            Expression<Func<ResultOrderAuditDTO, bool>> expr = x => x.Tests.Any(c => c.TestType == TestType.ORDERTEST || c.TestType == TestType.TESTPROFILE);
        return expr;
        }

    }
}
