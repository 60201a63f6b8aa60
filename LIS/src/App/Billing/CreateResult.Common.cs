/*
 * Part of the reflex rule editor form that fills the criteria panel according to the test's type
 * and result type. One switch picks the criteria control: an alpha panel, an expression panel, or,
 * for microbiology rows, a multi-select lookup whose organisms are then loaded. Several test types
 * get no criteria control, and an unlisted test type throws.
 */
namespace App.Billing
{
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class ReflexRuleEditor : EntityEditForm
    {
        /// <summary>
        /// Reads this.testType and this.resultType, so both must be set before this runs; only the
        /// microbiology row branch awaits anything.
        /// </summary>
        private async Task BuildCriteriaAsync()
        {
            switch (this.testType)
            {
                // These test types add no criteria control, so the criteria panel stays as it is.
                case TestType.NumericDefaultRange:
                case TestType.DrugDose:
                case TestType.Calculated:
                case TestType.Descriptive:
                case TestType.All:
                case TestType.Toxicology:
                    break;

                case TestType.NumericDefault:
                case TestType.NumericIndividualSelection:
                    // Header results get an alpha panel called with true; every other result of
                    // these numeric types gets the expression panel.
                    if (this.resultType == ResultType.Header)
                    {
                        this.AddAlphaPanel(true);
                    }
                    else
                    {
                        this.AddExpressionPanel();
                    }
                    break;

                case TestType.AlphaDefault:
                case TestType.AlphaIndividualSelection:
                    this.AddAlphaPanel(false);
                    break;

                // A microbiology result type other than Culture or MicrobiologyRow adds nothing.
                case TestType.Microbiology:
                    if (this.resultType == ResultType.Culture)
                    {
                        this.AddAlphaPanel(false);
                    }
                    else if (this.resultType == ResultType.MicrobiologyRow)
                    {
                        this.microbiologyMatchPanel = new MultiSelectLookUp
                        {
                            Caption = ResourceStrings.GetString2(17379),
                            Location = new Point(4, 0),
                            Dock = DockStyle.Fill,
                            Padding = new Padding(5, 0, 5, 0),
                            RequiredVisible = false
                        };
                        // The lookup is added to the panel before its tests load, so it is visible
                        // while LoadOrganismsAsync runs.
                        this.criteriaPanel.Controls.Add(this.microbiologyMatchPanel);
                        await this.LoadOrganismsAsync();
                    }
                    break;

                // Any TestType value not listed above throws instead of leaving the criteria panel
                // silently empty.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
