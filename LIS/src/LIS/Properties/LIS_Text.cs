namespace LIS.Properties
{
    /// <summary>
    /// The captions of the standing-order history tab. Their .resx is not in the tree: as for LIS's
    /// strings, each entry reads as its own name.
    /// </summary>
    internal static class LIS_Text
    {
        internal static string Active => nameof(Active);
        internal static string All => nameof(All);
        internal static string CreateNewStandingOrder => nameof(CreateNewStandingOrder);
        internal static string Description => nameof(Description);
        internal static string Discontinued => nameof(Discontinued);
        internal static string EditStandingOrder => nameof(EditStandingOrder);
        internal static string End => nameof(End);
        internal static string Expired => nameof(Expired);
        internal static string ID => nameof(ID);
        internal static string OrderedTest => nameof(OrderedTest);
        internal static string PhysicianFirstName => nameof(PhysicianFirstName);
        internal static string PhysicianLastName => nameof(PhysicianLastName);
        internal static string Series => nameof(Series);
        internal static string Start => nameof(Start);
        internal static string Status => nameof(Status);
    }
}
