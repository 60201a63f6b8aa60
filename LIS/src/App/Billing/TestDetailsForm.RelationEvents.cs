namespace App.Billing
{
    using System.Linq;
    using LIS.Express.Core.ExpressFormRelation.Engines;
    using LIS.Express.Forms.MasterFiles.Tests;

    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Tests moved into a culture/amplified-virus test's children start as active relations,
        /// as relations read without a stored link do.
        /// </summary>
        private void OnMovingRelationActive(object sender, MovingRelationEventArgs e)
        {
            foreach (var child in e.ToMove.OfType<TestTestViewModel>())
            {
                child.ActiveRelation = true;
            }
        }

        /// <summary>
        /// Tests moved back out of the children leave their parent link behind.
        /// </summary>
        private void OnMovingRelationToParent(object sender, MovingRelationEventArgs e)
        {
            foreach (var child in e.ToMove.OfType<TestTestViewModel>())
            {
                child.ParentId = null;
            }
        }

        /// <summary>
        /// Third medication-menu item (enabled for one or more selected tests): links the clients
        /// that order the selected tests frequently.
        /// </summary>
        private void OnCommentsClick(object sender, System.EventArgs e)
        {
            EditClientFrequentTests();
        }
    }
}
