/*
 * A covariant builder contract, so a builder of a derived type can stand in for a builder of its
 * base.
 */
namespace MIVITIX.LIS.Zebra.Thermal
{
    public interface IBuilder<out T>
    {
        T Build();
    }
}
