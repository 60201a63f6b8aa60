// Lets 019's tests call the licence client (LicenseServiceClient, internal) against the refusing licence-service
// stand-in, since the public services reach it only through a licence and service URL stored in 022's encrypted store.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MIVITIX.LIS.System.Server.Tests")]
