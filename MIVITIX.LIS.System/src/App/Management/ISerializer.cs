/*
 * Declares a generic contract for turning values into byte arrays and back.
 */
namespace App.Management
{
    internal interface ISerializer
    {
        T
            Deserialize<T>(byte[]
            value);

        byte[] Serialize<T>
            (T value);
    }
}
