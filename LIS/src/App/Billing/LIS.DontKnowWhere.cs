/*
 * Holds a search text plus an enabled flag that defaults to true.
 */
namespace App.Billing
{
    class QueryOptions
    {
        public string SearchText;
        public bool IsEnabled = true;
    }

}
