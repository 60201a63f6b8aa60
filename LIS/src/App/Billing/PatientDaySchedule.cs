/*
 * Holds one patient's month of day check marks as 31 boolean properties, along with a count of
 * checked days, an all-days flag and a change callback. The integer indexer keeps these
 * consistent. It reaches a day property by reflection, updates Total, recomputes the all-days flag
 * and reports the change as a Cell with the day as column and the stored row index. AllDays drives
 * the indexer for each day up to the calendar's month length and holds back the per-day flag
 * recomputation while it runs. Instances sort by patient name through either CompareTo or Compare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing
{
    class PatientDaySchedule : IComparable<PatientDaySchedule>, IComparer<PatientDaySchedule>
    {
        #region Data members

        /// <summary>
        /// Count of checked days, kept by the indexer setter between 0 and the calendar's month
        /// length.
        /// </summary>
        private int total;
        private string patientName;
        private string birthdate;
        /// <summary>
        /// Multicast delegate that stays null until AddChangedHandler is called. The indexer checks
        /// for null before invoking it.
        /// </summary>
        private Action<Cell<bool>> changedHandler;
        private Patient originalPatient;
        /// <summary>
        /// Supplies MonthLength, which bounds Total and the AllDays loop. There is no null check,
        /// so the AllDays setter and the indexer setter need a non-null calendar.
        /// </summary>
        private readonly PatientCalendar calendar;

        private bool allDays;

        #region Days

        /// <summary>
        /// Backing fields for Day1 to Day31. Writing these directly or through the DayN properties
        /// skips Total, the all-days flag and the change handler, which only the indexer updates.
        /// </summary>
        private bool day1;
        private bool day2;
        private bool day3;
        private bool day4;
        private bool day5;

        private bool day6;
        private bool day7;
        private bool day8;
        private bool day9;
        private bool day10;

        private bool day11;
        private bool day12;
        private bool day13;
        private bool day14;
        private bool day15;

        private bool day16;
        private bool day17;
        private bool day18;
        private bool day19;
        private bool day20;

        private bool day21;
        private bool day22;
        private bool day23;
        private bool day24;
        private bool day25;

        private bool day26;
        private bool day27;
        private bool day28;
        private bool day29;
        private bool day30;

        private bool day31;

        #endregion

        /// <summary>
        /// True only while the AllDays setter runs, so the indexer leaves allDays alone until the
        /// loop finishes.
        /// </summary>
        private bool settingAll;

        /// <summary>
        /// Stays 0 until SetRowIndex is called, and is copied into every Cell the indexer reports.
        /// </summary>
        private int rowIndex;

        #endregion

        #region Constructors

        public PatientDaySchedule(PatientCalendar calendar)
        {
            this.calendar = calendar;
        }

        #endregion

        #region Date progeties

        public string Patient
        {
            get { return this.patientName; }
            set { this.patientName = value; }
        }

        public string Birthdate
        {
            get { return this.birthdate; }
            set { this.birthdate = value; }
        }

        /// <summary>
        /// DisplayName gives the day number as the label that System.ComponentModel-aware binding,
        /// such as a grid, shows for the property.
        /// </summary>
        [DisplayName("1")]
        public bool Day1
        {
            get { return day1; }
            set { day1 = value; }
        }
        [DisplayName("2")]
        public bool Day2
        {
            get { return day2; }
            set { day2 = value; }
        }
        [DisplayName("3")]
        public bool Day3
        {
            get { return day3; }
            set { day3 = value; }
        }

        [DisplayName("4")]
        public bool Day4
        {
            get { return day4; }
            set { day4 = value; }
        }

        [DisplayName("5")]
        public bool Day5
        {
            get { return day5; }
            set { day5 = value; }
        }

        [DisplayName("6")]
        public bool Day6
        {
            get { return day6; }
            set { day6 = value; }
        }

        [DisplayName("7")]
        public bool Day7
        {
            get { return day7; }
            set { day7 = value; }
        }

        [DisplayName("8")]
        public bool Day8
        {
            get { return day8; }
            set { day8 = value; }
        }

        [DisplayName("9")]
        public bool Day9
        {
            get { return day9; }
            set { day9 = value; }
        }

        [DisplayName("10")]
        public bool Day10
        {
            get { return day10; }
            set { day10 = value; }
        }

        [DisplayName("11")]
        public bool Day11
        {
            get { return day11; }
            set { day11 = value; }
        }

        [DisplayName("12")]
        public bool Day12
        {
            get { return day12; }
            set { day12 = value; }
        }

        [DisplayName("13")]
        public bool Day13
        {
            get { return day13; }
            set { day13 = value; }
        }

        [DisplayName("14")]
        public bool Day14
        {
            get { return day14; }
            set { day14 = value; }
        }

        [DisplayName("15")]
        public bool Day15
        {
            get { return day15; }
            set { day15 = value; }
        }

        [DisplayName("16")]
        public bool Day16
        {
            get { return day16; }
            set { day16 = value; }
        }

        [DisplayName("17")]
        public bool Day17
        {
            get { return day17; }
            set { day17 = value; }
        }

        [DisplayName("18")]
        public bool Day18
        {
            get { return day18; }
            set { day18 = value; }
        }

        [DisplayName("19")]
        public bool Day19
        {
            get { return day19; }
            set { day19 = value; }
        }

        [DisplayName("20")]
        public bool Day20
        {
            get { return day20; }
            set { day20 = value; }
        }

        [DisplayName("21")]
        public bool Day21
        {
            get { return day21; }
            set { day21 = value; }
        }

        [DisplayName("22")]
        public bool Day22
        {
            get { return day22; }
            set { day22 = value; }
        }

        [DisplayName("23")]
        public bool Day23
        {
            get { return day23; }
            set { day23 = value; }
        }

        [DisplayName("24")]
        public bool Day24
        {
            get { return day24; }
            set { day24 = value; }
        }

        [DisplayName("25")]
        public bool Day25
        {
            get { return day25; }
            set { day25 = value; }
        }

        [DisplayName("26")]
        public bool Day26
        {
            get { return day26; }
            set { day26 = value; }
        }

        [DisplayName("27")]
        public bool Day27
        {
            get { return day27; }
            set { day27 = value; }
        }

        [DisplayName("28")]
        public bool Day28
        {
            get { return day28; }
            set { day28 = value; }
        }

        [DisplayName("29")]
        public bool Day29
        {
            get { return day29; }
            set { day29 = value; }
        }

        [DisplayName("30")]
        public bool Day30
        {
            get { return day30; }
            set { day30 = value; }
        }

        [DisplayName("31")]
        public bool Day31
        {
            get { return day31; }
            set { day31 = value; }
        }

        /// <summary>
        /// Days past MonthLength are never touched, so in a 30-day month Day31 keeps whatever value
        /// it had.
        /// </summary>
        [DisplayName("All")]
        public bool AllDays
        {
            get { return allDays; }
            set
            {
                this.settingAll = true;
                for (int i = 1; i <= this.calendar.MonthLength; i++)
                {
                    this[i] = value;
                }
                // Set after the loop so the flag matches the requested value even when every day
                // already had it and the indexer returned early.
                this.allDays = value;
                this.settingAll = false;
            }
        }

        /// <summary>
        /// Get the total number of days in a month that are checked
        /// </summary>
        [DisplayName("Total")]
        public int Total
        {
            get { return this.total; }
            // Any value is accepted here. The indexer is what keeps Total in range, so setting it
            // from outside can put it out of step with the day flags.
            set
            {
                this.total = value;
            }
        }

        #endregion

        public bool this[int day]
        {
            get
            {
                // Only 1 to 31 are accepted, whatever the calendar's month length.
                if (day < 1 || day > 31)
                    throw new IndexOutOfRangeException(ResourceStrings.GetString2(13375));
                // The property name is a resource string followed by the day number, and the
                // boolean is read through reflection.
                return (bool)this.GetType().GetProperty(ResourceStrings.GetString2(13434) + day).GetValue(this);
            }
            set
            {
                if (day < 1 || day > 31)
                    throw new IndexOutOfRangeException(ResourceStrings.GetString2(13375));
                // An unchanged value returns here, so Total never counts a day twice and the
                // handler only fires on a real change.
                if (this[day] == value)
                    return;
                // For example, with MonthLength 30 and Total 29, checking a new day raises Total
                // to 30. Clearing a day when Total is 0 keeps it at 0.
                if (!value)
                    this.Total = Math.Max(0, this.Total - 1);
                else if (this.Total < this.calendar.MonthLength)
                    this.Total++;

                // Continuing the example, Total 30 equals MonthLength 30, so allDays becomes true.
                // Clearing any day drops it back to false.
                if (!this.settingAll)
                    this.allDays = this.Total == this.calendar.MonthLength;

                // The value is written only after Total and the flag are updated, so the reflected
                // setter runs last before the notification.
                this.GetType().GetProperty(ResourceStrings.GetString2(13434) + day).SetValue(this, value);

                // All subscribed handlers receive the day as ColumnIndex, the current row index
                // and the new value.
                if (this.changedHandler != null)
                    this.changedHandler(new Cell<bool>
                    {
                        ColumnIndex = day,
                        RowIndex = this.GetRowIndex(),
                        Value = value
                    });
            }
        }

        /// <summary>
        /// Remember a months row index on the agenda
        /// </summary>
        public void SetRowIndex(int index)
        {
            this.rowIndex = index;
        }

        /// <summary>
        /// Return this months row index reg
        /// </summary>
        public int GetRowIndex()
        {
            return this.rowIndex;
        }

        /// <summary>
        /// Get a reference to the action that will be fired when the checked date value changed
        /// </summary>
        public void AddChangedHandler(Action<Cell<bool>> handler)
        {
            // Handlers are combined with +=, so several can be attached and all of them run on
            // each change.
            this.changedHandler += handler;
        }

        /// <summary>
        /// comparing reg.
        /// </summary>
        public int CompareTo(PatientDaySchedule other)
        {
            // A null other returns -1, placing this instance before it. This instance's Patient
            // must be non-null or CompareTo throws.
            return other != null ? this.Patient.CompareTo(other.Patient) : -1;
        }

        /// <summary>
        /// Remembers the original Patient/customer
        /// </summary>
        public void SetPatient(Patient patient)
        {
            this.originalPatient = patient;
        }

        /// <summary>
        /// Get a reference to the original Patient/customer
        /// </summary>
        public Patient GetPatient()
        {
            return this.originalPatient;
        }

        /// <summary>
        /// Changes the value of the checked header, but avoid checking all days
        /// </summary>
        public void SetAllSelected(bool selected)
        {
            // Changes only the flag, leaving the day values and Total as they are. A later indexer
            // write recomputes it from Total.
            allDays = selected;
        }

        /// <summary>
        /// Compare reg.
        /// </summary>
        public int Compare(PatientDaySchedule x, PatientDaySchedule y)
        {
            // string.Compare orders a null name before any non-null name, but x and y themselves
            // must be non-null.
            return string.Compare(x.Patient, y.Patient);
        }
    }
}
