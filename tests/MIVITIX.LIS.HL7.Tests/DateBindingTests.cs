using System;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Encoding.Binding;
using MIVITIX.LIS.HL7.Encoding.Resolvers;
using MIVITIX.LIS.HL7.Models.Messages;
using MIVITIX.LIS.HL7.Models.Segments;
using MIVITIX.LIS.HL7.Models.Types;
using NHapi.Base.Model;
using NHapi.Model.V23.Datatype;
using Xunit;

namespace MIVITIX.LIS.HL7.Tests
{
    /// <summary>
    /// A date property may carry one HL7Property per version (AllowMultiple); the binder writes and reads it with
    /// the format of the message's version.
    /// </summary>
    public class DateBindingTests
    {
        public class DatedMessage : Message
        {
            public DatedMessage(string version) : base(version)
            {
            }

            [HL7Property(Version = "2.3", Format = "yyyyMMdd")]
            [HL7Property(Version = "2.5", Format = "yyyyMMddHHmm")]
            public DateTime? Sent { get; set; }
        }

        public class NativeDatedMessage : IMessage
        {
            public NativeDatedMessage()
            {
                Sent = new TS(this);
            }

            public string Version => "2.5";
            public IMessage Message => this;
            public MSH MSH { get; set; }
            public TS Sent { get; }
        }

        private class Resolver : ITypeBindingResolver
        {
            public Type GetHL7MessageClass(Type type, string version) => typeof(NativeDatedMessage);
            public Type GetHL7MessageClass<T>(string version) where T : Message => typeof(NativeDatedMessage);
            public Type GetHL7TypeClass(Type type, string version) => null;
            public Type GetHL7TypeClass<T>(string version) where T : AbstractType => null;
            public Type GetModelMessageClass<T>() where T : IMessage => typeof(DatedMessage);
            public Type GetModelMessageClass(Type type) => typeof(DatedMessage);
        }

        [Fact]
        public void ADateWithAnAttributePerVersionBindsWithTheFormatOfTheMessagesVersion()
        {
            var binder = new DefaultBinder(new Resolver(), new DefaultMemberResolver());

            var native = (NativeDatedMessage)binder.GetNativeMessage(new DatedMessage("2.5") { Sent = new DateTime(2024, 3, 5, 10, 30, 0) });
            Assert.Equal("202403051030", native.Sent.TimeOfAnEvent.Value);

            var model = (DatedMessage)binder.GetModelMessage(native);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 30, 0), model.Sent);
        }
    }
}
