/*
 * Holds a tag's code, name and description as a plain property bag.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry
{
    public class TagDTO : LISDTO
    {
        #region Properties

        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        #endregion
    }
}
