/*
 * Holds a diagnosis code and name as a class derived from LISDTO.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels;
public class DiagnosisGlassDTO : LISDTO
{
    public DiagnosisGlassDTO() { }
    public string Code { get; set; }
    public string Name { get; set; }
}
