/*
 * Reads and writes application settings kept in two places: child entities of one active
 * SystemSetting row, and JSON records in the Setting table keyed by a type's short name. Entity
 * getters open their own unit of work, find or create the SystemSetting row, create and commit a
 * missing child with defaults, then map it to a view model, several merging JSON values in through
 * LoadSetting with coded fallbacks. Entity save methods copy fields onto the existing child and
 * commit; the billing, report and result saves then write leftover options through SaveSetting in
 * a separate unit of work. Save methods log exceptions and return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using LIS.Properties;
using Newtonsoft.Json;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using BillingSetting = LIS.Services.Setting.BillingSetting;
using GeneralSetting = LIS.Services.Setting.GeneralSetting;
using GoogleServiceSetting = LIS.Services.Setting.GoogleServiceSetting;
using ReportSetting = LIS.Services.Setting.ReportSetting;
using ResultSetting = LIS.Services.Setting.ResultSetting;
using TransmissionSetting = LIS.Services.Setting.TransmissionSetting;

namespace App.Billing
{
  /// <summary>
  /// Unqualified BillingSetting, GeneralSetting, GoogleServiceSetting, ReportSetting, ResultSetting
  /// and TransmissionSetting here are the JSON-record classes from the aliases above, while the
  /// entity classes with the same short names are always written with their full namespace. Mixing
  /// the two up would send a value to the wrong store, or hand LoadSetting a type name under which
  /// nothing was saved. The class keeps no fields, so every call reads the database afresh.
  /// </summary>
  internal class SettingsStore
  {
    /// <summary>
    /// Looks up the Setting row whose Type equals T's short name, decodes its bytes as UTF-8 and
    /// deserializes them with Json.NET into T. It returns default(T) when no row exists and also
    /// when the lookup, decoding or deserialization throws, after logging. Callers therefore cannot
    /// tell a missing record from a broken one, and every field read through it needs its own
    /// fallback.
    /// </summary>
    public static T LoadSetting<T>()
    {
      try
      {
        // The using block disposes the unit of work on the normal return as well as when an
        // exception leaves it for the catch below.
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          // The JSON record is keyed by the short type name only. Two setting classes with the
          // same name in different namespaces share one row.
          string typeName = typeof (T).Name;
          // SingleOrDefault throws when two rows share a type name. The catch below then turns
          // that into default(T), the same result as a missing row.
          Setting setting = unitOfWork.GetRepository<Setting>().GetAll(false).SingleOrDefault(setting1 => setting1.Type == typeName);
          // The stored bytes are UTF-8 JSON as written by SaveSetting. For a reference type, a
          // missing row or any failure gives null, so callers use ?. and ?? to apply their
          // defaults.
          return setting != null ? (T) JsonConvert.DeserializeObject(global::System.Text.Encoding.UTF8.GetString(setting.Value), typeof (T)) : default (T);
        }
      }
      catch (Exception ex)
      {
        // The error is logged and swallowed, so a database or JSON failure reaches callers only as
        // the default value returned below.
        LISLogger.WriteErrorLog(ex, null);
      }
      // Reached only after an exception; the normal path returns from inside the using block.
      return default (T);
    }

    /// <summary>
    /// Inserts the JSON record for the type on first save and overwrites it afterwards. Returns
    /// false, after logging, on any failure.
    /// </summary>
    public static bool SaveSetting<T>(
      T value)
    {
      try
      {
        // A fresh unit of work is opened even when SaveSetting is called from inside another save
        // method's using block, so the JSON record is committed on its own, independently of the
        // caller's commit.
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          // The runtime type of value names the row, not T. A derived instance is stored under its
          // own name and LoadSetting<T> will not find it. A null value throws here and returns
          // false.
          string typeName = value.GetType().Name;
          // Serialized with Json.NET and no explicit serializer settings, then encoded as UTF-8 to
          // match the decoding in LoadSetting; changing the encoding or serializer on one side
          // alone would break the round trip between the two methods.
          byte[] bytes = global::System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
          // The same single-row lookup as in LoadSetting: duplicate rows for the type name make
          // SingleOrDefault throw, and the save then returns false.
          Setting setting = unitOfWork.GetRepository<Setting>().GetAll(false).SingleOrDefault(setting1 => setting1.Type == typeName);
          if (setting == null)
          {
            // The new row gets both its Type key and its bytes here, so a stored record always
            // carries the name LoadSetting searches for.
            setting = new Setting()
            {
              Type = typeName,
              Value = bytes
            };
            unitOfWork.Insert<Setting>(setting);
          }
          else
          {
            // An existing row keeps its Type and receives the new bytes in full, so the record is
            // replaced as a whole and its old JSON is not merged with the new one.
            setting.Value = bytes;
            unitOfWork.Update<Setting>(setting);
          }
          // One commit stores either the insert or the update.
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        // Callers see only this false: SaveBillingSetting and SaveReportSetting pass it on as
        // their own result, while SaveResultSetting ignores it.
        return false;
      }
    }

    /// <summary>
    /// Matches every row, so GetOrCreateSystemSetting takes the first active SystemSetting.
    /// </summary>
    private static Expression<Func<SystemSetting, bool>>
      AnySystemSetting()
    {
      // Because the predicate is always true, the row picked is simply the first one in the order
      // the active-row query returns.
      return t => true;
    }

    /// <summary>
    /// Only one SystemSetting row is meant to be used. If no active one exists, a new one is
    /// inserted and committed at once. Every other settings entity hangs off this row.
    /// </summary>
    private static SystemSetting GetOrCreateSystemSetting(
      IUnitOfWork unitOfWork)
    {
      // Only rows yielded by GetActives are considered; if it yields none, a new row is created
      // even when other SystemSetting rows exist in the table.
      SystemSetting systemSetting = unitOfWork.GetRepository<SystemSetting>().GetActives().FirstOrDefault<SystemSetting>(SettingsStore.AnySystemSetting());
      if (systemSetting == null)
      {
        // The new row is committed at once, even when the caller only meant to read, so child
        // entities that the getters attach afterwards link to a stored row and later calls find
        // this row instead of adding another.
        systemSetting = new SystemSetting();
        unitOfWork.Insert<SystemSetting>(systemSetting);
        unitOfWork.Commit(true);
      }
      return systemSetting;
    }

    /// <summary>
    /// Unlike the save methods this getter has no catch, so a database failure propagates to the
    /// caller. On a fresh database a single call can make two commits: one for SystemSetting inside
    /// GetOrCreateSystemSetting and one for the report entity below.
    /// </summary>
    public static ReportSettings2 GetReportSetting()
    {
      ReportSettings2 reportSetting;
      using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
      {
        // On first use the missing report entity is created with its defaults and linked, so later
        // saves can assume it exists.
        SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
        MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting entity = systemSetting.ReportSetting;
        if (entity == null)
        {
          entity = new MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting();
          unitOfWork.Insert<MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting>(entity);
          // The link is set before Commit so the same commit records both the new report row and
          // SystemSetting's reference to it.
          systemSetting.ReportSetting = entity;
          unitOfWork.Commit(true);
        }
        // Mapping happens while the unit of work is still open, so the entity's properties are
        // read before it is disposed.
        reportSetting = SettingsStore.ToReportSettings(entity);
      }
      return reportSetting;
    }

    /// <summary>
    /// Copies the report entity's columns one by one and fills the options that have no column from
    /// the JSON report record; a null entity gives a default view model without reading JSON.
    /// Example: with no JSON record, CumulativeQuantityPreviousResult is 3, PresumptiveResult is
    /// true, PasswordField is empty and AdditionalCopyText is the default email body from
    /// resources. The entity's RequsitionCustomReport ids appear under the CustomRequisitionReport
    /// names.
    /// </summary>
    private static ReportSettings2 ToReportSettings(
      MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting entity)
    {
      // Every LoadSetting call below opens its own unit of work and reads the JSON record again.
      // Each property costs one extra query.
      return entity == null ? new ReportSettings2() : new ReportSettings2()
      {
        Address = entity.Address,
        Url = entity.Url,
        CoverPageName = entity.CoverPageName,
        Fax = entity.Fax,
        Footer = entity.Footer,
        LaboratoryNameHeader = entity.LaboratoryNameHeader,
        Phone = entity.Phone,
        Logo = entity.Logo,
        LogoName = entity.LogoName,
        LogoBlankRequisition = entity.LogoBlankRequisition,
        LogoBlankRequisitionName = entity.LogoBlankRequisitionName,
        ResultDefault = entity.ResultDefault,
        ResultAddressAlign = entity.ResultAddressAlign,
        PaddingLeftAddress = entity.PaddingLeftAddress,
        PaddingLeftLogo = entity.PaddingLeftLogo,
        PaddingTopAddress = entity.PaddingTopAddress,
        PaddingTopLogo = entity.PaddingTopLogo,
        ShowCollectionTime = entity.ShowCollectionTime,
        CumulativeQuantityPreviousResult = SettingsStore.LoadSetting<ReportSetting>()?.CumulativeQuantityPreviousResult ?? 3,
        CumulativeIncludePending = SettingsStore.LoadSetting<ReportSetting>()?.CumulativeIncludePending ?? false,
        CustomReportId = entity.CustomReportId,
        CustomReportFaxId = entity.CustomReportFaxId,
        CustomRequisitionReportId = entity.RequsitionCustomReportId,
        CustomRequisitionReportFaxId = entity.RequsitionCustomReportFaxId,
        PasswordProtected = SettingsStore.LoadSetting<ReportSetting>()?.PasswordProtected ?? false,
        PasswordField = SettingsStore.LoadSetting<ReportSetting>()?.PasswordField ?? string.Empty,
        AdditionalCopyText = SettingsStore.LoadSetting<ReportSetting>()?.AdditionalCopyText ?? Resources.AdditionalCopiesDefaultEmailBody,
        HideLabTech = SettingsStore.LoadSetting<ReportSetting>()?.HideLabTech ?? false,
        RXVerificationInconsistency = SettingsStore.LoadSetting<ReportSetting>()?.RXVerificationInconsistency ?? false,
        PresumptiveResult = SettingsStore.LoadSetting<ReportSetting>()?.PresumptiveResult ?? true
      };
    }

    /// <summary>
    /// Builds the rules in two passes, entity fields first and then the JSON flags and order limits
    /// on top. There is no catch, so a database failure propagates to the caller.
    /// </summary>
    public static ResultRulesSettings GetResultSetting()
    {
      ResultRulesSettings resultSetting;
      using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
      {
        SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
        MIVITIX.Core.Domain.Data.Entities.Settings.ResultSetting entity = systemSetting.ResultSetting;
        if (entity == null)
        {
          // New result settings start with critical additional info allowed.
          entity = new MIVITIX.Core.Domain.Data.Entities.Settings.ResultSetting()
          {
            AllowCriticalAdditionalInfo = true
          };
          unitOfWork.Insert<MIVITIX.Core.Domain.Data.Entities.Settings.ResultSetting>(entity);
          systemSetting.ResultSetting = entity;
          // Insert, link and commit happen together, as in GetReportSetting, so a later
          // SaveResultSetting, SaveToxicologyText or SaveAutoValidationRule finds the entity.
          unitOfWork.Commit(true);
        }
        // ToResultSettings leaves the flags and order limits at the view model's own defaults; the
        // lines below overwrite every one of them.
        resultSetting = SettingsStore.ToResultSettings(entity);
      }
      // The JSON record is read after the unit of work is disposed. It holds the flags and order
      // limits that the entity does not.
      ResultSetting storedSetting = SettingsStore.LoadSetting<ResultSetting>();
      // Each flag defaults to true when no JSON record exists.
      resultSetting.CommentCorrectedResults = storedSetting?.CommentCorrectedResults ?? true;
      resultSetting.CheckDeltaChecks = storedSetting?.CheckDeltaChecks ?? true;
      resultSetting.ApplyReflexRules = storedSetting?.ApplyReflexRules ?? true;
      resultSetting.CheckUnreportableResults = storedSetting?.CheckUnreportableResults ?? true;
      // Stored order limits outside 50..5000, or a missing record, fall back to 2000. For example,
      // a stored 40 or 6000 reads as 2000, and 50 or 5000 are kept. The same rule repeats for
      // every limit below, so a change to the range has to be made on each line and in
      // SaveResultSetting.
      resultSetting.StandardMaxAllowedOrdersResultEntry = storedSetting != null && storedSetting.StandardMaxAllowedOrdersResultEntry >= 50 && storedSetting.StandardMaxAllowedOrdersResultEntry <= 5000 ? storedSetting.StandardMaxAllowedOrdersResultEntry : 2000;
      resultSetting.MicrobiologyMaxAllowedOrdersResultEntry = storedSetting != null && storedSetting.MicrobiologyMaxAllowedOrdersResultEntry >= 50 && storedSetting.MicrobiologyMaxAllowedOrdersResultEntry <= 5000 ? storedSetting.MicrobiologyMaxAllowedOrdersResultEntry : 2000;
      resultSetting.AlphaMicrobiologyMaxAllowedOrdersResultEntry = storedSetting != null && storedSetting.AlphaMicrobiologyMaxAllowedOrdersResultEntry >= 50 && storedSetting.AlphaMicrobiologyMaxAllowedOrdersResultEntry <= 5000 ? storedSetting.AlphaMicrobiologyMaxAllowedOrdersResultEntry : 2000;
      resultSetting.ToxicologyMaxAllowedOrdersResultEntry = storedSetting != null && storedSetting.ToxicologyMaxAllowedOrdersResultEntry >= 50 && storedSetting.ToxicologyMaxAllowedOrdersResultEntry <= 5000 ? storedSetting.ToxicologyMaxAllowedOrdersResultEntry : 2000;
      resultSetting.PathologyMaxAllowedOrdersResultEntry = storedSetting != null && storedSetting.PathologyMaxAllowedOrdersResultEntry >= 50 && storedSetting.PathologyMaxAllowedOrdersResultEntry <= 5000 ? storedSetting.PathologyMaxAllowedOrdersResultEntry : 2000;
      resultSetting.StandardMaxAllowedOrdersReviewRelease = storedSetting != null && storedSetting.StandardMaxAllowedOrdersReviewRelease >= 50 && storedSetting.StandardMaxAllowedOrdersReviewRelease <= 5000 ? storedSetting.StandardMaxAllowedOrdersReviewRelease : 2000;
      resultSetting.MicrobiologyMaxAllowedOrdersReviewRelease = storedSetting != null && storedSetting.MicrobiologyMaxAllowedOrdersReviewRelease >= 50 && storedSetting.MicrobiologyMaxAllowedOrdersReviewRelease <= 5000 ? storedSetting.MicrobiologyMaxAllowedOrdersReviewRelease : 2000;
      resultSetting.AlphaMicrobiologyMaxAllowedOrdersReviewRelease = storedSetting != null && storedSetting.AlphaMicrobiologyMaxAllowedOrdersReviewRelease >= 50 && storedSetting.AlphaMicrobiologyMaxAllowedOrdersReviewRelease <= 5000 ? storedSetting.AlphaMicrobiologyMaxAllowedOrdersReviewRelease : 2000;
      resultSetting.ToxicologyMaxAllowedOrdersReviewRelease = storedSetting != null && storedSetting.ToxicologyMaxAllowedOrdersReviewRelease >= 50 && storedSetting.ToxicologyMaxAllowedOrdersReviewRelease <= 5000 ? storedSetting.ToxicologyMaxAllowedOrdersReviewRelease : 2000;
      resultSetting.PathologyMaxAllowedOrdersReviewRelease = storedSetting != null && storedSetting.PathologyMaxAllowedOrdersReviewRelease >= 50 && storedSetting.PathologyMaxAllowedOrdersReviewRelease <= 5000 ? storedSetting.PathologyMaxAllowedOrdersReviewRelease : 2000;
      resultSetting.StandardMaxAllowedOrdersResultInquiry = storedSetting != null && storedSetting.StandardMaxAllowedOrdersResultInquiry >= 50 && storedSetting.StandardMaxAllowedOrdersResultInquiry <= 5000 ? storedSetting.StandardMaxAllowedOrdersResultInquiry : 2000;
      resultSetting.MicrobiologyMaxAllowedOrdersResultInquiry = storedSetting != null && storedSetting.MicrobiologyMaxAllowedOrdersResultInquiry >= 50 && storedSetting.MicrobiologyMaxAllowedOrdersResultInquiry <= 5000 ? storedSetting.MicrobiologyMaxAllowedOrdersResultInquiry : 2000;
      resultSetting.AlphaMicrobiologyMaxAllowedOrdersResultInquiry = storedSetting != null && storedSetting.AlphaMicrobiologyMaxAllowedOrdersResultInquiry >= 50 && storedSetting.AlphaMicrobiologyMaxAllowedOrdersResultInquiry <= 5000 ? storedSetting.AlphaMicrobiologyMaxAllowedOrdersResultInquiry : 2000;
      resultSetting.ToxicologyMaxAllowedOrdersResultInquiry = storedSetting != null && storedSetting.ToxicologyMaxAllowedOrdersResultInquiry >= 50 && storedSetting.ToxicologyMaxAllowedOrdersResultInquiry <= 5000 ? storedSetting.ToxicologyMaxAllowedOrdersResultInquiry : 2000;
      resultSetting.PathologyMaxAllowedOrdersResultInquiry = storedSetting != null && storedSetting.PathologyMaxAllowedOrdersResultInquiry >= 50 && storedSetting.PathologyMaxAllowedOrdersResultInquiry <= 5000 ? storedSetting.PathologyMaxAllowedOrdersResultInquiry : 2000;
      // Whatever is stored, each order limit returned here lies within 50..5000.
      return resultSetting;
    }

    /// <summary>
    /// Maps only entity-backed fields. NormalToxicology becomes ConsistentToxicology and
    /// AbnormalToxicology becomes InconsistentToxicology; SaveToxicologyText writes them back under
    /// the entity names, and SaveAutoValidationRule writes the rule.
    /// </summary>
    private static ResultRulesSettings ToResultSettings(
      MIVITIX.Core.Domain.Data.Entities.Settings.ResultSetting entity)
    {
      return entity == null ? new ResultRulesSettings() : new ResultRulesSettings()
      {
        ConsistentToxicology = entity.NormalToxicology,
        InconsistentToxicology = entity.AbnormalToxicology,
        AllowCriticalAdditionalInfo = entity.AllowCriticalAdditionalInfo,
        AdditionalCopiesFaxMethod = entity.AdditionalCopiesFaxMethod,
        ReportRulesFaxMethod = entity.ReportRulesFaxMethod,
        AutovalidationRule = entity.AutovalidationRule
      };
    }

    /// <summary>
    /// Same find-or-create sequence as the report getter, but a new document entity gets no
    /// explicit values and no JSON record is merged in. No exceptions are caught here.
    /// </summary>
    public static DocumentSettings GetDocumentSetting()
    {
      DocumentSettings documentSetting;
      using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
      {
        SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
        MIVITIX.Core.Domain.Data.Entities.Settings.DocumentSetting entity = systemSetting.DocumentSetting;
        if (entity == null)
        {
          entity = new MIVITIX.Core.Domain.Data.Entities.Settings.DocumentSetting();
          unitOfWork.Insert<MIVITIX.Core.Domain.Data.Entities.Settings.DocumentSetting>(entity);
          systemSetting.DocumentSetting = entity;
          unitOfWork.Commit(true);
        }
        documentSetting = SettingsStore.ToDocumentSettings(entity);
      }
      return documentSetting;
    }

    /// <summary>
    /// The entity's DocumentsPath, ReportsPath and GoogleDriveKey appear as DocumentPath,
    /// ReportPath and GoogleKey; SaveDocumentSetting maps them back and writes the key only when it
    /// is not null.
    /// </summary>
    private static DocumentSettings ToDocumentSettings(
      MIVITIX.Core.Domain.Data.Entities.Settings.DocumentSetting entity)
    {
      return entity == null ? new DocumentSettings() : new DocumentSettings()
      {
        DocumentPath = entity.DocumentsPath,
        ReportPath = entity.ReportsPath,
        DocumentServiceProvider = entity.DocumentServiceProvider,
        GoogleKey = entity.GoogleDriveKey
      };
    }

    /// <summary>
    /// Creates the notification entity on first use with empty recipient lists, then maps it; there
    /// is no JSON part and no catch.
    /// </summary>
    public static EmailDestinations GetNotificationSetting()
    {
      EmailDestinations notificationSetting;
      using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
      {
        SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
        MIVITIX.Core.Domain.Data.Entities.Settings.NotificationSetting entity = systemSetting.NotificationSetting;
        if (entity == null)
        {
          // The recipient lists start empty rather than null, so callers can enumerate them
          // without null checks.
          entity = new MIVITIX.Core.Domain.Data.Entities.Settings.NotificationSetting()
          {
            StatEmail = Enumerable.Empty<Destination>().ToList<Destination>(),
            TimeTestEmail = Enumerable.Empty<Destination>().ToList<Destination>(),
            StandingOrderEmail = Enumerable.Empty<Destination>().ToList<Destination>(),
            CollectedRequisitionEmail = Enumerable.Empty<Destination>().ToList<Destination>(),
            ContactPortalEmail = Enumerable.Empty<Destination>().ToList<Destination>()
          };
          unitOfWork.Insert<MIVITIX.Core.Domain.Data.Entities.Settings.NotificationSetting>(entity);
          systemSetting.NotificationSetting = entity;
          unitOfWork.Commit(true);
        }
        notificationSetting = SettingsStore.ToEmailDestinations(entity);
      }
      return notificationSetting;
    }

    /// <summary>
    /// Id, Header and the five recipient lists are mapped. Of these, SaveNotificationHeader writes
    /// back only Header.
    /// </summary>
    private static EmailDestinations ToEmailDestinations(
      MIVITIX.Core.Domain.Data.Entities.Settings.NotificationSetting entity)
    {
      return entity == null ? new EmailDestinations() : new EmailDestinations()
      {
        Id = entity.Id,
        StatEmail = entity.StatEmail,
        StandingOrderEmail = entity.StandingOrderEmail,
        TimeTestEmail = entity.TimeTestEmail,
        CollectedRequisitionEmail = entity.CollectedRequisitionEmail,
        ContactPortalEmail = entity.ContactPortalEmail,
        Header = entity.Header
      };
    }

    /// <summary>
    /// Same find-or-create sequence; a new billing entity gets no explicit values here, so any zero
    /// invoice limit it holds reads as 12 through ToBillingSettings. No exceptions are caught.
    /// </summary>
    public static BillingSettings GetBillingSetting()
    {
      BillingSettings billingSetting;
      using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
      {
        SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
        MIVITIX.Core.Domain.Data.Entities.Archive.BillingSetting entity = systemSetting.BillingSetting;
        if (entity == null)
        {
          entity = new MIVITIX.Core.Domain.Data.Entities.Archive.BillingSetting();
          unitOfWork.Insert<MIVITIX.Core.Domain.Data.Entities.Archive.BillingSetting>(entity);
          systemSetting.BillingSetting = entity;
          unitOfWork.Commit(true);
        }
        billingSetting = SettingsStore.ToBillingSettings(entity);
      }
      return billingSetting;
    }

    /// <summary>
    /// A stored MaximumDXsAllowedPerInvoice of 0 reads as 12 and any other value passes through,
    /// e.g. 0 gives 12 and 8 gives 8. SaveBillingSetting writes the value back as given, so a saved
    /// 0 keeps reading as 12. Without a JSON record the two delinquency-day counts read as 0 and
    /// the on-hold flag as false; each of the three reads the record again.
    /// </summary>
    private static BillingSettings ToBillingSettings(
      MIVITIX.Core.Domain.Data.Entities.Archive.BillingSetting entity)
    {
      return entity == null ? new BillingSettings() : new BillingSettings()
      {
        EmailAccount = entity.EmailAccount,
        Fax = entity.Fax,
        HL7BillingExportMode = entity.HL7BillingExportMode,
        IncludeUrlOnlinePayments = entity.IncludeUrlOnlinePayments,
        MaximumDXsAllowedPerInvoice = entity.MaximumDXsAllowedPerInvoice == 0 ? 12 : entity.MaximumDXsAllowedPerInvoice,
        UrlOnlinePayments = entity.UrlOnlinePayments,
        Phone = entity.Phone,
        MoreThanOneChargeSameCPTCode = entity.MoreThanOneChargeSameCPTCode,
        ClientDelinquentDays = SettingsStore.LoadSetting<BillingSetting>()?.ClientDelinquentDays ?? 0,
        PatientDelinquentDays = SettingsStore.LoadSetting<BillingSetting>()?.PatientDelinquentDays ?? 0,
        removeTransactionOnHold = SettingsStore.LoadSetting<BillingSetting>()?.RemoveTransactionOnHold ?? false
      };
    }

    /// <summary>
    /// Creates the transmission entity with all its nested fax and mail blocks on first use, then
    /// maps it together with two JSON records. No exceptions are caught here.
    /// </summary>
    public static TransmissionSetting
      GetTransmissionSetting()
    {
      TransmissionSetting transmissionSetting1;
      using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
      {
        SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
        MIVITIX.Core.Domain.Data.Entities.Settings.TransmissionSetting entity = systemSetting.TransmissionSetting;
        if (entity == null)
        {
          // All nested fax and mail settings start as empty strings. ToTransmissionSetting reads
          // RingCentralSetting without a null check, so it must exist.
          entity = new MIVITIX.Core.Domain.Data.Entities.Settings.TransmissionSetting()
          {
            RingCentralSetting = new RingCentralSetting()
            {
              ClientId = string.Empty,
              ClientSecret = string.Empty,
              Account = string.Empty,
              Password = string.Empty,
              ProductionEnvironment = false
            },
            SmtpSetting = new SmtpSetting()
            {
              Host = string.Empty,
              Password = string.Empty,
              Username = string.Empty
            },
            EmailToFaxSetting = new EmailToFaxSetting()
            {
              Domain = string.Empty,
              AreaCode = string.Empty
            },
            FaxPlusSetting = new FaxPlusSetting()
            {
              UserId = string.Empty,
              PersonalToken = string.Empty,
              Number = string.Empty
            }
          };
          // As in the other getters, insert, link and a single commit store the entity together
          // with its nested blocks.
          unitOfWork.Insert<MIVITIX.Core.Domain.Data.Entities.Settings.TransmissionSetting>(entity);
          systemSetting.TransmissionSetting = entity;
          unitOfWork.Commit(true);
        }
        // The JSON records are read inside ToTransmissionSetting while this unit of work is still
        // open; each LoadSetting opens a second one of its own.
        transmissionSetting1 = SettingsStore.ToTransmissionSetting(entity);
      }
      return transmissionSetting1;
    }

    /// <summary>
    /// Merges three sources: provider credentials and Integrations from the entity, sender and SMTP
    /// options from the TransmissionSetting JSON record, and Username and Credentials from the
    /// GoogleServiceSetting record. Without records the strings are null, SmtpPort is 0, SmtpSsl
    /// and HideLabResultsDocumentOption are false, and SenderType takes the fallback coded below.
    /// </summary>
    private static TransmissionSetting
      ToTransmissionSetting(
        MIVITIX.Core.Domain.Data.Entities.Settings.TransmissionSetting entity)
    {
      if (entity == null)
        return new TransmissionSetting();
      // SMTP and sender options come from the JSON record. The SmtpSetting entity created above is
      // never read here.
      TransmissionSetting transmissionSetting = SettingsStore.LoadSetting<TransmissionSetting>();
      // Each record is read once and reused, unlike the per-property reads in the report and
      // billing mappers.
      GoogleServiceSetting googleServiceSetting = SettingsStore.LoadSetting<GoogleServiceSetting>();
      return new TransmissionSetting()
      {
        RingcentralClientId = entity.RingCentralSetting.ClientId,
        RingcentralSecret = entity.RingCentralSetting.ClientSecret,
        RingcentralAccount = entity.RingCentralSetting.Account,
        RingcentralPassword = entity.RingCentralSetting.Password,
        RingcentralProductionEnv = entity.RingCentralSetting.ProductionEnvironment,
        Integrations = entity.Integration,
        Username = googleServiceSetting?.Username,
        Credentials = googleServiceSetting?.Credentials,
        EmailSubject = transmissionSetting?.EmailSubject,
        SenderType = transmissionSetting?.SenderType ?? MailSenderType.Outlook,
        SmtpHost = transmissionSetting?.SmtpHost,
        SmtpPort = transmissionSetting?.SmtpPort ?? 0,
        SmtpUsername = transmissionSetting?.SmtpUsername,
        SmtpPassword = transmissionSetting?.SmtpPassword,
        SmtpSsl = transmissionSetting?.SmtpSsl ?? false,
        FaxPlusUserId = entity.FaxPlusSetting?.UserId,
        FaxPlusNumber = entity.FaxPlusSetting?.Number,
        FaxPlusPersonalToken = entity.FaxPlusSetting?.PersonalToken,
        EmailToFaxDomain = entity.EmailToFaxSetting?.Domain,
        AreaCode = entity.EmailToFaxSetting?.AreaCode,
        HideLabResultsDocumentOption = transmissionSetting?.HideLabResultsDocumentOption ?? false
      };
    }

    /// <summary>
    /// Never returns null. When no record exists or loading fails, a default instance is returned.
    /// </summary>
    public static GeneralSetting
      GetGeneralSetting()
    {
      // General settings have no entity, so this reads only the JSON record and never touches the
      // SystemSetting row.
      GeneralSetting generalSetting = SettingsStore.LoadSetting<GeneralSetting>();
      if (generalSetting == null)
        generalSetting = new GeneralSetting();
      return generalSetting;
    }

    /// <summary>
    /// Assumes the billing entity exists, for example after GetBillingSetting. Otherwise the
    /// dereference throws and the method returns false.
    /// </summary>
    public static bool SaveBillingSetting(
      BillingSettings billingSettings)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          // On a fresh database this may commit a new SystemSetting row, but that row has no
          // billing entity yet, so the dereference below throws and false is returned.
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          // GetOrCreateSystemSetting always returns a row or throws, so this check does not fire
          // with the code shown.
          if (systemSetting == null)
            return false;
          MIVITIX.Core.Domain.Data.Entities.Archive.BillingSetting billingSetting = systemSetting.BillingSetting;
          billingSetting.EmailAccount = billingSettings.EmailAccount;
          billingSetting.Fax = billingSettings.Fax;
          billingSetting.HL7BillingExportMode = billingSettings.HL7BillingExportMode;
          billingSetting.IncludeUrlOnlinePayments = billingSettings.IncludeUrlOnlinePayments;
          // Written as given; ToBillingSettings turns a stored 0 into 12 on the next read.
          billingSetting.MaximumDXsAllowedPerInvoice = billingSettings.MaximumDXsAllowedPerInvoice;
          billingSetting.UrlOnlinePayments = billingSettings.UrlOnlinePayments;
          billingSetting.Phone = billingSettings.Phone;
          billingSetting.MoreThanOneChargeSameCPTCode = billingSettings.MoreThanOneChargeSameCPTCode;
          // The entity fields are committed first. The delinquency days and the on-hold flag then
          // go to the JSON record, and its result becomes the return value.
          unitOfWork.Commit(true);
          // SaveSetting runs while this unit of work is still open but commits through its own, so
          // a false here means the entity fields are already stored and only the JSON part failed.
          return SettingsStore.SaveSetting<BillingSetting>(new BillingSetting()
          {
            ClientDelinquentDays = billingSettings.ClientDelinquentDays,
            PatientDelinquentDays = billingSettings.PatientDelinquentDays,
            RemoveTransactionOnHold = billingSettings.removeTransactionOnHold
          });
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Writes only the entity-backed transmission fields, all in one commit. It expects the entity
    /// created by GetTransmissionSetting; otherwise the dereference below throws and false is
    /// returned.
    /// </summary>
    public static bool SaveTransmissionSetting(
      TransmissionSetting settings)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          // The SMTP, sender and Google fields of settings are not written by this method.
          MIVITIX.Core.Domain.Data.Entities.Settings.TransmissionSetting transmissionSetting = systemSetting.TransmissionSetting;
          // These five assignments use the nested provider block directly, which
          // GetTransmissionSetting creates, so on a fresh database that getter has to run before
          // this save succeeds.
          transmissionSetting.RingCentralSetting.ClientId = settings.RingcentralClientId;
          transmissionSetting.RingCentralSetting.ClientSecret = settings.RingcentralSecret;
          transmissionSetting.RingCentralSetting.Account = settings.RingcentralAccount;
          transmissionSetting.RingCentralSetting.Password = settings.RingcentralPassword;
          transmissionSetting.RingCentralSetting.ProductionEnvironment = settings.RingcentralProductionEnv;
          // Rows created before the fax-plus or email-to-fax settings existed may lack them, so
          // they are created on save. The RingCentral settings are not guarded the same way.
          if (transmissionSetting.FaxPlusSetting == null)
            transmissionSetting.FaxPlusSetting = new FaxPlusSetting();
          transmissionSetting.FaxPlusSetting.PersonalToken = settings.FaxPlusPersonalToken;
          transmissionSetting.FaxPlusSetting.UserId = settings.FaxPlusUserId;
          transmissionSetting.FaxPlusSetting.Number = settings.FaxPlusNumber;
          if (transmissionSetting.EmailToFaxSetting == null)
            transmissionSetting.EmailToFaxSetting = new EmailToFaxSetting();
          transmissionSetting.EmailToFaxSetting.Domain = settings.EmailToFaxDomain;
          transmissionSetting.EmailToFaxSetting.AreaCode = settings.AreaCode;
          transmissionSetting.Integration = settings.Integrations;
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Expects the document entity created by GetDocumentSetting; if it is missing, the dereference
    /// below throws and false is returned.
    /// </summary>
    public static bool SaveDocumentSetting(
      DocumentSettings settings)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          MIVITIX.Core.Domain.Data.Entities.Settings.DocumentSetting documentSetting = systemSetting.DocumentSetting;
          documentSetting.DocumentsPath = settings.DocumentPath;
          documentSetting.ReportsPath = settings.ReportPath;
          documentSetting.DocumentServiceProvider = settings.DocumentServiceProvider;
          // A null GoogleKey keeps the stored Drive key, so a caller that leaves the key out does
          // not erase it.
          if (settings.GoogleKey != null)
            documentSetting.GoogleDriveKey = settings.GoogleKey;
          // An Unknown provider returns false before Commit. The values assigned above stay in the
          // discarded unit of work and are not saved.
          if (settings.DocumentServiceProvider == DocumentServiceProvider.Unknown)
            return false;
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Needs the report entity from GetReportSetting, otherwise the first assignment throws and
    /// false is returned. A false result can also mean the entity columns were saved and only the
    /// JSON options failed.
    /// </summary>
    public static bool SaveReportSetting(
      ReportSettings2 settings)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          // Logos are left untouched here. They are saved only through SaveReportLogo and
          // SaveBlankRequisitionLogo.
          MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting reportSetting = systemSetting.ReportSetting;
          reportSetting.Address = settings.Address;
          reportSetting.Url = settings.Url;
          reportSetting.CoverPageName = settings.CoverPageName;
          reportSetting.Fax = settings.Fax;
          reportSetting.Footer = settings.Footer;
          reportSetting.LaboratoryNameHeader = settings.LaboratoryNameHeader;
          reportSetting.Phone = settings.Phone;
          reportSetting.ResultDefault = settings.ResultDefault;
          reportSetting.ResultAddressAlign = settings.ResultAddressAlign;
          // The padding columns are also written by SaveReportPadding; whichever commit comes last
          // decides the stored values.
          reportSetting.PaddingLeftAddress = settings.PaddingLeftAddress;
          reportSetting.PaddingLeftLogo = settings.PaddingLeftLogo;
          reportSetting.PaddingTopAddress = settings.PaddingTopAddress;
          reportSetting.PaddingTopLogo = settings.PaddingTopLogo;
          reportSetting.ShowCollectionTime = settings.ShowCollectionTime;
          reportSetting.CustomReportId = settings.CustomReportId;
          reportSetting.CustomReportFaxId = settings.CustomReportFaxId;
          reportSetting.RequsitionCustomReportId = settings.CustomRequisitionReportId;
          reportSetting.RequsitionCustomReportFaxId = settings.CustomRequisitionReportFaxId;
          unitOfWork.Commit(true);
          // Options without an entity column are saved as JSON after the entity commit. This
          // call's result is the return value.
          return SettingsStore.SaveSetting<ReportSetting>(new ReportSetting()
          {
            CumulativeQuantityPreviousResult = settings.CumulativeQuantityPreviousResult,
            CumulativeIncludePending = settings.CumulativeIncludePending,
            PasswordProtected = settings.PasswordProtected,
            PasswordField = settings.PasswordField,
            AdditionalCopyText = settings.AdditionalCopyText,
            HideLabTech = settings.HideLabTech,
            RXVerificationInconsistency = settings.RXVerificationInconsistency,
            PresumptiveResult = settings.PresumptiveResult
          });
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Replaces the report logo bytes and name together, both unconditionally, so passing null sets
    /// both to null; SaveBlankRequisitionLogo differs by keeping the old name when the new one is
    /// empty.
    /// </summary>
    public static bool SaveReportLogo(
      byte[] logo,
      string logoName)
    {
      try
      {
        // This is the same as a using block: the unit of work is disposed on every return and
        // exception path.
        IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
        try
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting reportSetting = systemSetting.ReportSetting;
          reportSetting.Logo = logo;
          reportSetting.LogoName = logoName;
          unitOfWork.Commit(true);
          return true;
        }
        finally
        {
          // If Create returned null, GetOrCreateSystemSetting would throw first, this check would
          // skip Dispose, and the outer catch would log and return false.
          if (unitOfWork != null)
            unitOfWork.Dispose();
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Updates the blank requisition logo on the report entity created by GetReportSetting; a
    /// missing entity throws and false is returned.
    /// </summary>
    public static bool SaveBlankRequisitionLogo(
      byte[] logo,
      string logoName)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting reportSetting = systemSetting.ReportSetting;
          reportSetting.LogoBlankRequisition = logo;
          // An empty or null name keeps the previous name, while the logo bytes are replaced in
          // every case, null included.
          if (!string.IsNullOrEmpty(logoName))
            reportSetting.LogoBlankRequisitionName = logoName;
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Updates only the four padding columns. The parameters come as left logo, top logo, left
    /// address, top address, while the assignments below run in another order, so callers must pass
    /// values by this parameter order.
    /// </summary>
    public static bool SaveReportPadding(
      int paddingLeftLogo,
      int paddingTopLogo,
      int paddingLeftAddress,
      int paddingTopAddress)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          // Expects the report entity from GetReportSetting; a missing one makes the first
          // assignment throw, and the catch returns false.
          MIVITIX.Core.Domain.Data.Entities.Settings.Reports.ReportSetting reportSetting = systemSetting.ReportSetting;
          reportSetting.PaddingLeftAddress = paddingLeftAddress;
          reportSetting.PaddingLeftLogo = paddingLeftLogo;
          reportSetting.PaddingTopAddress = paddingTopAddress;
          reportSetting.PaddingTopLogo = paddingTopLogo;
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Saves result rules in two steps: three entity fields with one commit, then the four flags
    /// and the clamped order limits as JSON through SaveSetting.
    /// </summary>
    public static bool SaveResultSetting(
      ResultRulesSettings settings)
    {
      // A null argument returns false at once, without logging and without touching the database.
      if (settings == null)
        return false;
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          // Toxicology texts and the autovalidation rule are not written here. They have their own
          // save methods.
          MIVITIX.Core.Domain.Data.Entities.Settings.ResultSetting resultSetting1 = systemSetting.ResultSetting;
          // Expects the result entity from GetResultSetting; if it is missing, this assignment
          // throws and false is returned before anything is committed.
          resultSetting1.AdditionalCopiesFaxMethod = settings.AdditionalCopiesFaxMethod;
          resultSetting1.ReportRulesFaxMethod = settings.ReportRulesFaxMethod;
          resultSetting1.AllowCriticalAdditionalInfo = settings.AllowCriticalAdditionalInfo;
          // The entity fields are committed before the JSON options are saved. A failure in
          // SaveSetting therefore leaves the entity part already stored.
          unitOfWork.Commit(true);
          // The flags are copied as given; only the order limits below are range-checked.
          ResultSetting resultSetting2 = new ResultSetting()
          {
            CommentCorrectedResults = settings.CommentCorrectedResults,
            CheckDeltaChecks = settings.CheckDeltaChecks,
            ApplyReflexRules = settings.ApplyReflexRules,
            CheckUnreportableResults = settings.CheckUnreportableResults
          };
          // The limits are checked again before they are written. A value outside 50..5000 is
          // stored as 2000, so a rejected entry never reaches the JSON record. Some lines test the
          // range and others its inverse, but every line keeps the same 50..5000 window with 2000
          // as the fallback.
          resultSetting2.StandardMaxAllowedOrdersResultEntry = settings.StandardMaxAllowedOrdersResultEntry >= 50 && settings.StandardMaxAllowedOrdersResultEntry <= 5000 ? settings.StandardMaxAllowedOrdersResultEntry : 2000;
          resultSetting2.MicrobiologyMaxAllowedOrdersResultEntry = settings.MicrobiologyMaxAllowedOrdersResultEntry >= 50 && settings.MicrobiologyMaxAllowedOrdersResultEntry <= 5000 ? settings.MicrobiologyMaxAllowedOrdersResultEntry : 2000;
          resultSetting2.AlphaMicrobiologyMaxAllowedOrdersResultEntry = settings.AlphaMicrobiologyMaxAllowedOrdersResultEntry < 50 || settings.AlphaMicrobiologyMaxAllowedOrdersResultEntry > 5000 ? 2000 : settings.AlphaMicrobiologyMaxAllowedOrdersResultEntry;
          resultSetting2.ToxicologyMaxAllowedOrdersResultEntry = settings.ToxicologyMaxAllowedOrdersResultEntry < 50 || settings.ToxicologyMaxAllowedOrdersResultEntry > 5000 ? 2000 : settings.ToxicologyMaxAllowedOrdersResultEntry;
          resultSetting2.PathologyMaxAllowedOrdersResultEntry = settings.PathologyMaxAllowedOrdersResultEntry < 50 || settings.PathologyMaxAllowedOrdersResultEntry > 5000 ? 2000 : settings.PathologyMaxAllowedOrdersResultEntry;
          resultSetting2.StandardMaxAllowedOrdersReviewRelease = settings.StandardMaxAllowedOrdersReviewRelease >= 50 && settings.StandardMaxAllowedOrdersReviewRelease <= 5000 ? settings.StandardMaxAllowedOrdersReviewRelease : 2000;
          resultSetting2.MicrobiologyMaxAllowedOrdersReviewRelease = settings.MicrobiologyMaxAllowedOrdersReviewRelease < 50 || settings.MicrobiologyMaxAllowedOrdersReviewRelease > 5000 ? 2000 : settings.MicrobiologyMaxAllowedOrdersReviewRelease;
          resultSetting2.AlphaMicrobiologyMaxAllowedOrdersReviewRelease = settings.AlphaMicrobiologyMaxAllowedOrdersReviewRelease >= 50 && settings.AlphaMicrobiologyMaxAllowedOrdersReviewRelease <= 5000 ? settings.AlphaMicrobiologyMaxAllowedOrdersReviewRelease : 2000;
          resultSetting2.ToxicologyMaxAllowedOrdersReviewRelease = settings.ToxicologyMaxAllowedOrdersReviewRelease < 50 || settings.ToxicologyMaxAllowedOrdersReviewRelease > 5000 ? 2000 : settings.ToxicologyMaxAllowedOrdersReviewRelease;
          resultSetting2.PathologyMaxAllowedOrdersReviewRelease = settings.PathologyMaxAllowedOrdersReviewRelease < 50 || settings.PathologyMaxAllowedOrdersReviewRelease > 5000 ? 2000 : settings.PathologyMaxAllowedOrdersReviewRelease;
          resultSetting2.StandardMaxAllowedOrdersResultInquiry = settings.StandardMaxAllowedOrdersResultInquiry < 50 || settings.StandardMaxAllowedOrdersResultInquiry > 5000 ? 2000 : settings.StandardMaxAllowedOrdersResultInquiry;
          resultSetting2.MicrobiologyMaxAllowedOrdersResultInquiry = settings.MicrobiologyMaxAllowedOrdersResultInquiry < 50 || settings.MicrobiologyMaxAllowedOrdersResultInquiry > 5000 ? 2000 : settings.MicrobiologyMaxAllowedOrdersResultInquiry;
          resultSetting2.AlphaMicrobiologyMaxAllowedOrdersResultInquiry = settings.AlphaMicrobiologyMaxAllowedOrdersResultInquiry < 50 || settings.AlphaMicrobiologyMaxAllowedOrdersResultInquiry > 5000 ? 2000 : settings.AlphaMicrobiologyMaxAllowedOrdersResultInquiry;
          resultSetting2.ToxicologyMaxAllowedOrdersResultInquiry = settings.ToxicologyMaxAllowedOrdersResultInquiry >= 50 && settings.ToxicologyMaxAllowedOrdersResultInquiry <= 5000 ? settings.ToxicologyMaxAllowedOrdersResultInquiry : 2000;
          resultSetting2.PathologyMaxAllowedOrdersResultInquiry = settings.PathologyMaxAllowedOrdersResultInquiry < 50 || settings.PathologyMaxAllowedOrdersResultInquiry > 5000 ? 2000 : settings.PathologyMaxAllowedOrdersResultInquiry;
          // The result of SaveSetting is not checked here. If the JSON record fails to save, this
          // method still returns true once the entity commit above has succeeded.
          SettingsStore.SaveSetting<ResultSetting>(resultSetting2);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Writes only the autovalidation rule, which ToResultSettings hands back as AutovalidationRule
    /// on the next GetResultSetting.
    /// </summary>
    public static bool SaveAutoValidationRule(
      AutoValidationSettingValue rule)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          // Assumes the result entity exists. Otherwise this throws and the method returns false.
          systemSetting.ResultSetting.AutovalidationRule = rule;
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Writes both toxicology texts as given, with no check on either value, so null or empty text
    /// is stored as is.
    /// </summary>
    public static bool SaveToxicologyText(
      string normalToxicology,
      string abnormalToxicology)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          // Expects the result entity from GetResultSetting; a missing one throws here and the
          // catch returns false.
          MIVITIX.Core.Domain.Data.Entities.Settings.ResultSetting resultSetting = systemSetting.ResultSetting;
          resultSetting.NormalToxicology = normalToxicology;
          resultSetting.AbnormalToxicology = abnormalToxicology;
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }

    /// <summary>
    /// Expects the notification entity from GetNotificationSetting. A null settings argument or a
    /// missing entity makes the header assignment throw, and the catch logs it and returns false.
    /// </summary>
    public static bool SaveNotificationHeader(
      EmailDestinations settings)
    {
      try
      {
        using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
        {
          SystemSetting systemSetting = SettingsStore.GetOrCreateSystemSetting(unitOfWork);
          if (systemSetting == null)
            return false;
          // Only the header is saved. The recipient lists are not written by this method.
          systemSetting.NotificationSetting.Header = settings.Header;
          unitOfWork.Commit(true);
          return true;
        }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, null);
        return false;
      }
    }
  }
}
