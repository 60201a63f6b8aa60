/*
 * Pairs an Action delegate with an Async flag, both set after the empty constructor; the class
 * runs nothing itself.
 */
using System;

namespace App.Billing
{
    internal class WorkItem
    {
        // Private variables
        private bool isAsync;
        private Action action;

        // Public constructors
        public WorkItem()
        {
        }

        // Public properties
        public bool Async { get => isAsync; set => isAsync = value; }
        /// <summary>
        /// Null until assigned, since the constructor sets nothing.
        /// </summary>
        public Action Action { get => action; set => action = value; }
    }
}
