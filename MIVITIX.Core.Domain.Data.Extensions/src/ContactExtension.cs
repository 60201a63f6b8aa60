/*
 * Builds display strings for a contact's name and address, replacing a missing city, state or zip
 * reference with empty text so that GetFullAddress can join the parts.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class ContactExtension
{
    public static string GetFullName(this Contact self)
    {
        // A missing middle name leaves a trailing space.
        return $"{self.LastName}, {self.FirstName} {self.MiddleName}";
    }

    public static string GetCityName(this Contact self)
    {
        return self.City == null ? "" : self.City.Name;
    }

    public static string GetStateName(this Contact self)
    {
        return self.State == null ? "" : self.State.USPCode;
    }

    public static string GetZipCodeNumber(this Contact self)
    {
        // ZipCode is read only when ZipCodeId is set, and it must then be loaded.
        if (!self.ZipCodeId.HasValue)
            return string.Empty;
        return self.ZipCode.Code;
    }

    public static string GetFullZipCodeNumber(this Contact self)
    {
        return string.IsNullOrEmpty(self.ZipCodeExtra)
            ? GetZipCodeNumber(self)
            : $"{GetZipCodeNumber(self)}{self.ZipCodeExtra}";
    }

    public static string GetFullAddress(this Contact self)
    {
        // The comma follows the city only when one exists, ZipCodeExtra is appended with no
        // separator, and Trim removes any space left at the ends by empty parts.
        return
            $"{self.Address} {(string.IsNullOrEmpty(GetCityName(self)) ? "" : GetCityName(self) + ",")}{GetStateName(self)} {GetFullZipCodeNumber(self)}".Trim();
    }
}
