using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ClientInternal
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class ErrorMessages
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _culture;

        internal ErrorMessages()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("ClientInternal.ErrorMessages", typeof(ErrorMessages).Assembly);
                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => _culture;
            set => _culture = value;
        }

        internal static string PortOutOfRange =>
            ResourceManager.GetString("PortOutOfRange", _culture);

        internal static string ClientBadPipe =>
            ResourceManager.GetString("ClientBadPipe", _culture);
    }
}
