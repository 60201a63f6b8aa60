/*
 * Builds PDF reports for transmissions, keeps copies in a Google Drive folder through file
 * metadata, and turns a transmission into a mail message sent either to an email address or to a
 * fax gateway address. For a new transmission, the report is built and uploaded first, then the
 * transmission is inserted and committed, and the message is created last. For an existing
 * transmission, the stored file is downloaded from Drive, or the report is rebuilt when that
 * fails, before the transmission is updated. Settings are read from JSON stored in Setting rows,
 * keyed by the setting class name. Several helpers open their own unit of work from the provider
 * instead of using the caller's context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Pdf;
using Newtonsoft.Json;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Transmissions.Properties;
using MIVITIX.Core.Transmissions.Settings;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Drive.Google;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Messaging.Entities;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Messaging.ValueObjects;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports;
using TransmissionSetting = MIVITIX.Core.Transmissions.Settings.TransmissionSetting;
using ReportSetting = MIVITIX.Core.Transmissions.Settings.ReportSetting;
using MailSenderType = MIVITIX.Core.Shared.Enums.MailSenderType;
using Encoding = System.Text.Encoding;

namespace MIVITIX.Core.Transmissions
{
	/// <summary>
	/// Stateless helpers; every member is static and each caller supplies the unit of work or the
	/// provider it needs.
	/// </summary>
	public static class TransmissionExtension
	{
		#region [constants declaration]

		#region [Constants for Settings]
		/// <summary>
		/// Value of ReportSetting.PasswordField that selects the patient's birth date as the PDF
		/// password; any other value selects the patient code.
		/// </summary>
		private const string FieldPatientBirthDay = "Patient Birth Day";
		#endregion
		#endregion [constants declaration]

		#region [public methods]

		#region [Get Attachment]

        /// <summary>
        /// Loads the transmission in a short-lived unit of work and delegates to the context
        /// overload. An unknown id gives an empty name and null bytes instead of an exception, so
        /// callers must check pdfBytes for null.
        /// </summary>
        public static void BuildReportForTransmission(int transmissionId, ISqlProviderService sqlProviderService, out string pdfName, out byte[] pdfBytes)
        {
            using (var context = sqlProviderService.Create())
            {
                var transmission = context.GetRepository<Transmission>().GetById(transmissionId);
                if (transmission == null)
                {
                    pdfName = string.Empty;
                    pdfBytes = null;
                    return;
                }
                BuildReportForTransmission(context, transmission, sqlProviderService, out pdfName, out pdfBytes);
            }
        }

        /// <summary>
        /// Renders the report for a ReportTransmission and, when a reports folder is configured,
        /// uploads it and adds the Drive metadata to transmission.FileMetadata. Nothing is saved
        /// here; the caller must insert or update and commit the transmission to keep that
        /// metadata.
        /// </summary>
        public static void BuildReportForTransmission(IUnitOfWork context, Transmission transmission, ISqlProviderService sqlProviderService, out string pdfName, out byte[] pdfBytes)
        {
            var reportTransmission = transmission as ReportTransmission;
            if (reportTransmission == null)
                throw new InvalidOperationException("The Transmission can't be converted to ReportTransmission");

            // A linked Destination entity takes priority: its type decides, and the value is its
            // Email for EMail and its Fax otherwise; without it, the target's own type and value
            // are used.
            var destination = transmission.Target.Destination;
            var destinationType = destination?.Type ?? transmission.Target.DestinationType;
            var destinationValue = destination == null
                ? transmission.Target.DestinationValue
                : destinationType == DestinationType.EMail
                    ? destination.Email
                    : destination.Fax;

            ReportFormat reportFormat;
            // Fax always gets a PDF; for other types the destination type's enum name must also be
            // a ReportFormat name, or an exception is thrown.
            if (destinationType == DestinationType.FAX)
                reportFormat = ReportFormat.Pdf;
            else if (!Enum.TryParse(destination?.Type.ToString() ?? transmission.Target.DestinationType.ToString(), out reportFormat))
                throw new Exception($"Invalid report format {destination?.Type}.");

            var reportType = reportTransmission.ReportType.ToString();
            var attentionTo = reportTransmission.Items.Attention;
            var attentionToComment = reportTransmission.Items.AttentionComment;

            // Name uses the report type and the current UTC time to the second, for example
            // ReportByOrder_yyyy_MM_dd_HH_mm_ss.pdf with the digits filled in.
            pdfName = $"{reportType}_{DateTime.UtcNow:yyyy_MM_dd_HH_mm_ss}.pdf";

            //Build Transmission Report
            var transmissionItems = reportTransmission.Items;
            // Pattern checks run in order, so an items object matching more than one type uses the
            // first branch that matches.
            if (transmissionItems is OrderStatisticsTransmissionItems orderStatisticsTransmissionItems)
            {
                pdfBytes = GetReportBytes(orderStatisticsTransmissionItems.GetOrderStatistic().ToList(), reportTransmission.ReportType, reportFormat, sqlProviderService, reportTransmission.CustomReportId, attentionTo, attentionToComment);
            }
            else if (transmissionItems is RequisitionTransmissionItems requisitionTransmissionItems)
            {
                pdfBytes = GetReportBytes(requisitionTransmissionItems.GetRequisitions().ToList(), reportTransmission.ReportType, reportFormat, sqlProviderService, reportTransmission.CustomReportId, attentionTo, attentionToComment);
            }
            else if (transmissionItems is AdditionalCopyTransmissionItems)
            {
                // Additional copies may be encrypted: the password comes from the first order
                // test's patient, and the field is chosen by ReportSetting.PasswordField.
                var setting = GetSetting<ReportSetting>(context);
                var passwordProtected = setting?.PasswordProtected ?? false;
                var field = setting?.PasswordField ?? string.Empty;
                var reportTest = reportTransmission.Items.GetOrderTests().ToList();
                var password = GetPasswordReportValuebyField(reportTest, field);
                var report = GetReportBytes(reportTest, reportTransmission.ReportType, reportFormat, sqlProviderService, reportTransmission.CustomReportId, attentionTo, attentionToComment);
                // With no ReportSetting row, passwordProtected is false and the report is sent
                // without a password.
                pdfBytes = passwordProtected ? SetReportPassword(report, password) : report;
            }
            else if (transmissionItems is OrderTransmissionItems orderTransmissionItems)
            {
                // An order-level report is built from order ids; any other report type on order
                // items falls back to the order-test list.
                if (reportTransmission.ReportType == ReportTypeEnum.ReportByOrder)
                {
                    pdfBytes = GetReportBytes(orderTransmissionItems.GetOrderIds().ToList(), ReportTypeEnum.ReportByOrder, reportFormat, sqlProviderService, reportTransmission.CustomReportId, attentionTo, attentionToComment);
                }
                else
                {
                    pdfBytes = GetReportBytes(reportTransmission.Items.GetOrderTests().ToList(), reportTransmission.ReportType, reportFormat, sqlProviderService, reportTransmission.CustomReportId, attentionTo, attentionToComment);
                }
            }
            else
            {
                pdfBytes = GetReportBytes(reportTransmission.Items.GetOrderTests().ToList(), reportTransmission.ReportType, reportFormat, sqlProviderService, reportTransmission.CustomReportId, attentionTo, attentionToComment);
            }

            //Attach report
            var reportPath = context.GetRepository<DocumentSetting>()
                                    .GetActives()
                                    .Select(m => m.ReportsPath)
                                    .FirstOrDefault();
            // Without a reports path the PDF is still returned through the out parameters, but no
            // Drive copy or metadata is created.
            if (string.IsNullOrEmpty(reportPath))
            {
                return;
            }
            // CreateMetadata returns null when the sender is SMTP, Drive is not configured, or the
            // upload fails; in those cases the transmission keeps no file reference.
            var metadata = CreateMetadata(sqlProviderService, reportPath, pdfName, pdfBytes);
            if (metadata != null)
            {
                transmission.FileMetadata.Add(metadata);
            }
        }

        /// <summary>
        /// Reuses the stored file when it can; the rebuild path inside GetReportForTransmission may
        /// add new metadata, which the Update and Commit then persist before the message is built.
        /// </summary>
        public static Message GetMessageFromExistingTransmission(IUnitOfWork context, Transmission transmission, ISqlProviderService sqlProviderService, string labName, MessagePriority priority)
		{
			GetReportForTransmission(context, transmission, sqlProviderService, out var pdfName, out var pdfBytes);

			context.Update(transmission);
			context.Commit(true);

			var setting = GetSetting<TransmissionSetting>(context);
			return GetTransmissionMessage(sqlProviderService, setting?.EmailSubject, transmission, pdfName, pdfBytes, labName, priority);
		}

		/// <summary>
		/// The report is built before Insert so that the new metadata entry is saved together with
		/// the transmission in one commit.
		/// </summary>
		public static Message GetMessageFromNewTransmission(IUnitOfWork context, Transmission transmission, ISqlProviderService sqlProviderService, string labName, MessagePriority priority)
		{
			BuildReportForTransmission(context, transmission, sqlProviderService, out var pdfName, out var pdfBytes);

			context.Insert(transmission);
			context.Commit(true);

			var setting = GetSetting<TransmissionSetting>(context);
			return GetTransmissionMessage(sqlProviderService, setting?.EmailSubject, transmission, pdfName, pdfBytes, labName, priority);
		}

		/// <summary>
		/// Same lookup pattern as the id-based BuildReportForTransmission: a missing transmission
		/// yields an empty name and null bytes.
		/// </summary>
		public static void GetReportForTransmission(int transmissionId, ISqlProviderService sqlProviderService, out string pdfName, out byte[] pdfBytes)
		{
			using (var context = sqlProviderService.Create())
			{
				var transmission = context.GetRepository<Transmission>().GetById(transmissionId);
				if (transmission == null)
				{
					pdfName = string.Empty;
					pdfBytes = null;
					return;
				}
				GetReportForTransmission(context, transmission, sqlProviderService, out pdfName, out pdfBytes);
			}
		}

		/// <summary>
		/// Only the first metadata entry is tried. If it is not Drive metadata or the download
		/// fails, the report is rebuilt, which requires a ReportTransmission whose items pass
		/// ValidTransmissionItems; otherwise an exception is thrown.
		/// </summary>
		public static void GetReportForTransmission(IUnitOfWork context, Transmission transmission, ISqlProviderService sqlProviderService, out string pdfName, out byte[] pdfBytes)
		{
			LISLogger.WriteInfoLog($"Getting report for transmission {transmission.Id}");

			var metadata = transmission.FileMetadata.FirstOrDefault() as TransmissionFileGooglestreamMetadata;
			if (metadata == null || !GetFileData(sqlProviderService, metadata.FileId, out pdfName, out pdfBytes))
			{
				LISLogger.WriteWarningLog("The transmission hasn't Metadata. Trying to build report.");
				var canBuild = transmission is ReportTransmission &&
							   ((ReportTransmission)transmission).Items.ValidTransmissionItems();
				if (!canBuild)
					throw new Exception($"Can't get the data related to transmission {transmission.Id}");

				BuildReportForTransmission(context, transmission, sqlProviderService, out pdfName, out pdfBytes);
			}
		}

		/// <summary>
		/// With no Drive metadata, the result holds at most one attachment produced by
		/// GetReportForTransmission. Otherwise there is one attachment per file that downloads
		/// successfully; failures are logged and skipped, so the list may be shorter than the
		/// metadata list or empty.
		/// </summary>
		public static IEnumerable<Attachment> GetAttachmentsForTransmission(IUnitOfWork context, Transmission transmission, ISqlProviderService sqlProviderService)
		{
			var result = new List<Attachment>();
			LISLogger.WriteInfoLog($"Getting attachments for transmission {transmission.Id}");
			var metadataItems = transmission.FileMetadata.OfType<TransmissionFileGooglestreamMetadata>().ToList();
			if (!metadataItems.Any())
			{
				GetReportForTransmission(context, transmission, sqlProviderService, out var _pdfName, out var _pdfBytes);
				if (_pdfBytes != null)
				{
					result.Add(new Attachment(_pdfName, _pdfBytes));
				}
				return result;
			}

			foreach (var metadata in metadataItems)
			{
				try
				{
					if (GetFileData(sqlProviderService, metadata.FileId, out var pdfName, out var pdfBytes))
					{
						result.Add(new Attachment(pdfName, pdfBytes));
					}
					else
					{
						LISLogger.WriteWarningLog($"Fail to get attachment from Drive. TransmissionId={transmission.Id}, FileId={metadata.FileId}");
					}
				}
				catch (Exception ex)
				{
					LISLogger.WriteErrorLog(ex);
					LISLogger.WriteWarningLog($"Error getting attachment from metadata. TransmissionId={transmission.Id}, FileId={metadata.FileId}");
				}
			}
			return result;
		}

		/// <summary>
		/// Opens its own unit of work; returns null when no TransmissionSetting row exists.
		/// </summary>
		public static TransmissionSetting GetTransmissionSetting(ISqlProviderService sqlProviderService)
		{
			if (sqlProviderService == null) throw new InvalidOperationException();
			using (var context = sqlProviderService.Create())
			{
				return GetSetting<TransmissionSetting>(context);
			}
		}

		#endregion [Get Atachment]

		#endregion [public methods]

		#region [private methods]

		/// <summary>
		/// Addresses ending in rcfax.com are fax gateways: they get an empty subject, and the body
		/// is either empty or the raw attention comment with no template. For a normal address, lab
		/// "Lab A" and attention "Dr. B" give "Report from Lab A - Attention to Dr. B" unless a
		/// configured subject is set. With no attention, the subject ends in a trailing space.
		/// </summary>
		private static Message CreateEmailMessage(ISqlProviderService sqlProviderService, string emailSubject, string destination, string pdfName, byte[] pdfBytes, string labName, string attentionTo, string attentionToComment, TransmissionScope transmissionScope)
		{
			LISLogger.WriteInfoLog("Creating MAIL message for destination:" + destination + " and file:" + pdfName + " form laboratory:" + labName);
			var isRCFaxDestination = destination.EndsWith("rcfax.com");
			var subject = isRCFaxDestination
				? string.Empty
				: (!string.IsNullOrEmpty(emailSubject)
						? emailSubject
						: "Report from "+ labName + " " + (string.IsNullOrEmpty(attentionTo)
						? string.Empty
						: "- Attention to " + attentionTo));
			// The resource template takes four arguments: a line break, the local time, and either
			// a second line break with the comment or two empty strings.
			var messageBody = string.IsNullOrEmpty(attentionToComment)
				? (isRCFaxDestination ? string.Empty : string.Format(Resources.email_unattendMsg, NewLine(), DateTime.Now, string.Empty, string.Empty))
				: (isRCFaxDestination ? attentionToComment : string.Format(Resources.email_unattendMsg, NewLine(), DateTime.Now, NewLine(), attentionToComment));
			// Password notice text is appended only for additional copies when the report setting
			// turns protection on; a configured text replaces the built-in one.
			if (transmissionScope == TransmissionScope.AdditionalCopy)
			{
				var setting = GetReportSetting(sqlProviderService);
				if (setting.PasswordProtected)
				{
					messageBody += setting.AdditionalCopyText ?? "Please note that this report is password protected, the password is your Date of Birth in the following format MMDDYYYY, use only numbers.";
				}
			}
			var result = new MailMessage(
				Guid.NewGuid(),
				subject,
				messageBody,
				new MailAddress(destination))
			{
				Priority = MessagePriority.Low,
				MailMessageScope = GetMailMessageScope(transmissionScope),
				LaboratoryName = labName
			};
			return result;
		}
		private static Message CreateFaxMessage(string destination, string labName, string attentionTo, string attentionToComment, TransmissionScope transmissionScope)
		{
			LISLogger.WriteInfoLog("Creating FAX message for destination:" + destination);

			var subject = string.Empty;
			var messageBody = string.IsNullOrEmpty(attentionToComment) ? string.Empty : attentionToComment;

			var faxNumber = destination + "@rcfax.com";
			var result = new MailMessage(
				Guid.NewGuid(),
				subject, // No subject needed for fax
				messageBody,
				new MailAddress(faxNumber))
			{
				Priority = MessagePriority.Low,
				MailMessageScope = GetMailMessageScope(transmissionScope),
				LaboratoryName = labName
			};
			return result;
		}
		/// <summary>
		/// One-to-one translation between the transmission and mail scope enums; a value with no
		/// case throws, so a new TransmissionScope member needs a case here.
		/// </summary>
		private static MailMessageScope GetMailMessageScope(TransmissionScope scope)
		{
			switch (scope)
			{
				case TransmissionScope.None:
					return MailMessageScope.Unknown;
				case TransmissionScope.General:
					return MailMessageScope.General;
				case TransmissionScope.AdditionalCopy:
					return MailMessageScope.AdditionalCopies;
				case TransmissionScope.Result:
					return MailMessageScope.Result;
				case TransmissionScope.PrintResult:
					return MailMessageScope.PrintResult;
				case TransmissionScope.Requisition:
					return MailMessageScope.Requisition;
				case TransmissionScope.Statistics:
					return MailMessageScope.Statistics;
				case TransmissionScope.Critical:
					return MailMessageScope.Critical;
				default:
					throw new ArgumentOutOfRangeException(nameof(scope), scope, null);
			}
		}

		/// <summary>
		/// folderId is the configured reports path, used as the Drive folder. The sender type is
		/// checked before the null checks, so SMTP setups skip the upload without validating the
		/// arguments.
		/// </summary>
		private static TransmissionFileMetadata CreateMetadata(ISqlProviderService sqlProviderService, string folderId, string fileName, byte[] content)
		{
			var senderType = GetTransmissionSetting(sqlProviderService).SenderType;
			if (senderType == MailSenderType.Smtp)
			{
				LISLogger.WriteInfoLog("The Mail Sender Type is SMTP, skipping Metadata creation");
				return null;
			}
			LISLogger.WriteInfoLog("Uploading file:" + fileName + " to DriveFolder: " + folderId);
			if (fileName == null) throw new ArgumentNullException(nameof(fileName));
			if (content == null) throw new ArgumentNullException(nameof(content));
			var document = new FileContent(fileName, content);
			var drive = GetDriveService(sqlProviderService);
			if (drive == null)
			{
				LISLogger.WriteWarningLog("The Drive Service is unavailable.");
				return null;
			}
			IFile file;
			try
			{
				// Upload errors are logged and swallowed so that building the report still
				// succeeds without a Drive copy.
				file = drive.UploadFile(folderId, document);
			}
			catch (Exception ex)
			{
				LISLogger.WriteErrorLog(ex);
				return null;
			}
			LISLogger.WriteInfoLog("SUCCESS: Uploading file:" + fileName + " to DriveFolder: " + folderId);
			// Created and last-modified times are both set to the upload time in UTC.
			var metadata = new TransmissionFileGooglestreamMetadata
			{
				FileId = file.Id,
				CreatedDate = DateTime.UtcNow,
				LastModifiedDate = DateTime.UtcNow
			};
			return metadata;
		}

		/// <summary>
		/// The Drive credential is the GoogleDriveKey bytes of the first DocumentSetting row,
		/// active or not; with no row or no key, null is returned and callers treat Drive as
		/// unavailable.
		/// </summary>
		private static IDriveService GetDriveService(ISqlProviderService sqlProviderService)
		{
			if (sqlProviderService == null) throw new InvalidOperationException();
			byte[] key;
			using (var uow = sqlProviderService.Create())
			{
				key = uow.GetRepository<DocumentSetting>().GetAll(false).FirstOrDefault()?.GoogleDriveKey;
				if (key == null)
				{
					LISLogger.WriteWarningLog("The DriverService hasn't key.");
					return null;
				}
			}
			// The unit of work is already disposed here; only the copied key array is used to
			// build the client.
			return GoogleDriveService.FromStream(new MemoryStream(key));
		}

		/// <summary>
		/// Returns false with an empty name and null bytes when Drive is unavailable or either call
		/// throws, so callers can fall back without catching exceptions. A null fileId still
		/// throws.
		/// </summary>
		private static bool GetFileData(ISqlProviderService sqlProviderService, string fileId, out string pdfName, out byte[] pdfBytes)
		{
			LISLogger.WriteInfoLog("Download file from Drive with Id " + fileId);
			if (fileId == null) throw new ArgumentNullException(nameof(fileId));
			var drive = GetDriveService(sqlProviderService);
			if (drive == null)
			{
				LISLogger.WriteWarningLog("The Drive Service is unavailable.");
				pdfName = string.Empty;
				pdfBytes = null;
				return false;
			}
			try
			{
				// Name and content are fetched in two separate calls; if the second call fails,
				// the name already read is discarded.
				pdfName = drive.GetFilename(fileId);
				pdfBytes = drive.DownloadBytes(fileId);
			}
			catch (Exception ex)
			{
				LISLogger.WriteErrorLog(ex);
				pdfName = string.Empty;
				pdfBytes = null;
				return false;
			}
			LISLogger.WriteInfoLog("SUCCESS: Downloading file from Drive with Id " + fileId);
			return true;
		}
		/// <summary>
		/// Uses only the first item's patient. In birth-date mode the date is written as two-digit
		/// month, two-digit day and four-digit year with no separators, and the patient code is
		/// used when that date is null. An empty list gives null.
		/// </summary>
		private static string GetPasswordReportValuebyField(IList<M2MOrderTest> data, string field)
		{
			if (field == FieldPatientBirthDay)
			{
				var dateTime = data.Select(t => t.Order.Patient.BirthDate).FirstOrDefault();
				return dateTime?.ToString("MMddyyyy") ?? data.Select(t => t.Order.Patient.Code).FirstOrDefault();
			}
			return data.Select(t => t.Order.Patient.Code).FirstOrDefault();
		}
		/// <summary>
		/// The owner parameters are added only when non-empty, before ConfigureFor and Build, so
		/// the template sees them during the build; the bytes come from ExportToPdf after Build.
		/// </summary>
		private static byte[] GetReportBytes<T>(IList<T> items, ReportTypeEnum reportType,
			ReportFormat reportFormat, ISqlProviderService sqlProviderService, int? customReport = null, string attentionTo = null,
			string attentionComment = null)
        {
            using (var report = ReportManager.Default.GetBuilderExpress<T>(reportType, reportFormat))
            {
                if (!string.IsNullOrEmpty(attentionTo))
                    report.AddOwnerParameter("AttentionTo", attentionTo);
                if (!string.IsNullOrEmpty(attentionComment))
                    report.AddOwnerParameter("AttentionComment", attentionComment);

                report.ConfigureFor(items, sqlProviderService, customReport, false);
                report.Build();
                return report.ExportToPdf();
            }
		}
		/// <summary>
		/// Like GetTransmissionSetting but for ReportSetting; the result is null when no row
		/// exists.
		/// </summary>
		private static ReportSetting GetReportSetting(ISqlProviderService sqlProviderService)
		{
			if (sqlProviderService == null) throw new InvalidOperationException();
			using (var uow = sqlProviderService.Create())
			{
				return GetSetting<ReportSetting>(uow);
			}
		}
		/// <summary>
		/// The key is the short type name, so the aliased TransmissionSetting and ReportSetting map
		/// to rows typed with exactly those names. Setting.Value holds UTF-8 JSON, and
		/// SingleOrDefault throws if two rows share a type.
		/// </summary>
		private static T GetSetting<T>(IUnitOfWork context)
		{
			var key = typeof(T).Name;
			var setting = context.GetRepository<Setting>()
								 .GetAll(false)
								 .SingleOrDefault(x => x.Type == key);
			if (setting == null) return default(T);

			var result = (T)JsonConvert.DeserializeObject(Encoding.UTF8.GetString(setting.Value), typeof(T));
			return result;
		}
		/// <summary>
		/// Defaults to HTML breaks for mail bodies; for example, a count of 2 gives two br tags in
		/// a row.
		/// </summary>
		private static string NewLine(int count = 1, bool isHtml = true)
		{
			var newLine = isHtml ? "<br />" : Environment.NewLine;
			return string.Concat(Enumerable.Repeat(newLine, count));
		}
		/// <summary>
		/// Encrypts with AES-256 using the same owner and user password. Printing and interaction
		/// stay allowed, data extraction is blocked, and modification is limited to document
		/// assembling. The input bytes are read, not changed, and a new array is returned.
		/// </summary>
		private static byte[] SetReportPassword(byte[] pdfBytes, string passWord)
		{
			using (var processor = new PdfDocumentProcessor())
			{
				using (var ms = new MemoryStream(pdfBytes))
				{
					processor.LoadDocument(ms);
					var options = new PdfEncryptionOptions();
					options.PrintingPermissions = PdfDocumentPrintingPermissions.Allowed;
					options.DataExtractionPermissions = PdfDocumentDataExtractionPermissions.NotAllowed;
					options.ModificationPermissions = PdfDocumentModificationPermissions.DocumentAssembling;
					options.InteractivityPermissions = PdfDocumentInteractivityPermissions.Allowed;
					options.OwnerPasswordString = passWord;
					options.UserPasswordString = passWord;
					options.Algorithm = PdfEncryptionAlgorithm.AES256;

					using (var output = new MemoryStream())
					{
						processor.SaveDocument(output, new PdfSaveOptions { EncryptionOptions = options });
						return output.ToArray();
					}
				}
			}
		}

		#endregion [private methods]

		/// <summary>
		/// Reads the integration from the first active SystemSetting; throws when there is none or
		/// it has no TransmissionSetting.
		/// </summary>
		internal static TransmissionIntegration GetTransmissionIntegration(IUnitOfWork context)
		{
			var transmissionSetting = context.GetRepository<SystemSetting>()
											 .GetActives()
											 .FirstOrDefault()
											 ?.TransmissionSetting;
			if (transmissionSetting == null)
				throw new InvalidOperationException("The Transmission Setting is not configured.");
			return transmissionSetting.Integration;
		}

		/// <summary>
		/// Resolves the destination the same way BuildReportForTransmission does, and requires a
		/// file name and bytes even for fax. Attention values stay null for transmissions that are
		/// not report transmissions.
		/// </summary>
		internal static Message GetTransmissionMessage(ISqlProviderService sqlProviderService, string subject, Transmission transmission, string pdfName, byte[] pdfBytes, string labName, MessagePriority priority)
		{
			LISLogger.WriteInfoLog($"Sending message for transmission with Id:{transmission.Id} and CorrelationId:{transmission.CorrelationId}");
			var destination = transmission.Target.Destination;
			var destinationType = destination?.Type ?? transmission.Target.DestinationType;
			var destinationValue = destination == null
				? transmission.Target.DestinationValue
				: destinationType == DestinationType.EMail
					? destination.Email
					: destination.Fax;
			var attentionTo = (transmission as ReportTransmission)?.Items.Attention;
			var attentionToComment = (transmission as ReportTransmission)?.Items.AttentionComment;
			if (pdfName == null) throw new ArgumentNullException(nameof(pdfName));
			if (pdfBytes == null) throw new ArgumentNullException(nameof(pdfBytes));
			Message result = null;
			// Only EMail and FAX are handled; any other destination type throws, so result is
			// never null after the switch.
			switch (destinationType)
			{
				case DestinationType.EMail:
					result = CreateEmailMessage(sqlProviderService, subject, destinationValue, pdfName, pdfBytes, labName, attentionTo, attentionToComment, transmission.Scope);
					break;
				case DestinationType.FAX:
					result = CreateFaxMessage(destinationValue, labName, attentionTo, attentionToComment, transmission.Scope);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			// The message id is replaced with the transmission's correlation id, overriding the
			// Guid set at creation, so the sent message can be matched back to its transmission.
			result.Id = transmission.CorrelationId;
			return result;
		}
	}
}
