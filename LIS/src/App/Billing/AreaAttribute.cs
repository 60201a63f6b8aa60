/*
 * Attaches one or more areas to a class. Each use instantiates the given Area subtype, which needs
 * a public parameterless constructor, and any other type is rejected.
 */
namespace App.Billing;

[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
internal class AreaAttribute : System.Attribute
{
    public AreaAttribute(System.Type areaType)
    {
        if (!typeof(Area).IsAssignableFrom(areaType))
        {
            throw new System.InvalidOperationException();
        }

        Area = (Area)System.Activator.CreateInstance(areaType);
    }

    public Area Area { get; private set; }
}
