using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Forms.MasterFiles.Tests
{
  /// <summary>
  /// Short summary of a test used as one grid row.
  /// </summary>
  public class TestGrid : LISDTO
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TestGrid" /> class.
    /// </summary>
    public TestGrid()
    {
    }

    #region Properties

    /// <summary>
    /// Gets/Sets Code.
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// Gets/Sets Name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets/Sets Type.
    /// </summary>
    public TestType Type { get; set; }

    /// <summary>
    /// Gets/Sets Price.
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// Gets/Sets ReferenceLab.
    /// </summary>
    public string ReferenceLab { get; set; }
    public RatioFormula RatioFormula { get; set; }

    #endregion
  }
}
