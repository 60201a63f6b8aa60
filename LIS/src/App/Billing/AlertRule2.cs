/*
 * Holds the settings of one alert rule as a data object derived from LISDTO. It has a message, an
 * effective date, a decimal delta with a percent flag and a more flag, and a day count, each
 * behind a plain get/set property.
 */
using MIVITIX.Core.DataTransferObjects;
using System;

namespace App.Billing
{
  internal class AlertRule2 : LISDTO
  {
    private string alertMessage;
    private DateTime effectiveDate;
    private bool isPercent;
    private decimal deltaValue;
    private bool isMore;
    private int days;

    public string AlertMessage { get => alertMessage; set => alertMessage = value; }

    public DateTime EffectiveDate { get => effectiveDate; set => effectiveDate = value; }

    public bool IsPercent { get => isPercent; set => isPercent = value; }

    public decimal DeltaValue { get => deltaValue; set => deltaValue = value; }

    public bool IsMore { get => isMore; set => isMore = value; }

    public int Days { get => days; set => days = value; }
  }
}
