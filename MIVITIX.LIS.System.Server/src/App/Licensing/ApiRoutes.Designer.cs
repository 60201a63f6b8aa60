namespace App.Licensing
{
    internal class ApiRoutes
    {
        public ApiRoutes()
        {
        }
        internal static readonly MIVITIX.LIS.Network.Http.HttpResourceRoute DefaultRoute = new MIVITIX.LIS.Network.Http.HttpResourceRoute(StringTable.DecodeString(271), StringTable.DecodeString(278), StringTable.DecodeString(295));
        internal static readonly MIVITIX.LIS.Network.Http.HttpResourceRoute AccountRoute = new MIVITIX.LIS.Network.Http.HttpResourceRoute(StringTable.DecodeString(271), StringTable.DecodeString(278), StringTable.DecodeString(318));
        internal static readonly MIVITIX.LIS.Network.Http.HttpResourceRoute LicenseRoute = new MIVITIX.LIS.Network.Http.HttpResourceRoute(StringTable.DecodeString(271), StringTable.DecodeString(337), StringTable.DecodeString(354));
        internal static readonly MIVITIX.LIS.Network.Http.HttpResourceRoute LicenseStatusRoute = new MIVITIX.LIS.Network.Http.HttpResourceRoute(StringTable.DecodeString(271), StringTable.DecodeString(337), StringTable.DecodeString(318));
        internal static readonly MIVITIX.LIS.Network.Http.HttpResourceRoute ProfileRoute = new MIVITIX.LIS.Network.Http.HttpResourceRoute(StringTable.DecodeString(271), StringTable.DecodeString(377), StringTable.DecodeString(318));
    }
}
