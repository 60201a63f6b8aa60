using System;

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        /// <summary>
        /// The cancel button cancels the edit in progress, as Ctrl+E does through the toolbar
        /// (EntityEditForm.OnKeyDown).
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            toolbar.ClickCancel();
        }
    }
}
