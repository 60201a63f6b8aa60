/*
 * Plain data holders for a volume statistics report: a header with a category, two column titles
 * and a total toggle, and a body row pairing an item with two counts.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Stadistic
{
    public class BodyViewModel
    {
        public string Item { get; set; }
        public int count1 { get; set; }
        public int count2 { get; set; }
    }
    public class HeadViewModel
    {
        public string CategoryType { get; set; }
        public string HeaderOne { get; set; }
        public string HeaderTwo { get; set; }
        public bool Showtotal { get; set; }
    }
    public class VolumeViewModel
    {
        public HeadViewModel Head { get; set; } 
        public BodyViewModel Body { get; set; } 
    }
}
