namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// A record that users pick by its code (GetByCode, GetIdByCode).
    /// </summary>
    public interface ICoded
    {
        string Code { get; }
    }
}
