/*
 * Lets the user choose how a recurrence ends: never (radio index 0), after a number of occurrences
 * (1) or on a date (2). The radio group's selected index is the state every property reads, and
 * its change handler enables the editor belonging to the selected item. EndDate and
 * OccurrenceCount yield null unless their item is selected.
 */
using System;
using LIS.Express.Controls;

namespace App.Billing
{
    internal partial class RecurrenceRangeControl : ExpressControlBase
    {
        #region Constructors

        public RecurrenceRangeControl()
        {
            InitializeComponent();
            // Starts the date editor at the current time, so EndDate has a value as soon as the
            // date option is picked.
            sinceEdit.Value = DateTime.Now;
            OccurrenceCountEnabled = true; // set default - after n occurrences
        }

        #endregion

        #region Properties

        public Boolean NeverEnds
        {
            get { return pickVisitRadio.SelectedIndex == 0; }
            // Assigning false writes the current index back, so only true changes the selection;
            // the same holds for the two properties below.
            set { pickVisitRadio.SelectedIndex = value ? 0 : pickVisitRadio.SelectedIndex; }
        }

        public Boolean EndsOnDate
        {
            get { return pickVisitRadio.SelectedIndex == 2; }
            set { pickVisitRadio.SelectedIndex = value ? 2 : pickVisitRadio.SelectedIndex; }
        }

        public Boolean EndsAfterOccurrences
        {
            get { return pickVisitRadio.SelectedIndex == 1; }
            set { pickVisitRadio.SelectedIndex = value ? 1 : pickVisitRadio.SelectedIndex; }
        }

        public DateTime? EndDate
        {
            // The setter writes the date editor in any mode, but the getter hides its value unless
            // the date option is selected.
            get { return pickVisitRadio.SelectedIndex == 2 ? sinceEdit.Value : null; }
            set { sinceEdit.Value = value; }
        }

        public Int32? OccurrenceCount
        {
            get
            {
                Int32 n;

                // Parses the spin editor's text, not its value; null comes back when another
                // option is selected or the text does not parse, such as an empty box.
                if (EndsAfterOccurrences && Int32.TryParse(visitCountEdit.Text, out n))
                    return n;
                else
                    return null;
            }
            set
            {
                // A null assignment is ignored, so the previous count stays.
                if (value != null)
                   visitCountEdit.Text = value.ToString();
            }
        }

        public Boolean OccurrenceCountEnabled
        {
            get { return EndsAfterOccurrences; }
            set
            {
                // Turning this off moves an occurrence-count selection to never-ends; a date
                // selection stays, because the final false assignment leaves the index unchanged.
                if (value)
                    EndsAfterOccurrences = true;
                else
                {
                    if (EndsAfterOccurrences)
                    {
                        NeverEnds = true;
                    }

                    EndsAfterOccurrences = false;
                }
            }
        }

        /// <summary>
        /// Lower bound the date editor accepts for the end date.
        /// </summary>
        public DateTime MinimumEndDate
        {
            get { return sinceEdit.MinDate; }
            set { sinceEdit.MinDate = value; }
        }
        #endregion

        #region Event Handlers

        void OnPickVisitRadioIndexChanged(object sender, EventArgs e)
        {
            // Only the date option makes the date editor editable; the count editor and its label
            // are enabled only for the after-occurrences option.
            switch (pickVisitRadio.SelectedIndex)
            {
                case 0: // never ends
                {
                    sinceEdit.EditEnabled = false;
                    visitCountEdit.Enabled = false;
                    countlabel.Enabled = false;
                    sinceLabel.Enabled = false;
                    visitLabel.Enabled = true;
                    break;
                }
                case 1: // ends after n occurrences
                {
                    visitCountEdit.Enabled = true;
                    sinceLabel.Enabled = true;
                    countlabel.Enabled = true;
                    countlabel.Enabled = true;
                    sinceEdit.EditEnabled = false;
                    visitLabel.Enabled = false;
                    break;
                }
                case 2: // ends on date
                {
                    visitCountEdit.Enabled = false;
                    sinceLabel.Enabled = false;
                    countlabel.Enabled = false;
                    sinceEdit.EditEnabled = true;
                    visitLabel.Enabled = false;
                    break;
                }
            }
        }


        #endregion
    }
}
