/*
 * Loads tests on a thread-pool thread through LoadContext.GetTests, then builds the tree and
 * summary only if requestId still matches a counter and the control is not disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TestTreeControl : UserControl
    {
        private async void LoadTests(bool forceReload, int requestId)
        {
            var filter = new LoadContext();
            filter.IsFirst = forceReload;
            filter.Position = requestId;
            hasChanges = true;

            List<OrderedTest> tests = await Task.Run<List<OrderedTest>>(new Func<List<OrderedTest>>(filter.GetTests));

            // If neither loadedCount nor expectedCount equals requestId, the result is discarded
            // and hasChanges stays true.
            if (loadedCount != filter.Position && expectedCount != filter.Position)
                return;
            if (Disposing || IsDisposed)
                return;

            BuildTestNodes(tests);
            UpdateSummaryText();
            hasChanges = false;
        }
    }
}
