/*
 * Creates a message of the requested type by calling its constructor that takes one string,
 * passing the context's version. It then fills the header segment from the context: the
 * upper-cased character set and country, the current local time, the processing settings, and the
 * sending and receiving application and facility designators. Finally it sets the message type and
 * trigger event from the type's own name.
 */
using MIVITIX.LIS.HL7.Encoding;
using MIVITIX.LIS.HL7.Encoding.Binding;
using MIVITIX.LIS.HL7.Models.Messages;
using MIVITIX.LIS.HL7.Models.Types;
using System;
using System.Reflection;

namespace MIVITIX.LIS.HL7
{
    public class MessageBuilder : IMessageBuilder
    {
        public T Create<T>(IContext context) where T : Message
        {
            Type type = typeof(T);
            // Only a public constructor taking exactly one string is accepted; if there is none, a
            // plain Exception is thrown before anything is built.
            ConstructorInfo constructor = type.GetConstructor(new Type[] { typeof(String) });
            if (constructor == null)
            {
                throw new Exception();
            }

            T message = constructor.Invoke(new object[] { context.Version }) as T;
            if (message == null)
            {
                throw new Exception();
            }

            // Update settings for the control segment
            var MSH = message.MSH;
            // Null-conditional calls leave these header fields null when the context value is
            // missing, instead of throwing.
            MSH.CharacterSet                    = context.CharacterSet?.ToUpperInvariant();
            MSH.CountryCode                     = context.Country?.ToUpperInvariant();
            MSH.DateTimeOfMessage               = DateTime.Now;
            // New processing and designator objects are created even when the matching context
            // part is null, so the header holds an object with null fields rather than a null
            // reference.
            MSH.Processing                      = new ProcessingType { Id = context.Processing?.Id, Mode = context.Processing?.Mode };
            MSH.ReceivingApplication            = new HierarchicDesignator { NamespaceId = context.ReceivingApplication?.NamespaceId, UniversalId = context.ReceivingApplication?.UniversalId };
            MSH.ReceivingFacility               = new HierarchicDesignator { NamespaceId = context.ReceivingFacility?.NamespaceId, UniversalId = context.ReceivingFacility?.UniversalId };
            MSH.SendingApplication              = new HierarchicDesignator { NamespaceId = context.SendingApplication?.NamespaceId, UniversalId = context.SendingApplication?.UniversalId };
            MSH.SendingFacility                 = new HierarchicDesignator { NamespaceId = context.SendingFacility?.NamespaceId, UniversalId = context.SendingFacility?.UniversalId };

            String messageType = typeof(T).Name;
            MSH.MessageType = new CM_MSG
            {
                MessageType     = new CodeIdentifier(),
                TriggerEvent    = new CodeIdentifier()
            };
            // The type name is split at its first underscore; for example, a name like ADT_A01
            // gives message type ADT and trigger event A01.
            int index = messageType.IndexOf("_", StringComparison.Ordinal);
            if (index > 0)
            {
                MSH.MessageType.MessageType.Value   = messageType.Substring(0, index);
                MSH.MessageType.TriggerEvent.Value  = messageType.Substring(index + 1);
            }
            else
            {
                // With no underscore, or one only at position zero, the whole name becomes the
                // message type and the trigger event value is left unset.
                MSH.MessageType.MessageType.Value   = messageType;
            }

            return message;
        }
    }
}
