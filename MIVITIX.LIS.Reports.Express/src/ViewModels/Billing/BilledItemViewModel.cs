/*
 * Carries one billed line item: its owner, its order, its CPT code, a unit count, prices and two
 * integer sort keys. Every value sits in a private field behind an unchecked get/set property, so
 * nothing here ties Price to SinglePrice and UnitCount.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class BilledItemViewModel
    {
        private int _ownerId;
        private string _billedDate;
        private string _name;
        private string _cptCode;
        private string _cptCodeName;
        private int _unitCount;
        private decimal _singlePrice;
        private decimal _price;
        private int _billableTypeSort;
        private int _Sort;
        private string _orderDate;
        private string _orderCode;
        private int? _orderId;

        public BilledItemViewModel() { }

        public int OwnerId { get { return _ownerId; } set { _ownerId = value; } }
        /// <summary>
        /// BilledDate is held as a string, as is OrderDate, so no date parsing or formatting
        /// happens here.
        /// </summary>
        public string BilledDate { get { return _billedDate; } set { _billedDate = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string CptCode { get { return _cptCode; } set { _cptCode = value; } }
        public string CptCodeName { get { return _cptCodeName; } set { _cptCodeName = value; } }
        public int UnitCount { get { return _unitCount; } set { _unitCount = value; } }
        public decimal SinglePrice { get { return _singlePrice; } set { _singlePrice = value; } }
        public decimal Price { get { return _price; } set { _price = value; } }
        public int BillableTypeSort { get { return _billableTypeSort; } set { _billableTypeSort = value; } }
        public int Sort { get { return _Sort; } set { _Sort = value; } }

        public string OrderDate { get { return _orderDate; } set { _orderDate = value; } }
        public string OrderCode { get { return _orderCode; } set { _orderCode = value; } }

        /// <summary>
        /// OrderId is nullable, so an item can have no order id, and the separate OrderCode string
        /// is not kept in step with it.
        /// </summary>
        public int? OrderId { get { return _orderId; } set { _orderId = value; } }

    }
}
