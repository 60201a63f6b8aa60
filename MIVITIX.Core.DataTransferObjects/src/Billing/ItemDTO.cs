/*
 * A generic code and name pair whose text form is its Name.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing {

    public class ItemDTO : LISDTO {
        public ItemDTO() { }

        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Returns Name as is, so an unset Name yields null.
        /// </summary>
        public override string ToString() {
            return this.Name;
        }
    }
}
