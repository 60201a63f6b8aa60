/*
 * Holds one byte array, exposed through a property that can be read and replaced.
 */
namespace Billing
{
    internal class BinaryValueHolder
    {
        public byte[] BinaryValue { get; set; }
    }
}
