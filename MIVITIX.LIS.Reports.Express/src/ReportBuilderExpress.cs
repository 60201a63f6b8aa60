using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express
{
    /// <summary>
    /// Base of the express builders (written from its callers: the builders of BuilderExpress and Aoe, the locator and
    /// 010/028). ConfigureFor opens the unit of work, reads the settings from the owner parameters and lets the builder
    /// add its parameters and data sources; Build creates the report (the one given to SetReport, else the builder's
    /// own, its fax version for ReportFormat.Fax) and hands it the parameters and data; the document is created when it
    /// is shown or exported.
    /// </summary>
    public class ReportBuilderExpress<T> : ReportBuilderBaseExpress, IReportBuilderExpress
    {
        protected readonly IDictionary<string, object> Parameters = new Dictionary<string, object>();
        protected readonly IDictionary<string, object> OwnerParameters = new Dictionary<string, object>();
        protected readonly IDictionary<string, IList> DataSources = new Dictionary<string, IList>();
        protected readonly IList<EventHandler<IReportSubprocessingEventArgs>> SubreportProcessing = new List<EventHandler<IReportSubprocessingEventArgs>>();
        protected IUnitOfWork context;
        protected IUnitOfWork unitOfWork;
        protected ISqlProviderService SqlProvider;
        protected int? CustomReportId;
        protected bool Landscape;
        private Func<XtraReport> reportFactory;

        public ReportBuilderExpress(ReportTypeEnum type, ReportFormat format)
        {
            Type = type;
            Format = format;
        }

        public ReportTypeEnum Type { get; }
        public ReportFormat Format { get; }
        public XtraReport Report { get; protected set; }
        public bool IsEmptyReport { get; protected set; }

        /// <summary>The report settings: the owner parameters the caller gave (ReportPreviewForm passes the report
        /// settings that way).</summary>
        protected ReportParams Settings => new ReportParams(OwnerParameters);

        public IReportBuilderExpress AddParameter(string name, object value)
        {
            Parameters[name] = value;
            return this;
        }

        public IReportBuilderExpress AddOwnerParameter(string name, object value)
        {
            OwnerParameters[name] = value;
            return this;
        }

        public object GetOwnerParameter(string name) => OwnerParameters.TryGetValue(name, out var value) ? value : null;

        public IReportBuilderExpress AddDataSource(string name, IList items)
        {
            DataSources[name] = items;
            return this;
        }

        public IReportBuilderExpress AddDataSource(IList items) => AddDataSource(typeof(T).Name, items);

        public IReportBuilderExpress AddSubreportProcessing(EventHandler<IReportSubprocessingEventArgs> eventHandler)
        {
            SubreportProcessing.Add(eventHandler);
            return this;
        }

        public IReportBuilderExpress AddDomainRestriction<TEntity>(Func<TEntity, bool> filter) where TEntity : LISEntity
        {
            if (!DomainRestrictions.ContainsKey(typeof(TEntity)))
            {
                DomainRestrictions[typeof(TEntity)] = new List<Func<object, bool>>();
            }
            DomainRestrictions[typeof(TEntity)].Add(o => !(o is TEntity) || filter((TEntity)o));
            return this;
        }

        public IReportBuilderExpress AddDomainRestrictions(IDictionary<Type, IEnumerable<Func<object, bool>>> restrictions)
        {
            foreach (var restriction in restrictions)
            {
                if (!DomainRestrictions.ContainsKey(restriction.Key))
                {
                    DomainRestrictions[restriction.Key] = new List<Func<object, bool>>();
                }
                DomainRestrictions[restriction.Key].AddRange(restriction.Value);
            }
            return this;
        }

        public IEnumerable FilterReportData(IEnumerable items) => FilterReportDataGeneric(items.Cast<T>());

        public virtual IEnumerable<T> FilterReportDataGeneric(IEnumerable<T> items) => items;

        public IReportBuilderExpress SetReport(Func<XtraReport> buildReport)
        {
            reportFactory = buildReport;
            return this;
        }

        public void ConfigureFor(IEnumerable items, ISqlProviderService SqlProvider, int? CustomReportId = null, bool landscape = false)
        {
            this.SqlProvider = SqlProvider;
            this.CustomReportId = CustomReportId;
            Landscape = landscape;
            context = unitOfWork = SqlProvider?.Create();
            ConfigureForGeneric(FilterReportData(items).Cast<T>().ToList());
        }

        protected virtual void ConfigureForGeneric(IList<T> items) => AddDataSource(items.ToList());

        /// <summary>The builder's layout. A builder without a layout of its own and without SetReport gets the predefined
        /// layout of its type (ReportExpressHelper.ResolveReport, as 010's custom report screen takes it: the laboratory
        /// results builders have none of their own), or a blank report for the types it does not list (it throws
        /// FileNotFoundException for them, which its callers handle).</summary>
        protected virtual XtraReport GetReport()
        {
            try
            {
                return ReportExpressHelper.ResolveReport(Type, Format);
            }
            catch (FileNotFoundException)
            {
                return new XtraReport();
            }
        }

        protected virtual XtraReport GetReportFaxVersion() => GetReport();

        /// <summary>Adds what a builder draws on the report itself, once it is created.</summary>
        protected virtual void AddElements()
        {
        }

        public void Build()
        {
            Report = reportFactory?.Invoke() ?? (Format == ReportFormat.Fax ? GetReportFaxVersion() : GetReport());
            Report.Landscape = Report.Landscape || Landscape;
            foreach (var parameter in Parameters)
            {
                var existing = Report.Parameters[parameter.Key];
                if (existing == null)
                {
                    Report.Parameters.Add(existing = new Parameter { Name = parameter.Key, Visible = false });
                }
                existing.Value = parameter.Value;
            }
            // The first data source feeds the report: through the ObjectDataSource its layout binds to, or directly.
            var data = DataSources.Values.FirstOrDefault();
            if (data != null && Report.DataSource is ObjectDataSource objectDataSource)
            {
                objectDataSource.DataSource = data;
            }
            else if (data != null && Report.DataSource == null)
            {
                Report.DataSource = data;
            }
            IsEmptyReport = DataSources.Count > 0 && DataSources.Values.All(d => d == null || d.Count == 0);
            AddElements();
        }

        public byte[] ExportToPdf()
        {
            if (Report == null)
            {
                Build();
            }
            using (var stream = new MemoryStream())
            {
                Report.ExportToPdf(stream);
                return stream.ToArray();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Report?.Dispose();
                context?.Dispose();
            }
        }
    }
}

namespace MIVITIX.LIS.Reports.Express
{
    /// <summary>Names of the data sources the builders add (LaboratoryResultDefaultByIdBuilder, LaboratoryResultInquiryBuilder).</summary>
    public static class ReportBuilderExpress
    {
        public const string ORDER = "Order";
    }
}
