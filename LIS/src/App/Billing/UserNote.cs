/*
 * Holds one user note as a LISDTO data object: text, date, an optional employee id, an other-user
 * string and a LocationType origin, each behind a get/set property.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace App.Billing
{
  internal class UserNote : LISDTO
  {
    private string text;
    private DateTime date;
    /// <summary>
    /// Nullable, so a note can have no employee id.
    /// </summary>
    private int? employeeId;
    private string otherUser;
    private LocationType origin;

    public string Text { get => text; set => text = value; }

    public DateTime Date { get => date; set => date = value; }

    public int? EmployeeId { get => employeeId; set => employeeId = value; }

    public string OtherUser { get => otherUser; set => otherUser = value; }

    public LocationType Origin { get => origin; set => origin = value; }
  }
}
