namespace MIVITIX.Core.DataTransferObjects.Common.Comments
{
    /// <summary>
    /// Internal comment for a standing order. StandingOrder holds that order's id.
    /// </summary>
    public class StandingOrderInternalCommentDTO : InternalCommentDTO
    {
        public int StandingOrder { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string Comment { get; set; }
        public global::System.DateTime? CommentTimestamp { get; set; }
    }
}
