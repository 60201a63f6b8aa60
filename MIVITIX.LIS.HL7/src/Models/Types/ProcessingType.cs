using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
  /// <summary>
  /// Processing id and mode, each a single code letter kept as free text with no validation here.
  /// </summary>
  public class ProcessingType : AbstractType
  {
    public ProcessingType()
    {
    }

    /// <summary>
    /// P: Production. 
    ///
    /// T: Training. 
    ///
    /// D: Debugging
    /// </summary>
    [HL7Property(MemberName = "ProcessingID")]
    public string Id { get; set; }

    /// <summary>
    /// A: Archive.
    ///
    /// I: Initial load.
    /// 
    /// m: Pre-production mode.
    ///
    /// R: Restore from archive.
    ///
    /// T: Current processing, transmitted at intervals (scheduled or on demand).
    ///
    /// This optional second component, if valued, shall be drawn from user-defined table 0103 – Processing mode. If 
    /// empty, the system shall operate in default production run mode (“T”). It should be noted that the combination:
    /// PT.1 (Processing ID) = “P” (Production) and PT.2 (Processing mode) = “T” corresponds to a production system
    /// at the current point of processing, transmitted as required (the normal production situation described in HL7_Table_0103_-Processing_ID).
    /// </summary>
    [HL7Property(MemberName = "ProcessingMode")]
    public string Mode { get; set; }
  }
}
