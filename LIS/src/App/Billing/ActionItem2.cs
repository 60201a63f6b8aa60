/*
 * Pairs a name with a parameterless delegate; both are plain get/set properties with no
 * validation, so either stays null until assigned.
 */
using System;

namespace App.Billing
{
    internal class ActionItem2
    {
        private string name;
        /// <summary>
        /// Resolves to System.Action through the using directive, the same type the Action property
        /// exposes.
        /// </summary>
        private Action action;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public System.Action Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }
    }
}
