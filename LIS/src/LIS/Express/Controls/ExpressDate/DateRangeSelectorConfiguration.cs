/*
 * Carries optional settings for a date range selector: a start and end date, lower and upper
 * bounds for each, and whether each end may be null.
 */
using System;

namespace LIS.Express.Controls.ExpressDate
{
   public class DateRangeSelectorConfiguration
   {
      /// <summary>
      /// Nullable, so this setting can be left unset as well as true or false.
      /// </summary>
      public bool? StartAllowNullValues { get; set; }

      public bool? EndAllowNullValues { get; set; }

      public Nullable<DateTime> StartDate { get; set; }

      public Nullable<DateTime> MinStartDate { get; set; }

      public Nullable<DateTime> MaxStartDate { get; set; }

      public Nullable<DateTime> EndDate { get; set; }

      public Nullable<DateTime> MinEndDate { get; set; }

      public Nullable<DateTime> MaxEndDate { get; set; }
   }
}
