namespace MIVITIX.LIS.Msmq;

/// <summary>
///     Una cabecera que viaja con el mensaje.
/// </summary>
public class MsmqHeader
{
    public string Name { get; set; }

    public string Value { get; set; }
}
