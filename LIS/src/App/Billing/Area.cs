/*
 * Names a protected part of the application as a group and a name. Concrete subclasses pass both
 * through the protected constructor, and the constants supply ready-made labels.
 */
namespace App.Billing;

internal abstract class Area
{
    public const string MasterFiles = "Master Files";

    public const string Billing = "Billing";

    public const string Orders = "Orders";

    public const string Requisitions = "Requisitions";

    public const string StandingOrders = "Standing Orders";

    public const string Results = "Results";

    public const string Microbiology = "Microbiology";

    public const string Toxicology = "Toxicology";

    public const string Management = "Management";

    public const string ManagementSecondary = "Management";

    public const string Audit = "Audit";

    public const string CustomerService = "Customer Service";

    public const string Settings = "Settings";

    public const string Pathology = "Pathology";

    public const string QualityControl = "QC";

    private string group;

    private string name;

    protected Area(string group, string name)
    {
        // Only the name is checked here; a null or empty group is accepted and stored as is.
        if (string.IsNullOrEmpty(name))
        {
            throw new System.ArgumentNullException(ResourceStrings.GetString2(15629));
        }

        Group = group;
        Name = name;
    }

    /// <summary>
    /// Both properties stay publicly settable, so the non-empty name is enforced only at
    /// construction.
    /// </summary>
    public string Group
    {
        get { return group; }
        set { group = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
}
