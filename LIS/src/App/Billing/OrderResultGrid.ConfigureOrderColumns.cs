/*
 * Sets up the order results grid and its startup step. ConfigureOrderColumns adds thirteen text
 * columns to the builder it is given, one per order field, in a single fluent chain. Most columns
 * get a shared delegate from DelegateCache.Instance to adjust them. OnFormLoad only calls
 * ResetPages.
 */
using System;
using H = MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    partial class OrderResultGrid : ScannerForm
    {
        /// <summary>
        /// Column order follows the chain order. Client, LastName and FirstName pass null for the
        /// delegate, so they keep the builder's default setup.
        /// </summary>
        private void ConfigureOrderColumns(GridColumnBuilder5<H.OrderDTO> columns)
        {
            columns
                .AddTextColumn(order => order.Id, DelegateCache.Instance.SortOrderIdColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.Code, DelegateCache.Instance.SetOrderTextColumnWidth90, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.Client, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.Unit, DelegateCache.Instance.SetOrderTextColumnWidth80, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.LastName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.FirstName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.BirthDate, DelegateCache.Instance.SetOrderNullableDateFormat, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.OrderDate, DelegateCache.Instance.SetOrderDateFormat, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.Tests, DelegateCache.Instance.AutoSizeOrderColumnToDisplayedCells, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.Comments, DelegateCache.Instance.ConfigureReadOnlyOrderTextColumn, null, new Func<string, string>(GetOrderCommentText), null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(order => order.PatientCode, DelegateCache.Instance.ConfigureFilterableOrderTextColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(order => order.Status, DelegateCache.Instance.AlignOrderStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                .AddTextColumn(order => order.CollectionDate, DelegateCache.Instance.ConfigureOrderNullableDateColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Its signature matches EventHandler, so it can be attached to the form's load event.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            ResetPages();
        }
    }
}
