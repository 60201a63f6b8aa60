/*
 * Holds a test panel in memory as a code-and-name item with a free-text comment and its tests. It
 * is displayed as the name, a resource string, the code, then another resource string.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace App.Billing
{
    class TestPanel : CodeNameItem2
    {
        private string comment;
        private ICollection<Test> tests;

        #region Properties
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        public ICollection<Test> Tests
        {
            get
            {
                return tests;
            }
            set
            {
                tests = value;
            }
        }
        #endregion

        /// <summary>
        /// Exibição para combos, listas etc.
        /// </summary>
        public new string DisplayName
        {
            get
            {
                // Declared new rather than override, so a call made through a CodeNameItem2
                // reference does not reach this property.
                return Name + ResourceStrings.GetString2(8510) + Code + ResourceStrings.GetString2(8515);
            }
        }
    }
}
