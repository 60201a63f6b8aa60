// Stand-in for the Google.Apis.Gmail.v1 library: the Gmail service with the scopes and the users'
// drafts resource that the code calls (create a draft from a raw RFC 822 upload, send a draft).
// The requests are built on the served Google.Apis client library, so they go to the Gmail REST
// API as the generated client's do.
using System.Collections.Generic;
using System.IO;
using Google.Apis.Discovery;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : BaseClientService
    {
        public GmailService() : this(new Initializer())
        {
        }

        public GmailService(Initializer initializer) : base(initializer)
        {
            Users = new UsersResource(this);
        }

        public override IList<string> Features => new string[0];

        public override string Name => "gmail";

        public override string BaseUri => "https://gmail.googleapis.com/";

        public override string BasePath => "";

        public virtual UsersResource Users { get; }

        /// <summary>The OAuth 2.0 scopes the service knows.</summary>
        public class Scope
        {
            /// <summary>Send email on your behalf.</summary>
            public static string GmailSend = "https://www.googleapis.com/auth/gmail.send";

            /// <summary>Manage drafts and send emails.</summary>
            public static string GmailCompose = "https://www.googleapis.com/auth/gmail.compose";
        }
    }

    /// <summary>Base of the Gmail requests: the common query parameters of the API.</summary>
    public abstract class GmailBaseServiceRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        protected GmailBaseServiceRequest(IClientService service) : base(service)
        {
        }

        [RequestParameter("alt", RequestParameterType.Query)]
        public virtual string Alt { get; set; }

        [RequestParameter("fields", RequestParameterType.Query)]
        public virtual string Fields { get; set; }

        protected override void InitParameters()
        {
            base.InitParameters();
            RequestParameters.Add("alt", new Parameter { Name = "alt", IsRequired = false, ParameterType = "query", DefaultValue = "json" });
            RequestParameters.Add("fields", new Parameter { Name = "fields", IsRequired = false, ParameterType = "query" });
        }
    }

    public class UsersResource
    {
        public UsersResource(IClientService service)
        {
            Drafts = new DraftsResource(service);
        }

        public virtual DraftsResource Drafts { get; }

        public class DraftsResource
        {
            private readonly IClientService service;

            public DraftsResource(IClientService service)
            {
                this.service = service;
            }

            /// <summary>
            /// Creates a draft with the DRAFT label from the uploaded message (for example a raw
            /// "message/rfc822" stream); userId "me" is the authenticated user.
            /// </summary>
            public virtual CreateMediaUpload Create(Draft body, string userId, Stream stream, string contentType)
            {
                return new CreateMediaUpload(service, body, userId, stream, contentType);
            }

            /// <summary>Sends the draft to the recipients in its To, Cc and Bcc headers.</summary>
            public virtual SendRequest Send(Draft body, string userId)
            {
                return new SendRequest(service, body, userId);
            }

            public class CreateMediaUpload : Upload.ResumableUpload<Draft, Draft>
            {
                public CreateMediaUpload(IClientService service, Draft body, string userId, Stream stream, string contentType)
                    : base(service, string.Format("/{0}/{1}{2}", "upload", service.BasePath, "gmail/v1/users/{userId}/drafts"), "POST", stream, contentType)
                {
                    UserId = userId;
                    Body = body;
                }

                [RequestParameter("userId", RequestParameterType.Path)]
                public virtual string UserId { get; private set; }
            }

            public class SendRequest : GmailBaseServiceRequest<Draft>
            {
                public SendRequest(IClientService service, Draft body, string userId) : base(service)
                {
                    UserId = userId;
                    Body = body;
                    InitParameters();
                }

                [RequestParameter("userId", RequestParameterType.Path)]
                public virtual string UserId { get; private set; }

                private Draft Body { get; set; }

                protected override object GetBody() => Body;

                public override string MethodName => "send";

                public override string HttpMethod => "POST";

                public override string RestPath => "gmail/v1/users/{userId}/drafts/send";

                protected override void InitParameters()
                {
                    base.InitParameters();
                    RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
                }
            }
        }
    }
}

namespace Google.Apis.Gmail.v1.Data
{
    /// <summary>A draft email in the user's mailbox.</summary>
    public class Draft : IDirectResponseSchema
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public virtual string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("message")]
        public virtual Message Message { get; set; }

        public virtual string ETag { get; set; }
    }

    /// <summary>An email message.</summary>
    public class Message : IDirectResponseSchema
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public virtual string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("threadId")]
        public virtual string ThreadId { get; set; }

        [Newtonsoft.Json.JsonProperty("labelIds")]
        public virtual IList<string> LabelIds { get; set; }

        [Newtonsoft.Json.JsonProperty("snippet")]
        public virtual string Snippet { get; set; }

        /// <summary>The whole message in RFC 2822 form, base64url encoded.</summary>
        [Newtonsoft.Json.JsonProperty("raw")]
        public virtual string Raw { get; set; }

        public virtual string ETag { get; set; }
    }
}
