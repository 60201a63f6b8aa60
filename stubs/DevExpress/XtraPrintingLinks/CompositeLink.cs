// Stand-in for DevExpress.XtraPrintingLinks (DevExpress not served): a composite link builds one document from
// its links in order, each link putting its content on the page.
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrintingLinks
{
    public class CompositeLink : LinkBase
    {
        public CompositeLink() { }
        public CompositeLink(PrintingSystemBase printingSystem) : base(printingSystem) { }

        public LinkCollection Links { get; } = new LinkCollection();

        internal override void AddTo(Page page)
        {
            foreach (var link in Links) link.AddTo(page);
        }
    }
}
