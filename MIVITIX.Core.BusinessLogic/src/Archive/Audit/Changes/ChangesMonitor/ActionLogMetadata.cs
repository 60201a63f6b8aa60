/*
 * Plain mutable holder for an optional user id, a location value and a user name string, with no
 * behavior.
 */
namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor
{
    using System;
    using MIVITIX.Core.Shared.Enums;

	[Obsolete("This wont be used anymore.")]
    public class ActionLogMetadata
    {
		public int? UserId { get; set; }

        public LocationType Location { get; set; }

        public string LisOnlineUserName { get; set; }
   }
}
