/*
 * Holds an integer id with a text value; ToString returns only the text, which is null until Value
 * is set.
 */
namespace App.Billing
{
    internal class LookupItem
    {
        public int Id { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
