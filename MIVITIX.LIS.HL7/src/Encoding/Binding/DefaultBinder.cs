/*
 * Copies data between the library's model messages and NHapi messages in either direction through
 * reflection. GetNativeMessage and GetModelMessage each resolve the target type with
 * ITypeBindingResolver and create an instance. They then start Bind with a context whose
 * AdapterAction selects OnNative or OnModel. For each property the member resolver returns, the
 * first adapter that accepts it binds it and yields child pairs, which are bound recursively. A
 * property no adapter accepts is treated as a nested object: it is paired with the native property
 * of the resolved name and bound in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Bindings;
using NHapi.Base.Model;
using MIVITIX.LIS.HL7.Encoding.Resolvers;
using MIVITIX.LIS.HL7.Models.Messages;

namespace MIVITIX.LIS.HL7.Encoding.Binding
{
    public class DefaultBinder : IBinder
    {
        public DefaultBinder() : this(new DefaultTypeBindingResolver(), new DefaultMemberResolver())
        {
        }

        public DefaultBinder(ITypeBindingResolver typeBindingResolver, IMemberResolver memberResolver)
        {
            TypeBindingResolver = typeBindingResolver;
            MemberResolver = memberResolver;

            // Order matters because the first adapter whose IsValid returns true wins. More
            // specific rules such as the nullable ones are tried before the general property
            // rules.
            Adapters = new List<Internal.Adapters.IAdapter>()
            {
                new NullableDateTimeBinding(),
                new NullableEnumBinding(),
                new ListBindingRule(),
                new NullableIntBindingRule(),
                new SameTypePropertyRule(),
                new PrimitivePropertyRule(),
                new VariesDataRule()
            };
        }

        protected IList<MIVITIX.LIS.HL7.Internal.Adapters.IAdapter> Adapters { get; private set; }
        protected ITypeBindingResolver TypeBindingResolver { get; set; }
        protected IMemberResolver MemberResolver { get; set; }

        /// <summary>
        /// Looks up the NHapi class by the model's type and Version, creates it with its
        /// parameterless constructor and fills it from the model.
        /// </summary>
        public NHapi.Base.Model.IMessage GetNativeMessage<T>(T message) where T : Message
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            var type = TypeBindingResolver.GetHL7MessageClass(message.GetType(), message.Version);
            // A missing class, or an instance that is not an IMessage, ends the call with a plain
            // Exception.
            if (type == null)
                throw new Exception();

            var native = Activator.CreateInstance(type) as IMessage;
            if (native == null)
                throw new Exception();

            var parameters = new BindingParameters(message, native);
            var context = new BindingContext()
            {
                Version = message.Version,
                AdapterAction = obj => obj.OnNative
            };

            Bind(parameters, context);
            return native;
        }

        public Message GetModelMessage(IMessage message)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            var type = TypeBindingResolver.GetModelMessageClass(message.GetType());
            if (type == null)
                throw new Exception();

            // The model type needs a constructor taking one string, the version. Without one, ?.
            // yields null and the check below throws.
            var model = type.GetConstructor(new Type[] { typeof(string) })?.Invoke(new object[] { message.Version }) as Message;
            if (model == null)
                throw new Exception();

            var parameters = new BindingParameters(model, message);
            var context = new BindingContext()
            {
                Version = message.Version,
                AdapterAction = obj => obj.OnModel
            };

            Bind(parameters, context);

            return model;
        }

        private void Bind(BindingParameters parameters, BindingContext context)
        {
            // With no member resolver nothing is copied, and the caller receives the freshly
            // created, empty target object.
            if (MemberResolver != null)
                BindUsingMemberResolver(parameters, context);
        }

        private void BindUsingMemberResolver(BindingParameters parameters, BindingContext context)
        {
            if (parameters == null)
                throw new ArgumentNullException();

            foreach (var property in MemberResolver.Resolve(parameters.Model.GetType(), context.Version))
            {
                //Make property accessible to adapter
                context.ReflectedProperty = property;
                // A fresh instance is not built for each test: the adapters inspect the shared
                // context, whose ReflectedProperty was just set.
                var adapter = Adapters.FirstOrDefault(c => c.IsValid(parameters, context));

                if (adapter != null)
                {
                    // AdapterAction returns OnNative or OnModel depending on which public method
                    // started the pass.
                    var bindDelegate = context.AdapterAction(adapter);
                    if (bindDelegate == null)
                        throw new Exception();
                    foreach (var parameter in bindDelegate(parameters, context))
                        Bind(parameter, context);

                }
                else
                {
                    // With no adapter, the model property's native name comes from the member
                    // resolver. The call throws if the NHapi object has no public property of that
                    // name.
                    var native = MemberResolver.ResolveMemberName(property, context.Version);
                    var nativeProperty = parameters.Native.GetType().GetProperty(native);

                    if (nativeProperty == null)
                        throw new Exception();

                    var modelValue = property.GetValue(parameters.Model);
                    // A null nested model object is created through its parameterless constructor
                    // and stored. This gives GetModelMessage a target to fill and GetNativeMessage
                    // something to walk.
                    if (modelValue == null)
                    {
                        modelValue = Activator.CreateInstance(property.PropertyType);
                        property.SetValue(parameters.Model, modelValue);
                    }

                    var hl7Model = property.GetValue(parameters.Model);
                    var hl7Native = nativeProperty.GetValue(parameters.Native);

                    if (hl7Model != null)
                    {
                        // If the native property returns null, the BindingParameters constructor
                        // throws ArgumentNullException.
                        var hl7Parameters = new BindingParameters(hl7Model, hl7Native);
                        Bind(hl7Parameters, context);
                    }
                }
            }
        }
    }
}
