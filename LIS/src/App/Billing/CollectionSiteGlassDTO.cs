/*
 * Holds a collection site's code and name, filled by AutoMapper from CollectionSiteDTO.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

internal class CollectionSiteGlassDTO : LISDTO
{
    public string Code { get; set; }
    public string Name { get; set; }
}
