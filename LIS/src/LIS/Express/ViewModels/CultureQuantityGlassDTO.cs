/*
 * Holds a culture quantity's code, name, short name and abbreviation, copied both ways with
 * CultureQuantityDTO by CultureQuantityProfile.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels;

public class CultureQuantityGlassDTO : LISDTO
{

    public CultureQuantityGlassDTO() { }

    /// <summary>
    /// The properties are virtual, so a derived class may override them.
    /// </summary>
    public virtual string Code { get; set; }
    public virtual string Name { get; set; }
    public virtual string ShortName { get; set; }
    public virtual string Abbreviation { get; set; }
}
