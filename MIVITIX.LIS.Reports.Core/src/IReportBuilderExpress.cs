/*
 * Declares the contracts for building DevExpress XtraReport documents: a builder whose Add and Set
 * methods return IReportBuilderExpress so calls can be chained, two locators that resolve a
 * builder from a report proxy, report type, settings, unit of work and format, and a provider of
 * ReportParams.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using MIVITIX.LIS.Reports.Core;


namespace MIVITIX.LIS.Reports.Core
{
    public interface IReportBuilderExpress : IDisposable
    {
        ReportTypeEnum Type { get; }
        ReportFormat Format { get; }
        IReportBuilderExpress AddParameter(string name, object value);
        IReportBuilderExpress AddDataSource(string name, IList items);
        IReportBuilderExpress AddDataSource(IList items);
        IReportBuilderExpress AddSubreportProcessing(EventHandler<IReportSubprocessingEventArgs> eventHandler);
        /// <summary>
        /// The generic form restricts entities of one LISEntity type with a typed predicate, while
        /// AddDomainRestrictions takes predicates over object grouped by Type for several types at
        /// once.
        /// </summary>
        IReportBuilderExpress AddDomainRestriction<T>(Func<T, bool> filter) where T : LISEntity;
        IReportBuilderExpress AddDomainRestrictions(IDictionary<Type, IEnumerable<Func<object, bool>>> restrictions);
        /// <summary>
        /// Takes and returns a non-generic IEnumerable, so any element type can pass through.
        /// </summary>
        IEnumerable FilterReportData(IEnumerable items);
        void Build();
        IReportBuilderExpress AddOwnerParameter(string name, object value);
        bool IsEmptyReport { get; }
        XtraReport Report { get; }

        /// <summary>
        /// CustomReportId is null and landscape is false unless the caller passes them.
        /// </summary>
        void ConfigureFor(IEnumerable items, MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService SqlProvider, int? CustomReportId = null, bool landscape = false);
        byte[] ExportToPdf();
        IReportBuilderExpress SetReport(Func<XtraReport> buildReport);

    }

    

    public interface IReportBuilderLocator : IDisposable
    {
        /// <summary>
        /// Matches IReportBuilderLocatorExpress in every parameter and differs only in returning
        /// IReportBuilder; format falls back to default(ReportFormat) when omitted.
        /// </summary>
        IReportBuilder Resolve<T>(IReportProxy report, ReportTypeEnum type, ReportParams reportSetting, MIVITIX.Core.Domain.Data.IUnitOfWork context, ReportFormat format = default(ReportFormat));
    }

     public interface IReportBuilderLocatorExpress : IDisposable
    {
        IReportBuilderExpress Resolve<T>(IReportProxy report, ReportTypeEnum type, ReportParams reportSetting, MIVITIX.Core.Domain.Data.IUnitOfWork context, ReportFormat format = default(ReportFormat));
    }

    public interface IReportParamsProvider
    {
        ReportParams GetParams();
    }

}
