/*
 * Carries one rack slot for forms: the rack it belongs to, its row and column position, the
 * specimen stored there and when, and details of the related order, patient and client.
 * Coordinates are held both as separate row and column text and as one combined string, which
 * AutoMapper fills from the core slot object. SampleDate is the only computed member, choosing
 * between the order's collection date and order date.
 */
namespace LIS.Express.Forms.SpecimenStorage
{
    public class SlotDTO : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        private int _rackId;
        private int _rowIndex;
        private int _colIndex;
        private MIVITIX.Core.Shared.Enums.BodyFluidType _specimenType;
        private System.Nullable<System.DateTime> _fillingDate;
        /// <summary>
        /// OrderId and the dates below are nullable, so a slot can carry no order and no dates.
        /// </summary>
        private System.Nullable<int> _orderId;
        private string _orderCode;
        private System.Nullable<System.DateTime> _orderDate;
        private System.Nullable<System.DateTime> _orderCollectionDate;
        private string _patientFirstName;
        private string _patientLastName;
        private System.Nullable<System.DateTime> _patientBirthDate;
        private string _clientCode;
        private string _clientName;

        /// <summary>
        /// Row and column coordinate text, kept apart from the combined Coordinates string; nothing
        /// here keeps the two in step.
        /// </summary>
        private string _rowCoordenate;
        private string _colCoordenate;
        private string _coordinates;
        public SlotDTO() { }
        public int RackId
        {
            get { return _rackId; }
            set { _rackId = value; }
        }
        public int RowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }
        public int ColIndex
        {
            get { return _colIndex; }
            set { _colIndex = value; }
        }
        public MIVITIX.Core.Shared.Enums.BodyFluidType SpecimenType
        {
            get { return _specimenType; }
            set { _specimenType = value; }
        }
        public System.Nullable<System.DateTime> FillingDate
        {
            get { return _fillingDate; }
            set { _fillingDate = value; }
        }
        public System.Nullable<int> OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        public string OrderCode
        {
            get { return _orderCode; }
            set { _orderCode = value; }
        }
        public System.Nullable<System.DateTime> OrderDate
        {
            get { return _orderDate; }
            set { _orderDate = value; }
        }
        public System.Nullable<System.DateTime> OrderCollectionDate
        {
            get { return _orderCollectionDate; }
            set { _orderCollectionDate = value; }
        }
        public string PatientFirstName
        {
            get { return _patientFirstName; }
            set { _patientFirstName = value; }
        }
        public string PatientLastName
        {
            get { return _patientLastName; }
            set { _patientLastName = value; }
        }
        public System.Nullable<System.DateTime> PatientBirthDate
        {
            get { return _patientBirthDate; }
            set { _patientBirthDate = value; }
        }
        public string ClientCode
        {
            get { return _clientCode; }
            set { _clientCode = value; }
        }
        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; }
        }

        public string RowCoordenate
        {
            get { return _rowCoordenate; }
            set { _rowCoordenate = value; }
        }
        public string ColCoordenate
        {
            get { return _colCoordenate; }
            set { _colCoordenate = value; }
        }
        /// <summary>
        /// Prefers the collection date and falls back to the order date; for example, a null
        /// collection date with an order date set gives the order date, and both null gives null.
        /// Read-only, so mappers and callers cannot set it.
        /// </summary>
        public System.Nullable<System.DateTime> SampleDate
        {
            get
            {
                // Copied into a local so the HasValue check and the return read the same value.
                System.Nullable<System.DateTime> collectionDate = OrderCollectionDate;
                if (!collectionDate.HasValue)
                {
                    return OrderDate;
                }
                return collectionDate;
            }
        }
        /// <summary>
        /// Combined coordinate text; in the form-slot-to-core direction the profile maps it
        /// explicitly onto the core Coordinates.
        /// </summary>
        public string Coordinates
        {
            get { return _coordinates; }
            set { _coordinates = value; }
        }
    }
}
