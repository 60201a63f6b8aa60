/*
 * Maps ReportSetting's address, header, logo and padding values with conventional column settings,
 * because none of the Property calls adds a facet. It also links up to four optional custom
 * reports through separate nullable foreign keys.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.Reports;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings.Reports
{
    internal class ReportSettingMap : LISEntityMap<ReportSetting>
    {
        public ReportSettingMap()
            : base()
        {
            Property(x => x.Address);
            Property(x => x.Fax);
            Property(x => x.CoverPageName);
            Property(x => x.Footer);
            Property(x => x.LaboratoryNameHeader);
            Property(x => x.Logo);
            Property(x => x.LogoBlankRequisition);
            Property(x => x.ResultDefault);
            Property(x => x.Url);
            Property(x => x.PaddingLeftAddress);
            Property(x => x.PaddingTopAddress);
            Property(x => x.PaddingLeftLogo);
            Property(x => x.PaddingTopLogo);
            // Each optional link is its own relationship with its own key column, so a setting may
            // point at different reports, reuse one, or leave any of them null; none can be
            // navigated back from the report.
            HasOptional(o => o.CustomReport)
                .WithMany()
                .HasForeignKey(o => o.CustomReportId);
            HasOptional(o => o.CustomReportFax)
                .WithMany()
                .HasForeignKey(o => o.CustomReportFaxId);
            HasOptional(o => o.RequsitionCustomReport)
                .WithMany()
                .HasForeignKey(o => o.RequsitionCustomReportId);
            HasOptional(o => o.RequsitionCustomReportFax)
                .WithMany()
                .HasForeignKey(o => o.RequsitionCustomReportFaxId);
        }
    }
}
