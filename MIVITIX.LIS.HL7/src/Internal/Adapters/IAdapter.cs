using MIVITIX.LIS.HL7.Encoding.Binding;
using System.Collections.Generic;

namespace MIVITIX.LIS.HL7.Internal.Adapters
{
    /// <summary>
    /// Each adapter decides through IsValid whether it applies, then expands a bound model or
    /// native object into child binding parameters.
    /// </summary>
    public interface IAdapter
    {
        /// <summary>
        /// Validates whether the adapter should be used based on
        /// the supplied binding parameters
        /// </summary>
        bool IsValid(BindingParameters parameters, BindingContext context);

        /// <summary>
        /// Inspects a model object bound by parameters and provides
        /// a collection of child-parent binding relationships describing
        /// all child properties.
        /// </summary>
        IEnumerable<BindingParameters> OnModel(
            BindingParameters parameters, BindingContext context);

        /// <summary>
        /// Inspects a native object bound by parameters and provides
        /// a collection of child-parent binding relationships describing
        /// all child properties.
        /// </summary>
        IEnumerable<BindingParameters> OnNative(
            BindingParameters parameters, BindingContext context);
    }
}
