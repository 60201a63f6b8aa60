namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    /// A user's tab order of one control on one form; controls nest under a parent entry.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class TabOrder : LISEntity
    {
        public string FormName { get; set; }
        public string ControlName { get; set; }
        public string DisplayName { get; set; }
        public int Position { get; set; }
        public bool IsNotVisible { get; set; }
        public int UserId { get; set; }

        public int? TabParentId { get; set; }
        public virtual TabOrder TabParent { get; set; }
    }
}
