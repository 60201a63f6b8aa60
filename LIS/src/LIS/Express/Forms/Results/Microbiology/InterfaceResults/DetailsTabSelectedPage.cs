/*
 * Names the four selectable pages of the microbiology interface-results details tab.
 */
namespace LIS.Express.Forms.Results.Microbiology.InterfaceResults
{
    public enum DetailsTabSelectedPage
    {
        MicrobiologyWorkflow,
        CollectionSite,
        PreliminaryResult,
        FinalResult,
    }
}
