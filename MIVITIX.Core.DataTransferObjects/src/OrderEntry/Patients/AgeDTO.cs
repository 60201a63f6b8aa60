namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using global::System;
    using global::System.Text;

    /// <summary>
    /// Represents an age for patients
    /// </summary>
    public class AgeDTO : IComparable
    {
        /// <summary>
        /// Number of years
        /// </summary>
        public int Years { get; set; }

        /// <summary>
        /// Number of months
        /// </summary>
        public int Months { get; set; }

        /// <summary>
        /// Number of days
        /// </summary>
        public int Days { get; set; }

        /// <summary>
        /// Returns the string representation of the age
        /// </summary>
        /// <returns>Returns the formatted string</returns>
        public override string ToString()
        {
            bool flagY = false;
            bool flagM = false;
            // Each part "{n} X, " is 7 characters; the parts for zero values are cut out by
            // position.
            StringBuilder toParse = new StringBuilder("{0} Y, {1} M, {2} D");
            if (Years == 0)
            {
                // Drops "{0} Y, " when Years is 0.
                toParse.Remove(0, 7);
                flagY = true;
            }

            if (Months == 0)
            {
                // With the years part gone the months part sits at 0, otherwise at 7.
                int index = flagY ? 0 : 7;
                toParse.Remove(index, 7);
                flagM = true;
            }

            if (Days == 0)
            {
                // The days part starts at 14, moved back 7 for each part already removed; only its
                // 5 characters "{2} D" are cut, leaving the previous ", ".
                int index = 2;
                if (flagY)
                {
                    index -= 1;
                }

                if (flagM)
                {
                    index -= 1;
                }

                toParse.Remove(index * 7, 5);
            }

            // All three zero gives "0 Y" rather than an empty string.
            if (toParse.Length == 0)
            {
                toParse.Append("{0} Y");
            }
            else if (toParse[toParse.Length - 1] == ' ')
            {
                // Removes the ", " left after cutting the days part, e.g. 3 years and 0 days gives
                // "3 Y" not "3 Y, ".
                toParse.Remove(toParse.Length - 2, 2);
            }

            // Format: 1 year, 0 months, 5 days gives "1 Y, 5 D".
            return string.Format(toParse.ToString(), this.Years, this.Months, this.Days);
        }

        /// <summary>
        /// Compares this instance to a specified object and returns an indication of
        /// their relative values.
        /// </summary>
        /// <param name="obj">
        /// The object to compare.
        /// </param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and value
        /// +1 indicates this instance is lesser
        /// -1 indicates this instance is greater
        /// 0 indicates both instances have the same value
        /// </returns>
        public int CompareTo(object obj)
        {
            // Order is reversed from the usual: a smaller age returns 1 and a larger one -1, so
            // sorting puts older ages first.
            AgeDTO otherAge = obj as AgeDTO;
            if (otherAge == null)
            {
                // Null or a non-AgeDTO counts as smaller than this instance.
                return -1;
            }
            else
            {
                if (this.Years == otherAge.Years &&
                    this.Months == otherAge.Months &&
                    this.Days == otherAge.Days)
                {
                    return 0;
                }
                else if (this.Years < otherAge.Years ||
                    (this.Years == otherAge.Years && this.Months < otherAge.Months) ||
                    (this.Years == otherAge.Years && this.Months == otherAge.Months && this.Days < otherAge.Days))
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Indicates if this age object is less or equal to the provided age
        /// </summary>
        /// <param name="age1">
        /// Basis for evaluating this condition
        /// </param>
        /// <param name="age2">
        /// Age to evaluate
        /// </param>
        /// <returns>
        /// True if this age is less than or equal to the provided age, false otherwise
        /// </returns>
        public static bool operator <=(AgeDTO age1, AgeDTO age2)
        {
            // Compares years, then months, then days; equal ages return true. Null operands throw.
            if (age1.Years < age2.Years)
            {
                return true;
            }
            else if (age1.Years > age2.Years)
            {
                return false;
            }
            else if (age1.Months < age2.Months)
            {
                return true;
            }
            else if (age1.Months > age2.Months)
            {
                return false;
            }
            else if (age1.Days > age2.Days)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates if this age object is greater or equal to the provided age
        /// </summary>
        /// <param name="age1">
        /// Basis for evaluating this condition
        /// </param>
        /// <param name="age2">
        /// Age to evaluate
        /// </param>
        /// <returns>
        /// True if this age is greater than or equal to the provided age, false otherwise
        /// </returns>
        public static bool operator >=(AgeDTO age1, AgeDTO age2)
        {
            // Compares years, then months, then days; equal ages return true. Null operands throw.
            if (age1.Years > age2.Years)
            {
                return true;
            }
            else if (age1.Years < age2.Years)
            {
                return false;
            }
            else if (age1.Months > age2.Months)
            {
                return true;
            }
            else if (age1.Months < age2.Months)
            {
                return false;
            }
            else if (age1.Days < age2.Days)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when all three parts are 0, the same case ToString shows as "0 Y".
        /// </summary>
        public bool IsZero => Years == 0 && Months == 0 && Days == 0;
    }
}
