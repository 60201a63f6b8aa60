namespace MIVITIX.LIS.Messaging.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.LIS.Messaging.Enums;
    using MIVITIX.LIS.Messaging.ValueObjects;
    /// <summary>
    /// Represents a mail message.
    /// </summary>
    public class MailMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MailMessage" /> class.
        /// </summary>
        /// <param name="id">The internal identifier.</param>
        /// <param name="subject">The subject.</param>
        /// <param name="body">The body.</param>
        /// <param name="to">The recipients.</param>
        public MailMessage(Guid id, string subject, string body, params MailAddress[] to)
            : base(id)
        {
            // Null subject and body become empty strings. Bodies are treated as HTML by default,
            // and a caller can clear IsHtmlBody for plain text.
            this.Subject = subject ?? string.Empty;
            this.Body = body ?? string.Empty;
            this.IsHtmlBody = true;
            // The recipients array is cloned, so later changes to the caller's array do not change
            // this message. Passing a null array, not an empty one, throws when Clone is called.
            this.To = (MailAddress[])to.Clone();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MailMessage" /> class.
        /// </summary>
        /// <param name="id">The internal identifier.</param>
        /// <param name="subject">The subject.</param>
        /// <param name="body">The body.</param>
        /// <param name="to">The recipients in the To field.</param>
        /// <param name="cc">The recipients in the CC field.</param>
        /// <param name="bcc">The recipients in the BCC field.</param>
        public MailMessage(Guid id, string subject, string body, IEnumerable<MailAddress> to, IEnumerable<MailAddress> cc, IEnumerable<MailAddress> bcc) : this(id, subject, body, to.ToArray())
        {
            // These are set only by this constructor. With the other constructors Cc and Bcc stay
            // null, not empty, and null sequences throw when ToArray is called.
            this.Cc = cc.ToArray();
            this.Bcc = bcc.ToArray();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MailMessage"/> class.
        /// </summary>
        public MailMessage() : base(Guid.Empty)
        {
        }

        /// <summary>
        /// Gets the subject.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets the body.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Gets a value indicating whether is HTML body.
        /// </summary>
        public bool IsHtmlBody { get; set; }

        /// <summary>
        /// Gets the To addresses.
        /// </summary>
        public MailAddress[] To { get; set; }

        /// <summary>
        /// Gets the Cc addresses.
        /// </summary>
        public MailAddress[] Cc { get; set; }

        /// <summary>
        /// Gets the Bcc addresses.
        /// </summary>
        public MailAddress[] Bcc { get; set; }

        /// <summary>
        /// Gets the attachments.
        /// </summary>
        public Attachment[] Attachments { get; set; }

        /// <summary>
        /// Gets or sets the mail message scope.
        /// </summary>
        public MailMessageScope MailMessageScope { get; set; }

        /// <summary>
        /// Gets or sets the name of the laboratory.
        /// </summary>
        public string LaboratoryName { get; set; }
    }
}
