namespace MIVITIX.LIS.HL7.Encoding
{
    using System;
    using NHapi.Base.Model;
    using NHapi.Base.Parser;
    using MIVITIX.LIS.HL7.Encoding.Binding;
    using MIVITIX.LIS.HL7.Models.Messages;
    using MIVITIX.LIS.HL7.Parsers;

    /// <summary>
    /// Class Encoder
    /// </summary>
    /// <seealso cref="IEncoder" />
    public class Encoder : IEncoder
    {
        #region Fields

        /// <summary>
        /// The binder
        /// </summary>
        private readonly IBinder binder;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Encoder"/> class.
        /// </summary>
        public Encoder()
            : this(new DefaultBinder())
        {
            // Nothing to do this.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Encoder"/> class.
        /// </summary>
        /// <param name="binder">The binder.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public Encoder(IBinder binder)
        {
            // Every encode and decode goes through the binder, so it is required up front rather
            // than checked on each call.
            if (binder == null)
            {
                throw new ArgumentNullException(nameof(binder));
            }

            this.binder = binder;
        }

        #endregion
        #region IEncoder

        /// <summary>
        /// Encodes a message to ER7 (pipe-delimited HL7) format.
        /// </summary>
        /// <typeparam name="TMessageType">The type of the message type.</typeparam>
        /// <param name="message">The message.</param>
        /// <returns>
        /// Returns the pipe-delimited HL7 representation of the message.
        /// </returns>
        /// <exception cref="ArgumentNullException">message</exception>
        public string EncodeMessageToER7<T>(T message) where T : Message
        {
            // Encoding uses PipeParser while decoding uses DefaultPipeParser. A new parser is
            // created per call, so no parser state is shared between messages.
            return this.Encode<T>(new PipeParser(), message);
        }

        /// <summary>
        /// Encodes a message to XML format.
        /// </summary>
        /// <typeparam name="TMessageType">The type of the message type.</typeparam>
        /// <param name="message">The message.</param>
        /// <returns>
        /// The XML version of the message.
        /// </returns>
        public string EncodeMessageToXml<T>(T message) where T : Message
        {
            // The same XML parser type serves both encoding and decoding.
            return this.Encode<T>(new DefaultXMLParser(), message);
        }

        /// <summary>
        /// Decodes a message from ER7 (pipe-delimited HL7) format.
        /// </summary>
        /// <typeparam name="TMessage">The type of the message type.</typeparam>
        /// <param name="content">The content.</param>
        /// <returns>
        /// Returns the decoded message, as a message model.
        /// </returns>
        public T DecodeMessageFromER7<T>(string content) where T : Message
        {
            // The "as" cast yields null when the decoded model is not a T, instead of throwing.
            return this.DecodeMessageFromER7(content) as T;
        }

        /// <summary>
        /// Decodes a message from XML format.
        /// </summary>
        /// <typeparam name="TMessage">The type of the message type.</typeparam>
        /// <param name="content">The content.</param>
        /// <returns>
        /// Returns the decoded message, as a message model.
        /// </returns>
        public T DecodeMessageFromXml<T>(string content) where T : Message
        {
            return this.DecodeMessageFromXml(content) as T;
        }

        /// <summary>
        /// Decodes a message from ER7 (pipe-delimited HL7) format.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>
        /// Returns the decoded message.
        /// </returns>
        public object DecodeMessageFromER7(string content)
        {
            return this.Decode(new DefaultPipeParser(), content);
        }

        /// <summary>
        /// Decodes a message from XML format.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>
        /// Returns the decoded message.
        /// </returns>
        public object DecodeMessageFromXml(string content)
        {
            return this.Decode(new DefaultXMLParser(), content);
        }

        /// <summary>
        /// Encodes the specified <see cref="Message"/>.
        /// </summary>
        /// <typeparam name="TMessage">The <see cref="Type"/> of the message.</typeparam>
        /// <param name="parser">The <see cref="ParserBase"/>.</param>
        /// <param name="message">The <see cref="Message"/>.</param>
        /// <returns>A <see cref="string"/> representing the message.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if parser or message is null.
        /// </exception>
        private string Encode<T>(ParserBase parser, T message) where T : Message
        {
            if (parser == null)
            {
                throw new ArgumentNullException(nameof(parser));
            }

            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // The binder turns the model into a native NHapi message. A null result gives a null
            // string rather than an exception.
            var content = this.binder.GetNativeMessage<T>(message);

            return content is null ? null : parser.Encode(content);
        }

        /// <summary>
        /// Decode an encoded <see cref="string"/>.
        /// </summary>
        /// <param name="parser">The <see cref="ParserBase"/>.</param>
        /// <param name="content">The <see cref="string" />.</param>
        /// <returns>Returns the decoded message.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if parser or message is null.
        /// </exception>
        private object Decode(ParserBase parser, string content)
        {
            if (parser == null)
            {
                throw new ArgumentNullException(nameof(parser));
            }

            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }

            // Exceptions the parser throws on malformed content are not caught and reach the
            // caller.
            var message = parser.Parse(content);

            // NHapi returns a GenericMessage when it has no specific structure for the message.
            // Such messages, like a null parse, come back as null and are never handed to the
            // binder.
            return message is null || message is GenericMessage ? null : this.binder.GetModelMessage(message);
        }
        #endregion
    }
}
