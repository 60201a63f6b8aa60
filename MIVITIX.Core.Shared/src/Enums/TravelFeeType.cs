namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// How a travel fee is charged.
    /// </summary>
    public enum TravelFeeType
    {
        None,
        AdditionalFee,
        AdditionalLanguage,
        ByTransport,
        ChangeAll,
        Extended,
        Fixed,
        Flat,
        Included,
        Invoice,
        Mileage,
        NotRequired,
        OnSitePickUp,
        OutOfPocket,
        PatientInfo,
        PerMile,
        PerMileExtra,
        SalaryBonus,
        SYSARIX,
        Time,
        TransportationFee,
        TravelFee,
        Variable
    }
}
