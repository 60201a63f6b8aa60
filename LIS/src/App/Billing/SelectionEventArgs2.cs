namespace App.Billing
{
    using System;
    using System.Collections.Generic;

    internal class SelectionEventArgs2 : EventArgs
    {
        private List<object> selected;
        private bool cancel;

        /// <summary>
        /// Stores the given list reference as is, without copying; a null argument is accepted and
        /// leaves Selected null.
        /// </summary>
        public SelectionEventArgs2(List<object> selected)
        {
            this.Selected = selected;
        }

        /// <summary>
        /// Returns the same list object that was stored, so a handler's changes to its items are
        /// seen by every holder of that list.
        /// </summary>
        public List<object> Selected
        {
            get
            {
                return selected;
            }

            set
            {
                selected = value;
            }
        }

        /// <summary>
        /// Starts false until some handler sets it.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return cancel;
            }

            set
            {
                cancel = value;
            }
        }
    }
}
