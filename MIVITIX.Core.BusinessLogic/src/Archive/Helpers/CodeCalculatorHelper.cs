/*
 * Builds transaction codes from a type prefix, the transaction's date as MMddyy and a zero-padded
 * daily sequence number. The overload without a prefix maps the transaction type to a three-letter
 * prefix and calls the prefixed overload. Equals compares two dates by calendar day only, ignoring
 * time.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Globalization;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public class CodeCalculatorHelper
    {
        public static string CalculateCode<T>(T entity, string prefix, IUnitOfWork context, int sufixLength = 5, int count = 1) where T : Transaction
        {
            var repository = context.GetRepository<T>();
            var today = CultureInfo.InvariantCulture;
            var date = entity.Date.Date;
            var tomorrow = date.AddDays(1);

            // The sequence is the number of stored transactions of type T dated on the same
            // calendar day, plus count; with 3 already that day and count 1, it is 4.
            var sequenceNumber = count + repository.GetAll(false)
                          .Count(t => (t.Date >= date && t.Date < tomorrow));

            var numAsString = sequenceNumber.ToString(today);

            var dif = numAsString.Length;

            // Pads on the left to sufixLength digits, so 4 becomes "00004" with the default of 5;
            // a longer number is kept whole and not cut.
            for (var i = 0; i < sufixLength - dif; i++)
            {
                numAsString = "0" + numAsString;
            }

            var mounthAsString = date.ToString("MMddyy");

            return string.Concat(prefix, mounthAsString, numAsString);
        }


        public static string CalculateCode<T>(T entity, IUnitOfWork context, int sufixLength = 5, int count = 1) where T : Transaction
        {
            switch (entity.TransactionType)
            {
                case TransactionType.Credit:
                    return CalculateCode(entity, "CRE", context, sufixLength, count);
                case TransactionType.Invoice:
                    return CalculateCode(entity, "INV", context, sufixLength, count);
                case TransactionType.Payment:
                    return CalculateCode(entity, "PAY", context, sufixLength, count);
                case TransactionType.Refund:
                    return CalculateCode(entity, "REF", context, sufixLength, count);
                case TransactionType.Adjusment:
                    return CalculateCode(entity, "ADJ", context, sufixLength, count);
            }

            // Transaction types without a prefix give an empty code.
            return "";
        }

        public static bool Equals(DateTime d1, DateTime d2)
        {
            return d1.Day == d2.Day && d1.Month == d2.Month && d1.Year == d2.Year;
        }
    }
}
