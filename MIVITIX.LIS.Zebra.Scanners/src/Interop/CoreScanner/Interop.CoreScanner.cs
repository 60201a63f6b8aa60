/*
 * Declares the CoreScanner IO event callback, taking a short event type and one data byte.
 */
using System.Runtime.InteropServices;
namespace Interop.CoreScanner
{
    [TypeIdentifier("DB07B9FC-18B0-4B55-9A44-31D2C2F87875", "Interop.CoreScanner._ICoreScannerEvents_IOEventEventHandler")]
    public delegate void _ICoreScannerEvents_IOEventEventHandler([In] short type, [In] byte data);
}
