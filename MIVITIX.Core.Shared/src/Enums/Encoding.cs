/*
 * Binary-to-text encoding: Base64 (0) or Hexagesimal (1). The type's name matches
 * System.Text.Encoding.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum Encoding
    {
        Base64 = 0,
        Hexagesimal = 1
    }
}
