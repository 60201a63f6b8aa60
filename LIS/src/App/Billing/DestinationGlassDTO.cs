/*
 * Holds a destination's code, name, type, contact details and email, filled from DestinationDTO by
 * DestinationProfile.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace App.Billing;

internal class DestinationGlassDTO : LISDTO
{
    public string Code { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Gets its value from the source's DestinationType member.
    /// </summary>
    public DestinationType Type { get; set; }
    public string ContactInfo { get; set; }
    public string Email { get; set; }
}
