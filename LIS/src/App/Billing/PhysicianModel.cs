using AutoMapper;
using System;

namespace App.Billing;

/// <summary>
/// Representation of Physician entity.
/// </summary>
internal class PhysicianModel
{
    /// <summary>
    /// Empty constructor.
    /// </summary>
    public PhysicianModel()
    {
    }

    /// <summary>
    /// Id of physician.
    /// </summary>
    public Int32 Id { get; set; }

    /// <summary>
    /// First name of physician.
    /// </summary>
    public String FirstName { get; set; }
    
    /// <summary>
    /// Last Name of physician.
    /// </summary>
    public String LastName { get; set; }

    /// <summary>
    /// Last name name, first name format.
    /// </summary>
    public String FullName => String.Format(ResourceStrings.GetString2(6116), LastName, FirstName);

    #region Comparer

    /// <summary>
    /// Determines if the object og current physician equal to <paramref name="OtherPhysician"/>
    /// </summary>
    /// <param name="OtherPhysician">Other Physian.</param>
    /// <returns></returns>
    protected Boolean IsSameAs(PhysicianModel OtherPhysician)
    {
        // Two physicians are equal only when Id and both names match exactly, with case counted;
        // null names match only null names.
        return Id == OtherPhysician.Id 
            && String.Equals(FirstName, OtherPhysician.FirstName) 
            && String.Equals(LastName, OtherPhysician.LastName);
    }

    /// <summary>
    /// Generate hash based on Id, First name and Last name.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
        // Multiplying by an odd prime before each xor spreads the fields, so swapped first and
        // last names hash differently. Overflow wraps silently, since the project does not check
        // arithmetic here.
        int hashCode = Id * 397;
        hashCode = (hashCode ^ (FirstName?.GetHashCode() ?? 0)) * 397;
        hashCode = (hashCode ^ (LastName != null ? LastName.GetHashCode() : 0));
        return hashCode;
    }

    /// <summary>
    /// Determines if the object indicate current object equal to supplied object.
    /// </summary>
    /// <param name="obj">Another object for compare with current object.</param>
    /// <returns></returns>
    public override Boolean Equals(Object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Exact type match keeps equality symmetric, so an instance of a subclass never equals a
        // base-class instance.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return IsSameAs((PhysicianModel)obj);
    }
    #endregion
}
