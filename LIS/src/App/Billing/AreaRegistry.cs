/*
 * Works out what access a user has to an object from the Area attributes on the object's runtime
 * type. It also lists every concrete Area subclass in the executing assembly.
 */
using System.Linq;
using System.Reflection;

namespace App.Billing;

internal class AreaRegistry
{
    private static AreaRegistry instance;

    private System.Collections.Generic.List<Area> areas;

    /// <summary>
    /// Created lazily on first use and then kept for the rest of the process.
    /// </summary>
    internal static AreaRegistry Instance => instance ?? (instance = new AreaRegistry());

    /// <summary>
    /// The reflection scan runs once and its result is cached; nonPublic lets subclasses with
    /// non-public parameterless constructors be built.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Area> Areas
        => areas ?? (areas = new System.Collections.Generic.List<Area>(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(System.Reflection.Assembly.GetExecutingAssembly().GetTypes(), (System.Type type) => !type.IsAbstract && typeof(Area).IsAssignableFrom(type)), (System.Type type) => (Area)System.Activator.CreateInstance(type, nonPublic: true))));

    public MIVITIX.Core.Shared.Enums.AccessType GetAccess(User user, object target)
    {
        MIVITIX.Core.Shared.Enums.AccessType access = MIVITIX.Core.Shared.Enums.AccessType.None;
        System.Collections.Generic.List<AreaAttribute> attributes = (from attribute in target.GetType().GetCustomAttributes<AreaAttribute>()
            select attribute).ToList();
        // Types with no area attribute are unrestricted.
        if (attributes.Count == 0)
        {
            return MIVITIX.Core.Shared.Enums.AccessType.Read | MIVITIX.Core.Shared.Enums.AccessType.Write;
        }

        // Grants are OR-ed across areas, so Read on one area and Write on another yields Read |
        // Write.
        return attributes.Aggregate(access, (MIVITIX.Core.Shared.Enums.AccessType current, AreaAttribute areaAttribute) => current | user.GetAccess(areaAttribute.Area.Group, areaAttribute.Area.Name));
    }

    public MIVITIX.Core.Shared.Enums.AccessType GetAccess(object target)
    {
        // Checks the object against the currently authenticated user.
        return GetAccess(UserAuthenticator.Instance.CurrentUser, target);
    }
}
