// Lets 010's tests reach the main window and its screens (internal classes) the way the program joins them.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LIS.Tests")]
