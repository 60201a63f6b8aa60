/*
 * Holds a storage rack's data for forms: identifying text, grid size as row and column slot
 * counts, an optional location, a filling direction and its list of slots. It is filled and read
 * through AutoMapper against the core rack object.
 */
namespace LIS.Express.Forms.SpecimenStorage
{
    public class RackDTO : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        private string _code;
        private string _name;
        private string _description;
        private int _rowSlots;
        private int _colSlots;
        /// <summary>
        /// Nullable, so a rack can exist without a location id.
        /// </summary>
        private System.Nullable<int> _locationId;
        private MIVITIX.Core.Shared.Enums.SpecimenStorage.FillingDirection _direction;
        /// <summary>
        /// Stays null until set, since the empty constructor creates no list; readers should handle
        /// a null Slots.
        /// </summary>
        private System.Collections.Generic.IList<SlotDTO> _slots;
        public RackDTO() { }
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public int RowSlots
        {
            get { return _rowSlots; }
            set { _rowSlots = value; }
        }
        public int ColSlots
        {
            get { return _colSlots; }
            set { _colSlots = value; }
        }
        public System.Nullable<int> LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        public MIVITIX.Core.Shared.Enums.SpecimenStorage.FillingDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        public System.Collections.Generic.IList<SlotDTO> Slots
        {
            get { return _slots; }
            set { _slots = value; }
        }
    }
}
