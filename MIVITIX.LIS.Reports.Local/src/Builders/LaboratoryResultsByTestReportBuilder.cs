/*
 * Builds the data and parameters for a laboratory results report from order-test links. The
 * constructor accepts only six laboratory result report types. ConfigureForGeneric filters the
 * items and merges per-order view models with normal, abnormal, microbiology and toxicology
 * results into one data source. It then adds the age group, the optional header values and three
 * display settings as parameters. Path picks the default report location and adds an XLSX suffix
 * when that format is chosen.
 */
using MIVITIX.LIS.Reports.Local.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using MIVITIX.LIS.Reports.Local.ViewModels;


namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class LaboratoryResultsByTestReportBuilder : ReportBuilder<M2MOrderTest>
    {
        private readonly bool _devMode;

        public LaboratoryResultsByTestReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {

            // Any report type outside these six is rejected with InvalidOperationException, so the
            // builder can't be created for an unrelated layout.
            if (!(type == ReportTypeEnum.LaboratoryResultReport ||
                  type == ReportTypeEnum.LaboratoryResultReportDetailedAlabama ||
                  type == ReportTypeEnum.LaboratoryResultReportMultiSiteSimplified ||
                  type == ReportTypeEnum.LaboratoryResultReportMultiSite ||
                  type == ReportTypeEnum.LaboratoryResultReportMultiSiteSimplifiedFlags ||
                  type == ReportTypeEnum.LaboratoryResultReportDetailed))
                throw new InvalidOperationException();

            // Only the simplified multi-site flags variant sets this flag, which is passed on to
            // the normal and abnormal results helper.
            this._devMode = type == ReportTypeEnum.LaboratoryResultReportMultiSiteSimplifiedFlags;
        }

        public override void ConfigureForGeneric(IList<M2MOrderTest> items, IUnitOfWork context)
        {
            //Also adding other type of tests, such as microbiology, toxicology - unit of measures
            var result = new List<MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResultViewModel>();
            // Starts empty and is overwritten through the out argument of the toxicology helper
            // before it is added as a parameter.
            var pAgeGroup = string.Empty;
            var m2m = ApplyDomainRestrinctions<M2MOrderTest>(items).ToList();
            var labDirector = ToxicologyReportHelpers.GetLabDirector(context);

            // Uses the domain-restricted list, one view model per order, as do the helper calls
            // below.
            var normalsABnormals = from o in m2m
                                   group o by o.Order
                into gr
                                   select new MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResultViewModel(gr.Key, labDirector);
                result.AddRange(normalsABnormals);
            result.AddRange(LaboratoryReportHelpers.GetNormalandAbnormalsResults(m2m, _devMode));
            result.AddRange(LaboratoryReportHelpers.GetMicrobiologyResults(m2m));
            result.AddRange(LaboratoryReportHelpers.GetToxicologyResults(context, m2m, out pAgeGroup, true));
            // Must follow the toxicology call, since only that call fills pAgeGroup; placed
            // earlier it would always pass an empty string.
            AddParameter(Resources.ToxicologyAgeGroup, pAgeGroup);

            // The single data source holds the per-order view models followed by each helper's
            // results, in the order they were added.
            AddDataSource(Resources.OrderResultsBindingSource, result);

            #region Extra Headers

            Configure_RequiresDefaultParameters();

            #endregion

            // The three display switches are passed as raw setting values, each read under a key
            // that matches its parameter name.
            AddParameter(Resources.LaboratoryResultReportShowFlags, Setting.GetValue("LaboratoryResultReportShowFlags"));
            AddParameter(Resources.LaboratoryResultReportShowComments, Setting.GetValue("LaboratoryResultReportShowComments"));
            AddParameter(Resources.LaboratoryRequestReportShowExtentedOrderInformation, Setting.GetValue("LaboratoryRequestReportShowExtentedOrderInformation"));
        }

        //Extra header service branch, treating Doc
        private void Configure_RequiresDefaultParameters()
        {
            // Extra headers apply only to the plain result report exported as XLSX; every other
            // type or format leaves these parameters unset.
            if(Type != ReportTypeEnum.LaboratoryResultReport || Format != ReportFormat.XLSX)
                return;

            // Null or empty owner values are skipped rather than added as blank parameters.
            if (!string.IsNullOrEmpty(_serviceBranch))
            {
                AddParameter(Resources.ServiceBranchName, _serviceBranch);
            }

            if (!string.IsNullOrEmpty(_treatingDoctor))
            {
                AddParameter(Resources.TreatingDoctorName, _treatingDoctor);
            }
        }

        private string _serviceBranch
        {
            // The cast expects the owner parameter to hold a string or null.
            get { return (string) GetOwnerParameter(Resources.ServiceBranchName); }
        }

        private string _treatingDoctor
        {
            get { return (string) GetOwnerParameter(Resources.TreatingDoctorName); }
        }

        public override string Path
        {
            get 
            {
                var reportPath = Setting.GetLaboratoryResultDefault();
                // For a non-XLSX format the default path is returned unchanged; for XLSX the
                // enum's string value is appended to it.
                return reportPath + (Format != ReportFormat.XLSX ? string.Empty : EnumHelper.ValueToString(ReportFormat.XLSX));
            }
        }
    }
}
