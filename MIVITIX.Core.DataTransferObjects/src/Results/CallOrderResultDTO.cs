namespace MIVITIX.Core.DataTransferObjects.Results
{
    /// <summary>
    /// Links an order result to a call and the user holding its lock.
    /// </summary>
    public class CallOrderResultDTO
    {
        public int OrderId { get; set; }
        public int ResultId { get; set; }
        public int CallId { get; set; }
        public int CallRuleId { get; set; }
        public string CallName { get; set; }
        public string LockedUserName { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int Id { get; set; }
        public int PublicId { get; set; }
    }
}
