/*
 * Event data carrying one Cancel flag that handlers can set and the code raising the event can
 * read afterwards.
 */
using System;

namespace LIS.Express.Controls.ExpressAdditionalCopies
{
    public class RemoveAdditionalCopyEventArgs: EventArgs
    {
        /// <summary>
        /// Starts false, so nothing counts as cancelled unless a handler sets it.
        /// </summary>
        private bool m_Cancel = false;

        public bool Cancel
        {
            get
            {
                return m_Cancel;
            }
            set
            {
                m_Cancel = value;
            }
        }
    }
}
