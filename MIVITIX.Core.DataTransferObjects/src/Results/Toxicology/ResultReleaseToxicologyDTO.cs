/*
 * Adds a clinical range comment, reference range and the valid run to a toxicology release row.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
	public class ResultReleaseToxicologyDTO : ResultReleaseDTO
	{
		public string ClinicalRangeComment { get; set; }
		public string ReferenceRange { get; set; }

		public TestRunDTO ValidRun { get; set; }
	}
}
