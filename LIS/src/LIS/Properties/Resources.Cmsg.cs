namespace LIS.Properties
{
    public partial class Resources
    {
        /// <summary>
        /// Hidden message table, read by index: Cmsg[n] is the entry at offset n of
        /// 015's StringPool. Its data is not in the first commit; the pool is a blank placeholder, so every entry
        /// reads as an empty string.
        /// </summary>
        internal static MessageTable Cmsg { get; } = new MessageTable();

        internal sealed class MessageTable
        {
            internal string this[int offset] => global::EmbeddedResources.StringPool.GetString(offset);
        }
    }
}
