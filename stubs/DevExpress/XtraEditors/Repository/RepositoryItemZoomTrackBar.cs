// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar (DevExpress not served; added with
// the reports slice for the report preview's zoom item): the zoom track bar's range settings.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public int Minimum { get; set; } = 10;
        public int Maximum { get; set; } = 500;
        public int Middle { get; set; } = 100;
        public DevExpress.Utils.VertAlignment Alignment { get; set; }
    }
}
