using AutoMapper;
using System;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

using MIVITIX.Core.Shared.Enums;


namespace App.Billing;

/// <summary>
/// Presentation of <see cref="Destination"/> object.
/// </summary>
internal class DestinationModel
{
    /// <summary>
    /// Id of the entity.
    /// </summary>
    public Int32 Id { get; set; }

    /// <summary>
    /// Code of the destination.
    /// </summary>
    public String Code { get; set; }

    /// <summary>
    /// Name of the entity.
    /// </summary>
    public String Name { get; set; }

    /// <summary>
    /// Type of the entity.
    /// </summary>
    public DestinationType Type { get; set; }

    /// <summary>
    /// Email destination.
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// Fax destination.
    /// </summary>
    public string Fax { get; set; }

    public string ResolvedContact
    {
        get
        {
            // Print destinations have no contact to show, so they yield an empty string.
            if (Type == DestinationType.ForPrint)
            {
                return String.Empty;
            }
            switch (Type)
            {
                case DestinationType.Email:
                    // May return null when the destination has no address stored, unlike the
                    // empty-string cases.
                    return Email;
                case DestinationType.Fax:
                    return Fax;
                default:
                    return String.Empty;
            }
        }
    }

    /// <summary>
    /// Empty constructor.
    /// </summary>
    public DestinationModel()
    {
    }

    /// <summary>
    /// Basic constructor.
    /// </summary>
    /// <param name="destination"></param>
    public DestinationModel(Destination destination)
    {
        // The stored name comes from DestinationName, not from a property named Name.
        if (destination == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString2(8518));
        }

        this.Id = destination.Id;
        this.Code = destination.Code;
        this.Name = destination.DestinationName;
        this.Type = destination.Type;
        this.Email = destination.Email;
        this.Fax = destination.Fax;
    }
}
