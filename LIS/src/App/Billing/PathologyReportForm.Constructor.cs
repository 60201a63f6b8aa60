/*
 * Sets up the pathology report form: the private constructor builds the designer controls, creates
 * empty working lists and wires the spell checker to three dictionaries, a bundled word list, a
 * user word file beside the program and a per-user file under local application data. Each Load
 * method calls its Fetch counterpart, which opens an order service for currentPatient.OrderId,
 * copies the results into a list before the service is disposed, then keeps a projected copy on
 * currentPatient and returns it. Mail-merge helpers turn RTF template text plus a data source into
 * a merged document or plain text. The two Task methods move parts loading and template reading
 * onto worker threads. currentPatient must be set before any Load, Fetch, FillLabels or
 * FormatDocumentDate call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraRichEdit.Services;
using HtmlAgilityPack;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums.Pathology;
using MIVITIX.LIS.Cryptography;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using DevExpress.XtraRichEdit.Utils;
using LIS.Services;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings;
#pragma warning disable CA1416
namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        /// <summary>
        /// Each read asks RichEditor for HtmlText, so the HTML is exported again from the current
        /// editor content every time and reflects unsaved edits.
        /// </summary>
        public string ReportHtml
        {
            get
            {
                return RichEditor.HtmlText;
            }
        }

        /// <summary>
        /// InitializeComponent runs first so the designer-created controls such as RichEditor exist
        /// before InitializeSpellChecker attaches the checker and its menu to them.
        /// </summary>
        private PathologyReportForm()
        {
            InitializeComponent();
            clientFieldNames = new List<string>();
            collectedNotes = new List<string>();
            InitializeSpellChecker();
        }

        /// <summary>
        /// Backed by currentFilePath; only code inside this class can change it.
        /// </summary>
        public string ReportName
        {
            get
            {
                return currentFilePath;
            }
            private set
            {
                currentFilePath = value;
            }
        }



        /// <summary>
        /// Builds a per-user path under LocalApplicationData; EnsureCustomDictionaryPath treats the
        /// whole combined path as a folder and places spellCheck.txt inside it.
        /// </summary>
        private string GetDataFolder()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                @"Ralrilio Computer",
                @"Mivitix.LIS",
                @"local_dictionary.txt");
        }

        private string EnsureCustomDictionaryPath()
        {
            var spellCheckFileFolder = GetDataFolder();

            // CreateDirectory also creates any missing parent folders and does nothing if the
            // folder already exists, so repeated form openings are harmless.
            var spellCheckerDirectory = Directory.CreateDirectory(spellCheckFileFolder);

            var fileName = Path.Combine(spellCheckFileFolder, "spellCheck.txt");
            if (File.Exists(fileName))
            {
                return fileName;
            }

            // An empty file is written on first use so the local custom dictionary is always given
            // a path that exists; an existing file is never overwritten, keeping words added
            // earlier.
            File.WriteAllText(fileName, string.Empty);

            return fileName;
        }

        private void InitializeSpellChecker()
        {
            var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

            var appDomainDir = AppDomain.CurrentDomain.BaseDirectory;

            //clear default dictionary
            spellChecker.Dictionaries.Clear();

            // The ISpell dictionary pairs a .dic word list with a .aff affix-rule file, both
            // resolved relative to the program's base directory, so the form depends on those
            // files shipping beside the executable.
            var medicalWordsDictionary = new SpellCheckerISpellDictionary(
                Path.Combine(appDomainDir.ToString(), "Dictionaries_BAK/en-US.dic"),
                Path.Combine(appDomainDir.ToString(), "Dictionaries_BAK/en-US.aff"),
                culture);

            spellChecker.Dictionaries.Add(medicalWordsDictionary);

            //add user own words
            var spellCheckerDictionary = new SpellCheckerCustomDictionary(
                Path.Combine(appDomainDir.ToString(), "UserDictionaries/en-US_User.dic"),
                culture);


            spellChecker.Dictionaries.Add(spellCheckerDictionary);
            
            // Third dictionary, kept per user; it is added after the bundled and shared user
            // dictionaries, so all three are consulted together.
            var localSpellCheckDictionary = new SpellCheckerCustomDictionary(
                EnsureCustomDictionaryPath(),
                culture);
            
            spellChecker.Dictionaries.Add(localSpellCheckDictionary);

            // Making the form the parent container, together with CheckControlsInParentContainer,
            // lets as-you-type checking reach editors hosted on this form rather than one control
            // only.
            spellChecker.ParentContainer = this;



            spellChecker.CheckAsYouTypeOptions.CheckControlsInParentContainer = true;

            // The setting is read once per form construction, so changing it affects only forms
            // opened afterwards; when SpellCheck is off, checking runs only on request and the
            // editor's spelling context menu is hidden.
            var textEditorSetting = SettingsStore.LoadSetting<TextEditorSetting>();
            if (textEditorSetting.SpellCheck)
            {
                spellChecker.SpellCheckMode = SpellCheckMode.AsYouType;
                spellChecker.SetShowSpellCheckMenu(RichEditor, true);
            }
            else
            {
                spellChecker.SpellCheckMode = SpellCheckMode.OnDemand;
                spellChecker.SetShowSpellCheckMenu(RichEditor, false);
            }

        }

        /// <summary>
        /// AsQueryable wraps the already-materialized list, so the AutoMapper projection runs in
        /// memory; the new list replaces currentPatient.Diagnoses and the same instance is
        /// returned.
        /// </summary>
        private IEnumerable<DiagnosisControlModel> LoadDiagnoses()
        {
            var diagnoses = FetchDiagnoses();
            currentPatient.Diagnoses = diagnoses
                                      .AsQueryable()
                                      .ProjectTo<DiagnosisControlModel>(
                                          LIS.Automapper.LISMapper.Instance.ConfigurationProvider)
                                      .ToList();
            return currentPatient.Diagnoses;
        }

        /// <summary>
        /// Keeps only the full medication name of each row; duplicates and order from the service
        /// are preserved, and an empty result leaves an empty list on currentPatient.
        /// </summary>
        private IEnumerable<string> LoadMedications()
        {
            var medications = FetchMedications();
            currentPatient.Medications = medications
                                          .Select(t => t.FullMedicationName)
                                          .ToList();
            return currentPatient.Medications;
        }

        private IEnumerable<string> LoadAdditionalFees()
        {
            var additionalFees = FetchAdditionalFees();
            // Same pattern as the other Load methods: fee names only, stored on currentPatient and
            // returned.
            currentPatient.AddtionalFees = additionalFees.Select(t => t.FeeName)
                                                .ToList();
            return currentPatient.AddtionalFees;
        }

        private IEnumerable<string> LoadSpecimens()
        {
            var specimens = FetchSpecimens();
            currentPatient.SpecimenCollected = specimens.Select(t => t.Name)
                                                    .ToList();
            return currentPatient.SpecimenCollected;
        }

        private IEnumerable<string> LoadCollectionSites()
        {
            var collectionSites = FetchCollectionSites();
            currentPatient.CollectionSites = collectionSites
                                            .Select(t => t.Name)
                                            .ToList();
            return currentPatient.CollectionSites;
        }

        /// <summary>
        /// Life stages are reduced to their Code values, not names.
        /// </summary>
        private IEnumerable<string> LoadLifeStages()
        {
            var lifeStages = FetchLifeStages();
            currentPatient.LifeStages = lifeStages
                                            .Select(t => t.Code)
                                            .ToList();
            return currentPatient.LifeStages;
        }

        private void FillLabels()
        {
            clientNameLabel.Text = currentPatient.ClientName;
            orderCollectionDateLabel.Text = currentPatient.PatientName;
            // The birth date goes through DateHelper.ToShortDate rather than a raw ToString, so
            // its formatting rules apply to the label.
            birthDateLabel.Text = DateHelper.ToShortDate(currentPatient.PatientBirthDate);
            caseIdLabel.Text = currentPatient.CaseId;
            orderCodeLabel.Text = currentPatient.TestName;
        }


        /// <summary>
        /// This method replaces all the variables with their values
        /// </summary>
        private IRichEditDocumentServer MailMergeDocument(string text, IEnumerable dataSource)
        {
            using (var wordProcessor = new RichEditDocumentServer())
            {
                // The text is encoded as UTF-8 and loaded as RTF, so callers must pass RTF markup,
                // not plain or HTML text.
                using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                {
                    wordProcessor.LoadDocument(stream, DocumentFormat.Rtf);
                    wordProcessor.Options.MailMerge.DataSource = dataSource;

                    // The destination server is outside any using block because it is handed back
                    // to the caller, who owns and must dispose it; the source server is disposed
                    // once the merge has filled it.
                    IRichEditDocumentServer destinationDocumentServer = new RichEditDocumentServer();
                    wordProcessor.MailMerge(destinationDocumentServer.Document);

                    return destinationDocumentServer;
                }
            }
        }

        /// <summary>
        /// Same merge as MailMergeDocument, but only the merged plain text is returned, so all
        /// formatting and images are lost.
        /// </summary>
        private string MailMergeToText(string text, IEnumerable dataSource)
        {
            using (var wordProcessor = new RichEditDocumentServer())
            {
                using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                {
                    wordProcessor.LoadDocument(stream, DocumentFormat.Rtf);
                    wordProcessor.Options.MailMerge.DataSource = dataSource;

                    IRichEditDocumentServer destinationDocumentServer = new RichEditDocumentServer();
                    wordProcessor.MailMerge(destinationDocumentServer.Document);

                    return destinationDocumentServer.Text;
                }
            }
        }

        private string FormatDocumentDate(PathologyTemplateDocVariables pathologyTemplate, string dateFormat)
        {
            // NowDate and OrderDateTime are formatted with ToString directly, while collection,
            // receive and birth dates go through DateHelper.ToFormattedString; any other template
            // variable yields an empty string.
            switch (pathologyTemplate)
            {
                case PathologyTemplateDocVariables.NowDate:
                    return DateTime.Now.ToString(dateFormat);
                case PathologyTemplateDocVariables.OrderDateTime:
                    return currentPatient.OrderDateTime.ToString(dateFormat);
                case PathologyTemplateDocVariables.CollectionDate:
                    return DateHelper.ToFormattedString(currentPatient.CollectionDateTime, dateFormat);
                case PathologyTemplateDocVariables.ReceiveDate:
                    return DateHelper.ToFormattedString(currentPatient.ReceivedDateTime, dateFormat);
                case PathologyTemplateDocVariables.PatientDOB:
                    return DateHelper.ToFormattedString(currentPatient.PatientBirthDate, dateFormat);
            }

            return string.Empty;
        }

        /// <summary>
        /// Parts are inserted with images (the true argument) into a throwaway in-memory document,
        /// and RtfText is read before the server is disposed.
        /// </summary>
        private string BuildRtf(IList<PathologyPartDTO> parts)
        {
            using (var facade = new RichEditDocumentServer())
            {
                InsertPartsWithImages(parts, true, facade.Document);
                return facade.RtfText;
            }
        }

        /// <summary>
        /// Fetches every specimen part of the current order test (LoadPathologyParts) on a
        /// worker thread; the service is disposed before the task completes.
        /// </summary>
        private Task<List<PathologyPartDTO>> LoadPartsAsync()
        {
            // LoadPathologyParts runs on a thread-pool thread, so anything it does must avoid
            // touching form controls; the caller receives the list when the task completes.
            return Task.Run(
                () =>
                    {
                        var parts = LoadPathologyParts();

                        return parts;
                    });
        }

        /// <summary>
        /// ToList runs inside the using block so the query finishes while the service is still
        /// alive; returning a lazy sequence would enumerate it after disposal. Every Fetch method
        /// creates its own service instance per call.
        /// </summary>
        private IEnumerable<DiagnosisControlDTO> FetchDiagnoses()
        {
            using (var service = GlobalConfiguration.Current.Services
                                                     .Get<IProviderService>().Create<OrderServices>())
            {
                return service.GetDiagnosis(currentPatient.OrderId).ToList();
            }
        }

        private IEnumerable<M2MOrderMedicationDTO> FetchMedications()
        {
            using (var service = GlobalConfiguration.Current.Services
                                                     .Get<IProviderService>().Create<OrderServices>())
            {
                // Same pattern: a fresh OrderServices instance, queried by the current order id
                // and disposed after the list is built.
                return service.GetMedications(currentPatient.OrderId).ToList();
            }
        }

        private IEnumerable<AdditionalFeeOrderDTO> FetchAdditionalFees()
        {
            using (var service = GlobalConfiguration.Current.Services
                                                     .Get<IProviderService>().Create<OrderServices>())
            {
                return service.GetAdditionalFees(currentPatient.OrderId).ToList();
            }
        }

        private IEnumerable<OrderSpecimenDTO> FetchSpecimens()
        {
            using (var service = GlobalConfiguration.Current.Services
                                                     .Get<IProviderService>().Create<OrderServices>())
            {
                // GetSpeciments is the service's method name as it stands; results are copied
                // before disposal like the other fetches.
                return service.GetSpeciments(currentPatient.OrderId).ToList();
            }
        }

        private IEnumerable<CollectionSiteDTO> FetchCollectionSites()
        {
            using (var service = GlobalConfiguration.Current.Services
                                                     .Get<IProviderService>().Create<OrderServices>())
            {
                return service.GetCollectionSites(currentPatient.OrderId).ToList();
            }
        }

        private IEnumerable<LifeStageDTO> FetchLifeStages()
        {
            using (var service = GlobalConfiguration.Current.Services
                                                     .Get<IProviderService>().Create<OrderServices>())
            {
                // Life-stage rows come back as DTOs; LoadLifeStages reduces them to codes.
                return service.GetLifeStages(currentPatient.OrderId).ToList();
            }
        }

        /// <summary>
        /// Reads the stored template document by id on a worker thread and disposes the service
        /// when done.
        /// </summary>
        private Task<byte[]> RenderPdfAsync(int templateId)
        {
            // The task result is exactly what GetTemplate returns for templateId; no PDF
            // conversion happens in this method, and the service is disposed on the worker thread
            // after the read.
            var signatureImgData = Task.Run(
                                       () =>
                                           {
                                               using (var templateSvc = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                       .Create<MIVITIX.Core.BusinessLogic.Services.Results.Pathology.PathologyService>())
                                               {
                                                   return templateSvc.GetTemplate(templateId);
                                               }
                                           });

            return signatureImgData;
        }
    }
}
#pragma warning restore CA1416
