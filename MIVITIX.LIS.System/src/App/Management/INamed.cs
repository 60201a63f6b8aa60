/*
 * Describes an item that exposes a name and a text form for display.
 */
namespace App.Management
{
    internal interface INamed
    {
        string Name { get; }
        string ToDisplayString();
    }
}
