// Lets 027's tests call FirewallInterop.FirewallMapper (internal): the firewall objects come from COM activation by
// ProgID, which Mono does not do, so the tests hand the mapper a rule object of their own.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MIVITIX.LIS.Windows.Tests")]
