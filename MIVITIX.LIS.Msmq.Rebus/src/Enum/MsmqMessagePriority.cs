namespace MIVITIX.LIS.Msmq.Enum;

/// <summary>
///     Los ocho niveles de prioridad de MSMQ.
/// </summary>
public enum MsmqMessagePriority
{
    Lowest = 0,
    VeryLow = 1,
    Low = 2,
    Normal = 3,
    AboveNormal = 4,
    High = 5,
    VeryHigh = 6,
    Highest = 7
}
