/*
 * Groups the timing and quantity details of an order: quantity, repeat interval, duration, start
 * and end times, priority, condition, text, conjunction and order sequencing.
 */
using System;
using MIVITIX.LIS.HL7.Attributes;

// Timing/quantity
namespace MIVITIX.LIS.HL7.Models.Types
{
  public class TimingQuantity
  {
    public TimingQuantity()
    {
    }
    [HL7Property] public CompositeQuantity Quantity { get; set; }
    [HL7Property] public RepeatInterval Interval { get; set; }
    [HL7Property] public StringData Duration { get; set; }
    /// <summary>
    /// The start and end times are nullable, so an unset time stays null rather than
    /// DateTime.MinValue.
    /// </summary>
    [HL7Property] public DateTime? StartDateTime { get; set; }
    [HL7Property] public DateTime? EndDateTime { get; set; }
    [HL7Property] public StringData Priority { get; set; }
    [HL7Property] public StringData Condition { get; set; }
    [HL7Property] public TextData Text { get; set; }
    [HL7Property] public StringData Conjunction { get; set; }
    [HL7Property] public OrderSequenceDefinition OrderSequencing { get; set; }
   
  }
}
