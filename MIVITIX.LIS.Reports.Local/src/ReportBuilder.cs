/*
 * Collects report configuration through chained calls, then Build loads an embedded .rdlc
 * definition from the executing assembly and hands the flags, data sources, parameters and
 * subreport handlers to the IReportProxy. ConfigureFor first turns the ReportParams given to
 * AddSetting into string parameters and a logo data source, then registers the items as the main
 * data source, so AddSetting must come before it. ReportBuilderBase keeps per-type filter
 * predicates that ApplyDomainRestrinctions uses to drop entities. Reset clears the per-report
 * state between builds, and Dispose empties and nulls every collection and disposes the report
 * proxy.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.IO;

using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic;


using MIVITIX.LIS.Reports.Core;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Local.Builders;
using Billing;

namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// T is the main entity type: its display name gives the default data source name and the
    /// default resource Path.
    /// </summary>
    public class ReportBuilder<T> : ReportBuilderBase, IReportBuilder, IDisposable
    {
        #region Configuration parameters

        /// <summary>
        /// Both flags start true, are set true again by Reset, and are copied onto Report only in
        /// Build.
        /// </summary>
        protected bool EnableHyperlinks;
        protected bool EnableExternalImages;

        /// <summary>
        /// Values are stored as strings, because AddParameter calls ToString on each value; a null
        /// value stays null.
        /// </summary>
        protected IDictionary<string, string> Parameters;
        /// <summary>
        /// Kept as objects and read back only through GetOwnerParameter; Build does not pass them
        /// to the report and Reset does not clear them.
        /// </summary>
        protected IDictionary<string, object> OwnerParameters;

        /// <summary>
        /// Keys are stored without the "Collection" suffix that Build appends when handing them to
        /// the report.
        /// </summary>
        protected IDictionary<string, IList> DataSources;

        protected IList<EventHandler<IReportSubprocessingEventArgs>> SubreportProcessing;
        /// <summary>
        /// Reset does not clear this list, so subreports added for one report are loaded again by
        /// later Build calls.
        /// </summary>
        protected IList<string> SubReports;

        protected bool _isEmptyReport = false;///флаг наличия данных для отчета


        /// <summary>
        /// Null until AddSetting; AddConfigParameter reads this field directly, so ConfigureFor
        /// without a prior AddSetting throws NullReferenceException.
        /// </summary>
        ReportParams setting;

        #endregion

        #region Constructors

        /// <summary>
        /// Every collection is created empty here, so the chained methods work right away;
        /// DomainRestrictions comes from the base constructor.
        /// </summary>
        public ReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.Default,
            ReportFormat format = ReportFormat.Html)
        {
            Report = report;
            this.Type = type;
            this.Format = format;

            this.EnableHyperlinks = true;
            this.EnableExternalImages = true;

            this.Parameters = new Dictionary<string, string>();
            this.DataSources = new Dictionary<string, IList>();
            this.SubreportProcessing = new List<EventHandler<IReportSubprocessingEventArgs>>();
            this.SubReports = new List<string>();
            OwnerParameters = new Dictionary<string, object>();

        }

        public void AddSetting(ReportParams setting)
        {
            this.setting = setting;
        }

        public ReportParams Setting
        {
            get { if (setting == null) { throw new NullReferenceException(); } else return setting; }
        }

        #endregion

        #region Configuration methods

        /// <summary>
        /// Example: if TEntity's display name is "Order" plus Literals.Proxy, the source is named
        /// "Order". The items are copied into a new List&lt;object&gt;, so later changes to the
        /// caller's list are not seen.
        /// </summary>
        public IReportBuilder AddDataSource<TEntity>(IList items)
        {
            // Get data source name
            string dataSourceName = typeof(TEntity).GetClassDisplayName();
            if (dataSourceName.Contains(Literals.Proxy))
            {
                dataSourceName = dataSourceName.Replace(Literals.Proxy, "");
            }

            this.AddDataSource(dataSourceName, items.Cast<object>().ToList());

            return this;
        }

        public IReportBuilder AddDataSource(IList items)
        {
            AddDataSource<T>(items);
            return this;
        }

        /// <summary>
        /// Reads from Report rather than from DataSources, so it returns data only after Build has
        /// pushed the sources.
        /// </summary>
        public IEnumerable<T> GetDataSource()
        {
            return this.GetDataSource<T>();
        }

        public void AddSubReport(string report)
        {
            this.SubReports.Add(report);
        }

        /// <summary>
        /// The enum member's name is used as the embedded resource name.
        /// </summary>
        public void AddSubReport(ReportTypeEnum report)
        {
            this.AddSubReport(report.ToString());
        }

        public IReportProxy Report { get; protected set; }
        public ReportTypeEnum Type { get; protected set; }
        public ReportFormat Format { get; protected set; }

        /// <summary>
        /// A repeated name overwrites the earlier value.
        /// </summary>
        public IReportBuilder AddParameter(string name, object value)
        {
            this.Parameters[name] = value != null ? value.ToString() : null;
            return this;
        }

        public IReportBuilder AddOwnerParameter(string name, object value)
        {
            this.OwnerParameters[name] = value;
            return this;
        }

        public object GetOwnerParameter(string name)
        {
            return !this.OwnerParameters.ContainsKey(name) ? null : this.OwnerParameters[name];
        }

        /// <summary>
        /// The list is stored by reference, unlike the generic overload, so Dispose later clears
        /// the caller's own list.
        /// </summary>
        public IReportBuilder AddDataSource(string name, IList items)
        {
            this.DataSources[name] = items;
            return this;
        }

        /// <summary>
        /// The wrapper lets objects of other types pass, so a predicate only judges objects of its
        /// own type; several filters on one type must all hold.
        /// </summary>
        public IReportBuilder AddDomainRestriction<TEntity>(Func<TEntity, bool> filter)
            where TEntity : LISEntity
        {
            if (!DomainRestrictions.ContainsKey(typeof(TEntity)))
            {
                DomainRestrictions[typeof(TEntity)] = new List<Func<object, bool>>();
            }

            DomainRestrictions[typeof(TEntity)].Add(o => ((o is TEntity) ? (filter((TEntity)o)) : true));
            return this;
        }

        /// <summary>
        /// Predicates are appended to any already registered for the same type, not replaced.
        /// </summary>
        public IReportBuilder AddDomainRestrictions(IDictionary<Type, IEnumerable<Func<object, bool>>> restrictions)
        {
            foreach (KeyValuePair<Type, IEnumerable<Func<object, bool>>> restriction in restrictions)
            {
                if (!DomainRestrictions.ContainsKey(restriction.Key))
                {
                    DomainRestrictions[restriction.Key] = new List<Func<object, bool>>();
                }
                DomainRestrictions[restriction.Key].AddRange(restriction.Value);
            }
            return this;
        }

        public void AddWaterMark(string mark)
        {
            throw new NotSupportedException();
        }

        public IReportBuilder CreateReportHeader(string caption, Color labelColor, int fontSize)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cast&lt;T&gt; throws InvalidCastException if any item is not a T. The default generic
        /// filter returns the items unchanged and is meant to be overridden.
        /// </summary>
        public IEnumerable FilterReportData(IEnumerable items)
        {
            return FilterReportDataGeneric(items.Cast<T>());
        }

        public virtual IEnumerable<T> FilterReportDataGeneric(IEnumerable<T> items)
        {
            return items;
        }

        /// <summary>
        /// Looks up "{name}Collection", the same suffix Build adds, so a source added for "Order"
        /// is found as "OrderCollection".
        /// </summary>
        public IEnumerable<TEntity> GetDataSource<TEntity>()
        {
            var name = typeof(TEntity).GetClassDisplayName().Replace(Literals.Proxy, "");
            return Report.GetDataSource(string.Format("{0}Collection", name)).Cast<TEntity>();
        }

        public IEnumerable GetDataSource(string entityName)
        {
            return Report.GetDataSource(string.Format("{0}Collection", entityName));
        }

        public IReportBuilder AddSubreportProcessing(EventHandler<IReportSubprocessingEventArgs> action)
        {
            SubreportProcessing.Add(action);
            return this;
        }

        public IReportBuilder DisableHyperlinks(bool disabled = true)
        {
            EnableHyperlinks = !disabled;
            return this;
        }

        public IReportBuilder DisableExternalImages(bool disabled = true)
        {
            EnableExternalImages = !disabled;
            return this;
        }

        /// <summary>
        /// Configuration parameters are added before the items, and the items are copied into a
        /// List&lt;T&gt;.
        /// </summary>
        public void ConfigureFor(IList items , IUnitOfWork context)
        {
            AddConfigParameter(context);

            var collection = items.Cast<T>().ToList();
            ConfigureForGeneric(collection, context);
        }

        /// <summary>
        /// The cast needs a List&lt;T&gt;; ConfigureFor always passes one made by ToList.
        /// </summary>
        internal virtual void AddItemsAsDataSource(IList<T> items)
        {
            AddDataSource((List<T>)items);
        }

        public virtual void ConfigureForGeneric(IList<T> items , IUnitOfWork context)
        {
            AddItemsAsDataSource(items);
        }

        #endregion

        #region Building methods

        ///
        /// Сбрасывает конфигурацию строителя отчета,
        /// установленную из контроллера, перед созданием следующего репорта
        ///
        public void Reset()
        {
            // SubReports, OwnerParameters, DomainRestrictions, Type, Format and the setting are
            // left as they are.
            this.EnableHyperlinks = true;
            this.EnableExternalImages = true;
            this.Parameters.Clear();
            this.DataSources.Clear();
            this.SubreportProcessing.Clear();
        }

        public virtual void Build()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Example: assembly "A" and Path "Primary.X.Pdf" give the resource
            // "A.Reports.Primary.X.Pdf.rdlc".
            var path = assembly.GetName().Name + ".Reports." + Path + ".rdlc";
            using (var stream = assembly.GetManifestResourceStream(path))
            {
                if (stream == null)
                {
                    throw new Exception("Can not find embedded report for path: " + Path);
                }
                Report.LoadReportDefinition(stream);
            }

            foreach (var report in SubReports)
            {
                // Unlike the main definition, a missing subreport resource is not checked here,
                // and the null stream goes to the proxy.
                using (var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Reports." + report + ".rdlc"))
                {
                    Report.LoadSubreportDefinition(report, stream);
                }
            }

            Report.EnableHyperlinks = EnableHyperlinks;
            Report.EnableExternalImages = EnableExternalImages;
            // Clear runs after the flags are set and before the sources and parameters are added.
            Report.Clear();

            foreach (var dataSource in DataSources)
            {
                Report.AddDataSource(dataSource.Key + "Collection", dataSource.Value);
            }

            foreach (var parameter in Parameters)
            {
                Report.AddParameter(parameter.Key, parameter.Value);
            }

            foreach (var action in SubreportProcessing)
            {
                // Handlers are attached on every Build.
                Report.SubreportProcessing += action;
            }
        }

        #endregion

        #region Helper methods

        protected void SetReportType(ReportTypeEnum type)
        {
            this.Type = type;
        }

        #endregion

        #region Properties

        public virtual string Path
        {
            get
            {
                // Examples: Type X with Pdf gives "Primary.X.Pdf"; Type Default with T named "Y"
                // gives "Y.Default" for Html and "Y.Pdf.Default" for Pdf.
                var format = Format == ReportFormat.Pdf ? ".Pdf" : "";
                return Type != ReportTypeEnum.Default
                    ? string.Format("Primary.{0}{1}", Type, format)
                    : typeof(T).GetClassDisplayName() + format + ".Default";
            }
        }

        public virtual bool IsEmptyReport
        {
            get
            {
                return this._isEmptyReport;
            }
            protected set
            {
                this._isEmptyReport = value;
            }
        }

        public object GetCurrentReport()
        {
            throw new NotSupportedException();
        }


        #endregion

        #region Destructors

        /// <summary>
        /// Добавляет все необходимые параметры к отчёту для печати представления
        /// </summary>
        protected void AddConfigParameter(IUnitOfWork context)
        {
            //параметры конфигурации
            IReportBuilder culture = AddParameter("culture", setting.GetValue("culture"));
            // Each setting value goes through AddParameter, so it reaches the report as a string
            // or null.
            IReportBuilder showHeaderName = AddParameter("showHeaderFooter", setting.GetValue("showHeaderFooter"));
            IReportBuilder reportFormat = AddParameter("reportFormat", setting.GetValue("reportFormat"));
            IReportBuilder address = AddParameter("showAddress", setting.GetValue("showAddress"));

            // Pdf output always gets margin and paper size, but no logo data source or showLogo
            // parameter.
            if (Format == ReportFormat.Pdf)
            {
                AddParameter("margin", setting.GetValue("margin"));                             ///Поля на листе
                IReportBuilder paperSize = AddParameter("paperSize", setting.GetValue("paperSize"));           ///размер листа
            }
            else
            {
                // Outside Pdf, only these two label types get a paper size.
                if (Type == ReportTypeEnum.BarcodeLabel || Type == ReportTypeEnum.CombinedBarcodeLabel)
                {
                    IReportBuilder paperSize = AddParameter("paperSize", setting.GetValue("paperSize"));           ///размер листа
                }

                IReportBuilder showLogo = AddParameter("showLogo", setting.GetValue("showLogo"));

                // A PdfReport type rendered in a non-Pdf format takes the black-and-white logo
                // setting.
                string logoDataSource = Type == ReportTypeEnum.PdfReport ? "LogoBlackAndWhite" : "Logo";
                List<BinaryValueHolder> logos = new List<BinaryValueHolder>();
                var logo = Setting.GetValue(logoDataSource);
                if (logo == null)
                {
                    logo = LogoUtil.GetLogoDefaultWhite();
                }
                // The cast expects a byte array, whether the value came from the setting or from
                // the default logo.
                logos.Add(new BinaryValueHolder { BinaryValue = (byte[])logo });
                // A single-row source, exposed to the report as "LogoCollection" once Build runs.
                AddDataSource("Logo", logos);
            }

            // These label types get the extra print flags in both Pdf and non-Pdf formats.
            if (Type == ReportTypeEnum.BarcodeLabel || Type == ReportTypeEnum.LabelSet || Type == ReportTypeEnum.CombinedBarcodeLabel
                || Type == ReportTypeEnum.BarcodeLabelForOrder || Type == ReportTypeEnum.BarcodeLabelForResult)
            {
                IReportBuilder printSource = AddParameter("printSendingSource", setting.GetValue("printSendingSource"));
                IReportBuilder printPathologistInfo = AddParameter("printPathologistInfo", setting.GetValue("printPathologistInfo"));
                IReportBuilder printThalassemia = AddParameter("printThalassemia", setting.GetValue("printThalassemia"));
            }
        }

        #endregion
        /// <summary>
        /// Lists stored by reference are emptied too, and with every field nulled, any later call
        /// on this builder throws NullReferenceException.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.DataSources != null)
            {
                foreach (var item in this.DataSources)
                    item.Value?.Clear();
            }
            this.DataSources?.Clear();
            this.DataSources = null;
            this.Parameters?.Clear();
            this.Parameters = null;
            this.OwnerParameters?.Clear();
            this.OwnerParameters = null;
            this.DomainRestrictions?.Clear();
            this.DomainRestrictions = null;
            this.SubreportProcessing?.Clear();
            this.SubreportProcessing = null;
            this.SubReports?.Clear();
            this.SubReports = null;
            this.Report?.Dispose();
            this.Report = null;
        }

        public IReportBuilder CreateDetailBand(object columns, string dataMember, Color backColor, bool useStyles)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Holds the type-keyed filters used by both ApplyDomainRestrinctions overloads.
    /// </summary>
    public class ReportBuilderBase
    {
        /// <summary>
        /// Each list holds the predicates registered for one type key.
        /// </summary>
        protected IDictionary<Type, List<Func<object, bool>>> DomainRestrictions;
        protected IUnitOfWork Context;

        public ReportBuilderBase()
        {
            this.DomainRestrictions = new Dictionary<Type, List<Func<object, bool>>>();
        }

        /// <summary>
        /// Stores the unit of work in Context.
        /// </summary>
        public void SetContext(IUnitOfWork context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Only predicates keyed by exactly typeof(TEntity) run, in order, and the list is built
        /// again after each one; with none registered, the items come back unchanged.
        /// </summary>
        public IEnumerable<TEntity> ApplyDomainRestrinctions<TEntity>(IEnumerable<TEntity> items)
            where TEntity : LISEntity
        {
            if (DomainRestrictions.ContainsKey(typeof(TEntity)))
            {
                items = DomainRestrictions[typeof(TEntity)].Aggregate(items, (current, restriction) => current.Where(o => restriction(o)).ToList());
            }
            return items;
        }

        /// <summary>
        /// Items that match no registered type pass, and the result is evaluated lazily, each time
        /// it is enumerated.
        /// </summary>
        public IEnumerable ApplyDomainRestrinctions(IEnumerable items)
        {
            // Each item meets only the restrictions registered for the types it is an instance of,
            // as the generic overload applies only those of its TEntity.
            return items.Cast<object>().Where(o => DomainRestrictions.Where(r => r.Key.IsInstanceOfType(o)).SelectMany(r => r.Value).All(restriction => restriction(o)));
        }
    }
}
