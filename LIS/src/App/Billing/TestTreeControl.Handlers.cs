using System;

namespace App.Billing
{
    internal partial class TestTreeControl
    {
        // Side-bar buttons of the tree; each one runs the control's own action for it.

        private void OnRefreshClick(object sender, EventArgs e)
        {
            ExpandAllNodes();
        }

        private void OnResetClick(object sender, EventArgs e)
        {
            CollapseTree();
        }

        private void OnDetailsClick(object sender, EventArgs e)
        {
            CheckAllNodes();
        }

        private void OnFlyoutClick(object sender, EventArgs e)
        {
            UncheckAllNodes();
        }

        private void OnExpandAsyncClick(object sender, EventArgs e)
        {
            PrintLabels();
        }

        private void OnBeakClick(object sender, EventArgs e)
        {
            InfoFlyout.ShowBeakForm();
        }

        private void LoadTestsAsync(object sender, EventArgs e)
        {
            SelectDocuments();
        }

        private void OnCancelTestsClick(object sender, EventArgs e)
        {
            OrderSelectedTests(sender, e);
        }

        private void OnOrderClick(object sender, EventArgs e)
        {
            PrintLabels();
        }

        private void OnUncancelTestsClick(object sender, EventArgs e)
        {
            ClearTestsIfAny();
        }
    }
}
