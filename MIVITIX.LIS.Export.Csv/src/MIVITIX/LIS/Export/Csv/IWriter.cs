namespace MIVITIX.LIS.Export.Csv
{
    public interface IWriter
    {
    }
}
