/*
 * Holds one row for a specimen storage picker: rack code and name, a description, and slot
 * coordinates and location as plain text, all mapped by name to and from the core picker object
 * through AutoMapper.
 */
namespace LIS.Express.Forms.SpecimenStorage
{
    public class SpecimenStoragePickerDTO : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        private string _rackCode;
        private string _rackName;
        private string _description;
        private string _coordinates;
        /// <summary>
        /// Location is text here, while RackDTO holds a nullable numeric LocationId.
        /// </summary>
        private string _location;
        public SpecimenStoragePickerDTO() { }
        public string RackCode
        {
            get { return _rackCode; }
            set { _rackCode = value; }
        }
        public string RackName
        {
            get { return _rackName; }
            set { _rackName = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string Coordinates
        {
            get { return _coordinates; }
            set { _coordinates = value; }
        }
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }
    }
}
