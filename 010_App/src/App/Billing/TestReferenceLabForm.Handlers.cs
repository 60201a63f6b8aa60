using System;

namespace App.Billing
{
    internal partial class TestReferenceLabForm
    {
        /// <summary>
        /// The save button of the form saves the test.
        /// </summary>
        private void OnRefreshRequestedAsync(object sender, EventArgs e)
        {
            SaveTest();
        }
    }
}
