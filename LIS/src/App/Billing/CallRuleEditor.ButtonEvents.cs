using System;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class CallRuleEditor
    {
        // Each count button edits the list whose count it shows.
        private void OnToxicologyChanged(object sender, EventArgs e)
        {
            SelectPatients();
        }

        private void OnCallRuleChanged(object sender, EventArgs e)
        {
            GetSelectedPhysiciansFromRule();
        }

        private void OnSaveRulesClicked(object sender, EventArgs e)
        {
            AddClientsFromRuleToRegCons();
        }

        private void OnLoadRulesClicked(object sender, EventArgs e)
        {
            GetSelectedTestsFromRule();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            EditCallHours();
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            ReloadContactInfo();
        }

        /// <summary>
        /// Tests of the test type chosen for the rule; every test when no type is chosen.
        /// </summary>
        private Expression<Func<TestWithoutRelationsDTO, bool>> GetTestFilter()
        {
            if (string.IsNullOrWhiteSpace((string)testTypeCombo.EditValue))
            {
                return test => true;
            }

            TestType testType = EnumHelper.StringToValue<TestType>((string)testTypeCombo.EditValue);
            return test => test.Type == testType;
        }
    }
}
