namespace MIVITIX.Core.DataTransferObjects.Common.Comments
{
    /// <summary>
    /// Internal comment for a standing order. StandingOrder holds that order's id.
    /// </summary>
    public class StandingOrderInternalCommentDTO : InternalCommentDTO
    {
        public int StandingOrder { get; set; }
    }
}
