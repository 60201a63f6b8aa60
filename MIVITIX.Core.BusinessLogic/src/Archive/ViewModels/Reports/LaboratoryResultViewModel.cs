using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{

    [Obsolete("This wont be used anymore.", false)]
    public class LaboratoryResultViewModel
    {
        #region Private constants
            private const string NACptCode = "N/A";
        #endregion

        private string _clientPhone;
        private string _clientFax;
        private string _patientPhone;
        internal bool _isPending;
        internal string _toxicologyVerificationValue;
        internal string _reportAs;
        internal string _cutOff;

        #region Properties
            #region Order
                #region Patients

                /// <summary>
                /// Gets the order identifier.
                /// </summary>
                /// <value>
                /// The order identifier.
                /// </value>
                public int Id { get; set; }

                /// <summary>
                /// Gets the patient identifier.
                /// </summary>
                /// <value>
                /// The patient identifier.
                /// </value>
                public int PatientId { get; private set; }

                /// <summary>
                /// Gets the patient code.
                /// </summary>
                /// <value>
                /// The patient code.
                /// </value>
                public string PatientCode { get; private set; }

                /// <summary>
                /// Gets the name of the patient.
                /// </summary>
                /// <value>
                /// The name of the patient.
                /// </value>
                public string PatientFullName { get; private set; }

                /// <summary>
                /// Gets or sets the patient date of birth.
                /// </summary>
                /// <value>
                /// The patient date of birth.
                /// </value>
                private DateTime? _PatientDOB { get; set; }

                /// <summary>
                /// Gets the patient date of birth format.
                /// </summary>
                /// <value>
                /// The patient date of birth format.
                /// </value>
                public string PatientDOBFormat
                {
                    get
                    {
                        if (!_PatientDOB.HasValue)
                        {
                            return string.Empty;
                        }

                        return _PatientDOB.Value.ToString("MM/dd/yyyy");
                    }
                }

                /// <summary>
                /// Gets the name of the unit.
                /// </summary>
                /// <value>
                /// The name of the unit.
                /// </value>
                public string UnitName { get; private set; }

                /// <summary>
                /// Gets the name of the room.
                /// </summary>
                /// <value>
                /// The name of the room.
                /// </value>
                public string RoomName { get; private set; }

                /// <summary>
                /// Gets the patient full address.
                /// </summary>
                /// <value>
                /// The patient full address.
                /// </value>
                public string PatientFullAddress { get; private set; }

                /// <summary>
                /// Gets the patient room and bed.
                /// </summary>
                /// <value>
                /// The patient room and bed.
                /// </value>
                public string PatientRoomAndBed { get; private set; }

                /// <summary>
                /// Gets the patient phone.
                /// </summary>
                /// <value>
                /// The patient phone.
                /// </value>
                public string PatientPhone
                {
                    get
                    {
                        if (!string.IsNullOrEmpty(_patientPhone))
                        {
                            return _patientPhone.MaskedPhoneOrFax();
                        }
                        return string.Empty;
                    }
                }

                /// <summary>
                /// Gets the patient gender.
                /// </summary>
                /// <value>
                /// The patient gender.
                /// </value>
                public string PatientGender { get; private set; }
                #endregion

                #region Client
                /// <summary>
                /// Gets the name of the client.
                /// </summary>
                /// <value>
                /// The name of the client.
                /// </value>
                public string ClientName { get; private set; }

                /// <summary>
                /// Gets the client code.
                /// </summary>
                /// <value>
                /// The client code.
                /// </value>
                public string ClientCode { get; private set; }

                /// <summary>
                /// Gets the client phone.
                /// </summary>
                /// <value>
                /// The client phone.
                /// </value>
                public string ClientPhone
                {
                    get
                    {
                        if (!string.IsNullOrEmpty(_clientPhone))
                        {
                            return _clientPhone.MaskedPhoneOrFax();
                        }
                        return string.Empty;
                    }
                }

                /// <summary>
                /// Gets the name of the patient primary physician.
                /// </summary>
                /// <value>
                /// The name of the patient primary physician.
                /// </value>
                public string PatientPrimaryPhysicianName { get; private set; }
                
                /// <summary>
                /// Gets the client fax.
                /// </summary>
                /// <value>
                /// The client fax.
                /// </value>
                public string ClientFax
                {
                    get
                    {
                        if (!string.IsNullOrEmpty(_clientFax))
                        {
                            return _clientFax.MaskedPhoneOrFax();
                        }
                        return string.Empty;
                    }
                }
                
                /// <summary>
                /// Gets the client address.
                /// </summary>
                /// <value>
                /// The client address.
                /// </value>
                public string ClientAddress { get; private set; }

                /// <summary>
                /// Gets the client identifier.
                /// </summary>
                /// <value>
                /// The client identifier.
                /// </value>
                public int ClientId { get; private set; }
                #endregion

                #region Misc

                /// <summary>
                /// Gets or sets the order.
                /// </summary>
                /// <value>
                /// The order.
                /// </value>
                public int OrderId { get; set; }

                /// <summary>
                /// Gets or sets the order code.
                /// </summary>
                /// <value>
                /// The order code.
                /// </value>
                public string OrderCode { get; private set; }


                /// <summary>
                /// Gets the name of the collected by.
                /// </summary>
                /// <value>
                /// The name of the collected by.
                /// </value>
                public string CollectedBy { get; private set; }

                /// <summary>
                /// Gets the collection sites display text.
                /// </summary>
                /// <value>
                /// The collection sites display text.
                /// </value>
                public string CollectionSitesDisplayText { get; private set; }

                /// <summary>
                /// Gets or sets the collection date.
                /// </summary>
                /// <value>
                /// The collection date.
                /// </value>
                public DateTime? CollectionDate { get; set; }

                /// <summary>
                /// Gets the collection date format.
                /// </summary>
                /// <value>
                /// The collection date format.
                /// </value>
                public string CollectionDateFormat
                {
                    get
                    {
                        if (!CollectionDate.HasValue)
                            return string.Empty;

                        return CollectionDate.Value.ToString("MM/dd/yyyy");
                    }
                }

                public string CollectionDateLongFormat
                {
                    get
                    {
                        if (!CollectionDate.HasValue)
                            return string.Empty;

                        // The time is shown only when it is not exactly midnight to the minute. A
                        // date-only value gives an empty string here rather than the short date.
                        if (CollectionDate.Value.Hour != 0 || CollectionDate.Value.Minute != 0)
                            return CollectionDate.Value.ToString("MM/dd/yyyy hh:mm tt");

                        return string.Empty;
                    }
                }

                /// <summary>
                /// Gets or sets the received date.
                /// </summary>
                /// <value>
                /// The received date.
                /// </value>
                private DateTime? _ReceivedDate { get; set; }

                /// <summary>
                /// Gets the received date format.
                /// </summary>
                /// <value>
                /// The received date format.
                /// </value>
                public string ReceivedDateFormat
                {
                    get
                    {
                        if (!_ReceivedDate.HasValue)
                            return string.Empty;

                        return _ReceivedDate.Value.ToString("MM/dd/yyyy");
                    }
                }

                /// <summary>
                /// Gets or sets the reported.
                /// </summary>
                /// <value>
                /// The reported.
                /// </value>
                private DateTime? _Reported { get; set; }

                /// <summary>
                /// Gets the reported format.
                /// </summary>
                /// <value>
                /// The reported format.
                /// </value>
                public string ReportedFormat
                {
                    get
                    {
                        if (!_Reported.HasValue)
                            return string.Empty;

                        return _Reported.Value.ToString("MM/dd/yyyy");
                    }
                }

                /// <summary>
                /// Gets the report comment.
                /// </summary>
                /// <value>
                /// The report comment.
                /// </value>
                public string ReportComment { get; private set; }

                /// <summary>
                /// Gets the additional copies.
                /// </summary>
                /// <value>
                /// The additional copies.
                /// </value>
                public string AdditionalCopies { get; private set; }


                /// <summary>
                /// Gets the order status.
                /// </summary>
                /// <value>
                /// The order status.
                /// </value>
                public OrderStatus StatusValue { get; private set; }

                /// <summary>
                /// Gets a value indicating whether this instance holds no tests.
                /// </summary>
                /// <value>
                ///   <c>true</c> if this instance holds no tests; otherwise, <c>false</c>.
                /// </value>
                public bool NotTests { get; private set; }

                /// <summary>
                /// Gets the order date.
                /// </summary>
                /// <value>
                /// The order date.
                /// </value>
                public DateTime OrderDate { get; private set; }

                /// <summary>
                /// Gets or sets the released date.
                /// </summary>
                /// <value>
                /// The released date.
                /// </value>
                private DateTime? _ReleasedDate { get; set; }

                /// <summary>
                /// Gets the released date format.
                /// </summary>
                /// <value>
                /// The released date format.
                /// </value>
                public string ReleasedDateFormat
                {
                    get
                    {
                        if (!_ReleasedDate.HasValue)
                            return string.Empty;

                        return _ReleasedDate.Value.ToString("MM/dd/yyyy");
                    }
                }

                /// <summary>
                /// Gets the pending results.
                /// </summary>
                /// <value>
                /// The pending results.
                /// </value>
                public string PendingResults { get; private set; }

                /// <summary>
                /// Gets the tests first level.
                /// </summary>
                /// <value>
                /// The tests first level.
                /// </value>
                public string TestsFirstLevel { get; private set; }

                /// <summary>
                /// Gets or sets the cancellation reason
                /// </summary>
                public string cancellationReason { get; private set; }

                #endregion

            #endregion

            #region Test
                /// <summary>
                /// Gets the test identifier.
                /// </summary>
                /// <value>
                /// The test identifier.
                /// </value>
                public int TestId { get; private set; }

                /// <summary>
                /// Gets the test code.
                /// </summary>
                /// <value>
                /// The test code.
                /// </value>
                public string TestCode { get; private set; }

                /// <summary>
                /// Gets the name of the group test.
                /// </summary>
                /// <value>
                /// The name of the group test.
                /// </value>
                public string GroupTestName { get; private set; }

                /// <summary>
                /// Gets the name of the parent test.
                /// </summary>
                /// <value>
                /// The name of the parent test.
                /// </value>
                public string ParentTestName { get; private set; }

                /// <summary>
                /// Gets the short name of the test.
                /// </summary>
                /// <value>
                /// The short name of the test.
                /// </value>
                public string TestShortName { get; private set; }
                public string Result { get; private set; }
                public string PreviousResult1 { get; set; }
                public string PreviousResult2 { get; set; }
                public string PreviousResult3 { get; set; }
                public string PreviousResult4 { get; set; }
                public string PreviousCollectionDate1 { get; set; }
                public string PreviousCollectionDate2 { get; set; }
                public string PreviousCollectionDate3 { get; set; }
                public string PreviousCollectionDate4 { get; set; }

                /// <summary>
                /// Gets or sets a value indicating whether this instance is abnormal result.
                /// </summary>
                /// <value>
                ///   <c>true</c> if this instance is abnormal result; otherwise, <c>false</c>.
                /// </value>
                public bool IsAbnormalResult { get; set; }

                /// <summary>
                /// Gets or sets a value indicating whether [abnormal group].
                /// </summary>
                /// <value>
                ///   <c>true</c> if [abnormal group]; otherwise, <c>false</c>.
                /// </value>
                public bool AbnormalGroup { get; set; }

                /// <summary>
                /// Gets or sets a value indicating whether [hide comments].
                /// </summary>
                /// <value>
                ///   <c>true</c> if [hide comments]; otherwise, <c>false</c>.
                /// </value>
                public bool HideComments { get; set; }

                /// <summary>
                /// Gets the micro flag.
                /// </summary>
                /// <value>
                /// The micro flag.
                /// </value>
                public string MicroFlag { get; private set; }
                #endregion

                #region Others

                /// <summary>
                /// Gets the ordering physician.
                /// </summary>
                /// <value>
                /// The ordering physician.
                /// </value>
                public string OrderingPhysician { get; private set; }

                /// <summary>
                /// Gets the work sheet identifier.
                /// </summary>
                /// <value>
                /// The work sheet identifier.
                /// </value>
                public int? WorkSheetID { get; private set; }

                /// <summary>
                /// Gets or sets the work sheet sort.
                /// </summary>
                /// <value>
                /// The work sheet sort.
                /// </value>
                public int WorkSheetSort { get; set; }

                /// <summary>
                /// Gets or sets the name of the work sheet.
                /// </summary>
                /// <value>
                /// The name of the work sheet.
                /// </value>
                public string WorkSheetName { get; set; }

                /// <summary>
                /// Gets the M2M order test status.
                /// </summary>
                /// <value>
                /// The test status.
                /// </value>
                protected TestStatus TestStatus { get; set; }

                #endregion
                /// <summary>
                /// Gets or sets the line comment.
                /// </summary>
                /// <value>
                /// The line comment.
                /// </value>
                public int LineComment { get; set; }

                /// <summary>
                /// Gets the result comment.
                /// </summary>
                /// <value>
                /// The result comment.
                /// </value>
                public string ResultComment { get; set; }

                /// <summary>
                /// Gets the group test order.
                /// </summary>
                /// <value>
                /// The group test order.
                /// </value>
                public int GroupTestOrder { get; private set; }

                /// <summary>
                /// Gets a value indicating whether this instance is micro.
                /// </summary>
                /// <value>
                ///   <c>true</c> if this instance is micro; otherwise, <c>false</c>.
                /// </value>
                public int IsMicro { get; private set; }

                /// <summary>
                /// Gets the test sort.
                /// </summary>
                /// <value>
                /// The test sort.
                /// </value>
                public int TestSort { get; private set; }


            public string ResultReportComment { get; set; }

            /// <summary>
            /// Gets the m2 moganism comment.
            /// </summary>
            /// <value>
            /// The m2 moganism comment.
            /// </value>
            public string M2MOrganismComment { get; private set; }


            /// <summary>
            /// Gets a value indicating whether this <see cref="LaboratoryResultViewModel"/> is released.
            /// </summary>
            /// <value>
            ///   <c>true</c> if released; otherwise, <c>false</c>.
            /// </value>
            public bool Released { get; private set; }

            /// <summary>
            /// Gets a value indicating whether this <see cref="LaboratoryResultViewModel"/> is released.
            /// </summary>
            /// <value>
            ///   <c>true</c> if released; otherwise, <c>false</c>.
            /// </value>
            public virtual bool ReleasedValue
            {
                get { return Released; }
            }

            /// <summary>
            /// Gets a value indicating whether this instance is preliminary released.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is preliminary released; otherwise, <c>false</c>.
            /// </value>
            public bool PreliminaryReleased { get; private set; }


            /// <summary>
            /// Gets the flag short name.
            /// </summary>
            /// <value>
            /// The flag short name.
            /// </value>
            public string FlagShortName
            {
                get
                {
                    if (!string.IsNullOrEmpty(Flag))
                    {
                        // The short flag is "C" plus the first letter of the rest of the flag when
                        // the flag contains "CRITICAL", and just the first letter otherwise.
                        // "CRITICAL HIGH" gives "CH" and "LOW" gives "L". Because it reads Flag, the
                        // result is empty while the test is pending or cancelled.
                        var rest = Flag.Replace("CRITICAL", string.Empty).Trim();
                        return Flag.Contains("CRITICAL") ? "C" + (rest.Length > 0 ? rest : Flag).Substring(0, 1) : Flag.Substring(0, 1);
                    }
                    return Flag;
                }
            }

            /// <summary>
            /// Gets or sets the type of the result.
            /// </summary>
            /// <value>
            /// The type of the result.
            /// </value>
            public ResultType ResultType { get; set; }


            /// <summary>
            /// Gets or sets the type of the test.
            /// </summary>
            /// <value>
            /// The type of the test.
            /// </value>
            public TestType TestType { get; set; }

            public bool IsPanel { get; set; }

            /// <summary>
            /// Gets a value indicating whether this order is cancelled.
            /// </summary>
            /// <value>
            /// true if canceled; otherwise, false.
            /// </value>
            internal bool Canceled { get; set; }




            /// <summary>
            /// Gets or sets a value indicating whether this instance has its test cancelled.
            /// </summary>
            /// <value>
            /// <c>true</c> if this instance has its test cancelled; otherwise, <c>false</c>.
            /// </value>
            public bool TestCancelled { get; set; }

            /// <summary>
            /// Gets or sets the status category order.
            /// </summary>
            /// <value>
            /// The status category order.
            /// </value>
            public string StatusCategoryOrder { get; set; }

            #region Microbiology

            /// <summary>
            /// Gets the microbiology interpretation.
            /// </summary>
            /// <value>
            /// The microbiology interpretation.
            /// </value>
            public string MicrobiologyInterpretationType { get; private set; }

            /// <summary>
            /// Gets the name of the antibiotic.
            /// </summary>
            /// <value>
            /// The name of the antibiotic.
            /// </value>
            public string AntibioticName { get; private set; }

            /// <summary>
            /// Gets the antibiotic identifier.
            /// </summary>
            /// <value>
            /// The antibiotic identifier.
            /// </value>
            public int AntibioticId { get; private set; }

            /// <summary>
            /// Gets the mic.
            /// </summary>
            /// <value>
            /// The mic.
            /// </value>
            public string Mic { get; private set; }

            /// <summary>
            /// Gets the name of the organism.
            /// </summary>
            /// <value>
            /// The name of the organism.
            /// </value>
            public string OrganismName { get; private set; }

            /// <summary>
            /// Gets the organism identifier.
            /// </summary>
            /// <value>
            /// The organism identifier.
            /// </value>
            public int OrganismId { get; private set; }

            /// <summary>
            /// Gets the organism comment.
            /// </summary>
            /// <value>
            /// The organism comment.
            /// </value>
            public string OrganismComment { get; private set; }

            /// <summary>
            /// Gets the name of the culture quantity.
            /// </summary>
            /// <value>
            /// The name of the culture quantity.
            /// </value>
            public string CultureQuantityName { get; private set; }

            /// <summary>
            /// Gets the culture quantity identifier.
            /// </summary>
            /// <value>
            /// The culture quantity identifier.
            /// </value>
            public int CultureQuantityId { get; private set; }

            /// <summary>
            /// Gets the comment final result.
            /// </summary>
            /// <value>
            /// The comment final result.
            /// </value>
            public string CommentFinalResult { get; private set; }

            /// <summary>
            /// Gets the sources.
            /// </summary>
            /// <value>
            /// The sources.
            /// </value>
            public string Sources { get; private set; }

            /// <summary>
            /// Gets the antibiotic sensitive.
            /// </summary>
            /// <value>
            /// The antibiotic sensitive.
            /// </value>
            public string AntibioticSensitive { get; private set; }

            /// <summary>
            /// Gets the antibiotic resistant.
            /// </summary>
            /// <value>
            /// The antibiotic resistant.
            /// </value>
            public string AntibioticResistant { get; private set; }

            /// <summary>
            /// Gets the antibiotic intermediate.
            /// </summary>
            /// <value>
            /// The antibiotic intermediate.
            /// </value>
            public string AntibioticIntermediate { get; private set; }

            /// <summary>
            /// Gets the preliminary result comment.
            /// </summary>
            /// <value>
            /// The preliminary result comment.
            /// </value>
            public string PreliminaryResultComment { get; private set; }

            /// <summary>
            /// Gets the final result comment.
            /// </summary>
            /// <value>
            /// The final result comment.
            /// </value>
            public string FinalResultComment { get; private set; }

            /// <summary>
            /// Gets a value indicating whether this instance has find ings.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance has find ings; otherwise, <c>false</c>.
            /// </value>
            public bool Hasfindings { get; private set; }

            /// <summary>
            /// Gets the name of the finding.
            /// </summary>
            /// <value>
            /// The name of the finding.
            /// </value>
            public string FindingName { get; private set; }

            /// <summary>
            /// Gets the finding id.
            /// </summary>
            /// <value>
            /// The finding id.
            /// </value>
            public int FindingId { get; private set; }

            /// <summary>
            /// Gets the micro collection sites display text.
            /// </summary>
            /// <value>
            /// The micro collection sites display text.
            /// </value>
            public string MicroCollectionSitesDisplayText { get; private set; }
            #endregion

            /// <summary>
            /// Gets or sets the clinical range comment.
            /// </summary>
            /// <value>
            /// The clinical range comment.
            /// </value>
            public string ClinicalRangeComment { get; set; }

            /// <summary>
            /// Gets or sets the amount of physicians.
            /// </summary>
            /// <value>
            /// The amount of physicians.
            /// </value>
            public int? amountOfPhysicians { get; set; }

            /// <summary>
            /// Gets or sets the physicianIndex.
            /// </summary>
            /// <value>
            /// The physicianIndex.
            /// </value>
            public string orderPhisicianIndex { get; set; }

            /// <summary>
            /// Gets a value indicating whether this instance is critical.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is critical; otherwise, <c>false</c>.
            /// </value>
            public bool IsCritical
            {
                // The match is case-sensitive and checks the formatted result text and the flag.
                get { return (Result != null && Result.Contains("CRITICAL")) || (Flag != null && Flag.Contains("CRITICAL")); }
            }

            /// <summary>
            /// Gets the microbiology interpretation.
            /// </summary>
            /// <value>
            /// The microbiology interpretation.
            /// </value>
            public string MicrobiologyInterpretationTypeShort
            {
                get
                {
                    if (string.IsNullOrEmpty(MicrobiologyInterpretationType))
                        return string.Empty;

                    return MicrobiologyInterpretationType.Substring(0, 1);

                }
            }

            /// <summary>
            /// Gets the type of the lab2 report.
            /// </summary>
            /// <value>
            /// The type of the lab2 report.
            /// </value>
            public int LaboratoryResultType
            {
                get
                {
                    var ret = ReportLaboratoryResultTypeEnum.StandardResult;
                    switch (TestType)
                    {
                        case TestType.Micro:
                            // A micro test uses the antibiotic layout only when its result type is
                            // also Micro.
                            ret = ResultType == ResultType.Micro
                                      ? ReportLaboratoryResultTypeEnum.MicrobiologyAntibioticResult
                                      : ReportLaboratoryResultTypeEnum.MicrobiologyResult;
                            break;

                        case TestType.Drug:
                        case TestType.Toxicology:
                            ret = ReportLaboratoryResultTypeEnum.ToxicologyResult;
                            break;
                    }

                    // NotTests overrides any type-based choice.
                    if (NotTests)
                        ret = ReportLaboratoryResultTypeEnum.None;

                    return (int)ret;

                }
            }

            private readonly string[] _abnormals = { "LOW", "HIGH", "ABNORMAL" };
        #endregion

        #region Constructors
            public LaboratoryResultViewModel()
            {
            }
            public LaboratoryResultViewModel(M2MOrderTest ot, Order order)
            {
                FillbyOrderTest(ot);
                FillOrderCommon(order);
            }

           public LaboratoryResultViewModel(M2MOrderTest ot)
            {
                FillbyOrderTest(ot);
            }

            public LaboratoryResultViewModel(M2MOrderTest ot, M2MFindingMicrobiologyPreliminaryResult f)
            {
                FillByOrderTestCommon(ot);

                // This constructor uses only the common fill. Result, flag, units and range stay
                // unset for finding rows.
                FindingName = f.GetFindingName();
                FindingId = f.FindingId;
                CultureQuantityName = f.GetCultureQuantityName();
                // When the quantity id is null, CultureQuantityId stays 0.
                if (f.CultureQuantityId.HasValue)
                    CultureQuantityId = f.CultureQuantityId.Value;
                Hasfindings = true;
            }

            public LaboratoryResultViewModel(M2MOrderTest ot, ReportToxicologyResultType reporttype, int line)
            {
                ReportType = (int)reporttype;
                FillByOrderTestCommon(ot);
                LineComment = line;

                // The order data comes from the test's own Order. Only this constructor and the
                // (ot, order) constructor call FillOrderCommon; the others leave the client and
                // patient fields unset.
                FillOrderCommon(ot.Order);

            }
            public LaboratoryResultViewModel(Order order, string labdirector = null)
            {
                FillByOrder(order, labdirector);
                // Set after the fill, so LaboratoryResultType reports None for this order-only
                // row.
                NotTests = true;
            }

            public LaboratoryResultViewModel(M2MAntibioticM2MOrganismMicrobiologyFinalResult microbiologyFinalResult)
            {
                MicrobiologyInterpretationType = microbiologyFinalResult.InterpretationType.ValueToString(true);
                AntibioticName = microbiologyFinalResult.Antibiotic.Name;
                AntibioticId = microbiologyFinalResult.AntibioticId;
                Mic = microbiologyFinalResult.Mic;
                // The antibiotic fields are set first. FillByOrganismMicrobiology then also
                // aggregates every antibiotic on the organism into the Sensitive, Intermediate and
                // Resistant lists.
                FillByOrganismMicrobiology(microbiologyFinalResult.M2MOrganismMicrobiologyFinalResult);
            }

            public LaboratoryResultViewModel(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult, MicrobiologyFinalResult microFinal = null)
            {
                FillByOrganismMicrobiology(organismMicrobiologyFinalResult, microFinal);
            }

            private void FillByOrganismMicrobiology(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult, MicrobiologyFinalResult microFinal = null)
            {
                OrganismName = organismMicrobiologyFinalResult.Organism.Name;

                if (organismMicrobiologyFinalResult.CultureQuantity != null)
                    CultureQuantityName = organismMicrobiologyFinalResult.CultureQuantity.Name;
                else
                    CultureQuantityName = string.Empty;

                OrganismId = organismMicrobiologyFinalResult.OrganismId;
                OrganismComment = organismMicrobiologyFinalResult.Organism.Comments;
                if (organismMicrobiologyFinalResult.CultureQuantity != null)
                    CultureQuantityId = organismMicrobiologyFinalResult.CultureQuantity.Id;

                // An explicitly passed microFinal takes precedence over the navigation from the
                // organism result. The same holds for the order test chosen below.
                CommentFinalResult = microFinal != null ? microFinal.Comment : organismMicrobiologyFinalResult.MicrobiologyFinalResult.Comment;

                FillAntibioticInterpretation(organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults);

                M2MOrganismComment = organismMicrobiologyFinalResult.Comment;

                var ot = microFinal != null ? microFinal.Parent : organismMicrobiologyFinalResult.MicrobiologyFinalResult.Parent;
                // The order-test fill runs last, so the fields it sets overwrite anything set
                // earlier on the same properties.
                FillbyOrderTest(ot);
            
            }

            private void FillAntibioticInterpretation(ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult> microbiologyFinalResult)
            {
                if (microbiologyFinalResult == null || microbiologyFinalResult.Count == 0)
                    return;

                foreach (var result in microbiologyFinalResult)
                {
                    // A null Antibiotic still adds ", " to the list, which shows up as an empty
                    // name.
                    string cad = string.Format("{0}, ", result.Antibiotic?.Name);
                    switch (result.InterpretationType)
                    {
                        case MicrobiologyInterpretationTypeEnum.Sensitive:
                            AntibioticSensitive += cad;
                            break;
                        case MicrobiologyInterpretationTypeEnum.Intermediate:
                            AntibioticIntermediate += cad;
                            break;
                        case MicrobiologyInterpretationTypeEnum.Resistant:
                            AntibioticResistant += cad;
                            break;
                        case MicrobiologyInterpretationTypeEnum.None:
                            break;
                        default:
                            // Any interpretation value outside the four handled cases aborts
                            // building the whole row.
                            throw new ArgumentOutOfRangeException();
                    }
                }

                //Eliminamos las comas finales
                if (AntibioticSensitive != null && AntibioticSensitive.Length > 1)
                {
                    // Each entry was appended as "name, ", so removing 2 characters drops the last
                    // separator. Sensitive, Intermediate and Resistant all stay null when nothing
                    // matched.
                    AntibioticSensitive = AntibioticSensitive.Substring(0, AntibioticSensitive.Length - 2);
                }

                if (AntibioticResistant != null && AntibioticResistant.Length > 1)
                {
                    AntibioticResistant = AntibioticResistant.Substring(0, AntibioticResistant.Length - 2);
                }

                if (AntibioticIntermediate != null && AntibioticIntermediate.Length > 1)
                {
                    AntibioticIntermediate = AntibioticIntermediate.Substring(0, AntibioticIntermediate.Length - 2);
                }


            }
            private void FillOrderCommon(Order order)
            {
                ClientName = order.ClientName();
                ClientCode = order.ClientCode();
                PatientCode = order.PatientCode();
                ClientAddress = order.ClientAddress();
                _clientPhone = order.ClientPhone();
                _clientFax = order.ClientFax();

                PatientFullName = order.Patient.FullName();
                _PatientDOB = order.PatientDOB();

                PatientId = order.PatientId;
                OrderId = order.Id;
                OrderCode = order.CodeValue;

                OrderDate = order.OrderDate;
                StatusValue = order.Status;
                StatusCategoryOrder = GetCategoryStatusOrder(order.Status);
            }

            private void FillByOrder(Order order, string labdirector = null)
            {
                FillOrderCommon(order);

                #region Patient
                UnitName = order.UnitName();
                RoomName = order.RoomName();
                PatientFullAddress = order.PatientFullAddress();
                PatientRoomAndBed = order.PatientRoomAndBed();
                _patientPhone = order.PatientPhone();
                PatientGender = order.PatientGender;
                PatientPrimaryPhysicianName = order.PatientPrimaryPhysicianName();

                #endregion

                #region Client
                ClientId = order.PatientClientId;
                #endregion

                #region Others

                // Prefers the internal collector's full name, then the external collector text,
                // and otherwise uses an empty string, so the value is never null.
                CollectedBy = order.CollectedBy != null ? order.CollectedBy.GetFullName() : 
                    !string.IsNullOrEmpty(order.ExternalCollectedBy) ? order.ExternalCollectedBy : string.Empty;
                CollectionSitesDisplayText = order.CollectionSitesDisplayText();
                CollectionDate = order.CollectionDate;

                _ReceivedDate = order.ReceivedDate;

                _Reported = order.Reported;


                _ReleasedDate = order.ReleasedDate;

                ReportComment = order.ReportComment;
                // Copies the collection into a list so it fits the IReadOnlyCollection parameter.
                // order.AdditionalCopies itself must not be null.
                AdditionalCopies = GetAdditionalCopies(order.AdditionalCopies.Select(p => p).ToList());

                OrderingPhysician = GetOrderingPhysicians(order.Physicians);

                TestsFirstLevel = GetFirstLevel(order.Tests);

                cancellationReason = GetCancellationReason(order.CancellationReasons);

                // Technologist and director names come from the first test that has a ReleasedBy.
                // Which test that is depends on the order of order.Tests.
                var released = order.Tests.FirstOrDefault(t => t.ReleasedBy != null);

                LaboratoryTechnologistName = released?.ReleasedBy != null ? released.ReleasedBy.GetFullNamePrint() : string.Empty;

                // Only an explicit empty string makes the class look up directors from the
                // location of the first releaser. A null labdirector goes to the else branch, so
                // LaboratoryDirector stays null.
                if (labdirector == string.Empty)
                {
                    var directorsPhysicians = released?.ReleasedBy?.Location?.LabDirectorPhysicians != null
                        ? string.Join(" - ", released.ReleasedBy.Location.LabDirectorPhysicians.Select(t => t.FullNamePrint()))
                        : string.Empty;

                    var directors = released?.ReleasedBy?.Location?.LabDirectors != null
                        ? string.Join(" - ", released.ReleasedBy.Location.LabDirectors.Select(t => t.GetFullNamePrint()))
                        : string.Empty;

                    // Joins the physician directors and the other directors with " - ". The
                    // separator is added only when the second list is non-empty, so physicians "A
                    // - B" and directors "C" give "A - B - C". An empty physician list with
                    // directors "C" gives " - C".
                    LaboratoryDirector = directorsPhysicians + (directors.Length > 0 ? " - " : string.Empty) + directors;
                }
                else
                {
                    LaboratoryDirector = labdirector;
                }
                #endregion
            }

            private string GetOrderingPhysicians(IEnumerable<Physician> physicians)
            {
                if (physicians == null)
                    return string.Empty;

                var tmp = physicians.ToArray();
                // This is a side effect: amountOfPhysicians is set only when FillByOrder runs with
                // a non-null list.
                amountOfPhysicians = tmp.Count();
                // With exactly one physician the name is printed without a "{1}" label. With two
                // or more, each name gets a label, for example "{1} A; {2} B". The trailing "; "
                // is then cut off.
                if (amountOfPhysicians == 1)
                    return tmp[0].FullName();

                int count = 0;
                // The counter is captured by the lambda and incremented once per element, so the
                // labels run 1..n in array order.
                string ret = tmp.Aggregate("",
                                        (current, source) =>
                                        current +
                                        "{" + (++count) +"} " + source.FullName() + "; ");
                //Eliminamos las comas finales
                if (ret.Length > 1)
                {
                    // Drops the final "; " separator. The Length > 1 guard skips the trim only
                    // when ret is empty.
                    ret = ret.Substring(0, ret.Length - 2);
                }
                return ret;
            }

            private string GetCancellationReason(IEnumerable<CancellationReason> cr)
            {
                if (cr != null && cr.Any())
                {
                    // Only the first cancellation reason in enumeration order is shown.
                    return cr.First().Name;
                }
                return string.Empty;
            }

            /// <summary>
            /// Fills the by order test common.
            /// </summary>
            /// <param name="ot">The ot.</param>
            private void FillByOrderTestCommon(M2MOrderTest ot)
            {
                Id = ot.Id;
                OrderId = ot.OrderId;

                // ReportType must be assigned before this method is called. The toxicology
                // constructors do assign it, and for SpecimenValidity and Screen rows this forces
                // TestType to Toxicology whatever the test's own type is. The other constructors
                // leave ReportType at 0, so the comparison is against 0.
                TestType = ReportType == (int)ReportToxicologyResultType.SpecimenValidity || ReportType == (int)ReportToxicologyResultType.Screen ? TestType.Toxicology :  ot.Test.Type;
                IsPanel = ot.Test.Type == TestType.Panel || ot.Test.Type == TestType.ToxicologyPanel;

                //set testCancelled true when Order Test status is equal to cancelled
                TestCancelled = ot.Cancelled;
                GroupTestName = ot.Test.TestGroupName();
                // Tests without a group sort with the value 99, which places them after groups
                // whose ordinal is below 99.
                GroupTestOrder = ot.Test.TestGroup != null ? ot.Test.TestGroup.OrdinalNumber : 99;

                //Si es un panel, está mostrando el parent test, pero en realidad el parent test es el mismo panel.
                ParentTestName = IsPanel ? ot.Test.ShortName : ot.ParentTest.Name;

                TestShortName = ot.Test.ShortName;
                TestId = ot.TestId;
                TestCode = ot.Test.Code;
                if (ot.Test.ResultType == ResultType.Micro)
                {
                    // IsMicro mixes a flag with an enum value. Micro result types give 1, and
                    // every other test gives the integer value of its TestType. Callers can
                    // therefore see values other than 0 and 1.
                    IsMicro = 1;
                }
                else
                {
                    IsMicro = (int)ot.Test.Type;
                }

                Released = ot.Released;

                TestSort = ot.Test.Sort;

                ResultType = ot.Test.ResultType;

                _reportAs = ot.GetReportAs();
                TestStatus = ot.Status;

                // Canceled must be set before SetPending runs, because SetPending reads it.
                Canceled = ot.Order.Status == OrderStatus.Cancelled;

                SetPending(ot);

            }

            internal virtual void SetPending(M2MOrderTest ot)
            {
                // The && binds tighter than ||. The row is pending when a Test or
                // TestWithAntibiotic has no result text, or when the test is unreleased, or when
                // the whole order is cancelled. A released panel with an empty result is therefore
                // not pending.
                _isPending = (string.IsNullOrEmpty(ot.GetResult()) && (ot.Test.Type == TestType.Test || ot.Test.Type == TestType.TestWithAntibiotic) ||
                                            (!ot.Released || Canceled));
            }

            /// <summary>
            /// Fills the by order test.
            /// </summary>
            /// <param name="ot">The ot.</param>
            private void FillbyOrderTest(M2MOrderTest ot)
            {
                FillByOrderTestCommon(ot);

                _ResultFormatted = Result = ot.ResultFormatted();
                _Flag = ot.GetFlag();
                IsAbnormalResult = IsAbnormalFlag(_Flag);
                MicroFlag = ot.MicroFlag;
                // The "N/A" placeholder and null both print as empty. The range is trimmed, but
                // the unit is not.
                _MeasuringUnit = ot.MeasuringUnit == null || ot.MeasuringUnit == NACptCode ? string.Empty : ot.MeasuringUnit;
                _ReferenceRange = ot.ReferenceRange == null || ot.ReferenceRange == NACptCode ? string.Empty : ot.ReferenceRange.Trim();
                WorkSheetID = ot.Test.WorksheetId;
                WorkSheetSort = ot.Test.WorksheetSort;

                WorkSheetName = ot.Test.WorksheetName();

                if (ot.M2MSourceM2MOrderTests != null)
                {
                    Sources = GetSources(ot.M2MSourceM2MOrderTests);
                }

                if (ot.MicrobiologyPreliminaryResult != null)
                {
                    PreliminaryResultComment = ot.MicrobiologyPreliminaryResult.Comment;
                    // This is true whenever the findings collection exists, even if it is empty.
                    Hasfindings = ot.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults != null;
                }

                if (ot.MicrobiologyFinalResult != null)
                {
                    FinalResultComment = ot.MicrobiologyFinalResult.Comment;
                 }


                if (TestType == TestType.Micro)
                {
                    MicroCollectionSitesDisplayText = GetMicroCollection(ot.CollectionSites);
                }

                if (TestType == TestType.Micro)
                {
                    ResultReportComment = ot.Test.ResultReportComments;
                }

                // The index is 1-based to match the "{n}" labels built in GetOrderingPhysicians.
                // If the test's physician is not in the order's list, IndexOf returns -1 and the
                // label becomes "{0}". Physicians must not be null here, because ToList is called
                // on it.
                var physicianIndex = ot.Order.Physicians.ToList().IndexOf(ot.Physician) + 1;
                orderPhisicianIndex = "{" + physicianIndex + "}";

            }

            private string GetCategoryStatusOrder(OrderStatus orderstatus)
            {
                // Statuses that are not listed fall back to the All category.
                var category = OrderCategoryStatus.All;
                switch (orderstatus)
                {
                    case OrderStatus.Pending:
                    case OrderStatus.InProgress:
                        category = OrderCategoryStatus.Pending;
                        break;
                    case OrderStatus.Cancelled:
                        category = OrderCategoryStatus.Canceled;
                        break;
                    case OrderStatus.Released:
                    case OrderStatus.PrelimimaryReleased:
                        category = OrderCategoryStatus.Verified;
                        break;
                }
                return category.ValueToString(true);
            }

            private bool IsAbnormalFlag(string flag)
            {
                // Abnormal means some space-separated word of the flag exactly equals LOW, HIGH or
                // ABNORMAL. For example, "CRITICAL HIGH" is abnormal and "HIGHER" is not.
                return flag != null && flag.Split(' ').Any(f => _abnormals.Contains(f));
            }

            private string ReplaceTabs(string cad)
            {
                //Remplazamos los tabs por espacios
                var results = cad.Split(new[] { "\n" }, StringSplitOptions.None);
                for (int i = 0; i < results.Length; i++)
                {
                    // Each tab-separated cell is padded to the next multiple of 15 columns. A cell
                    // of length 4 gets 11 spaces. A cell of length 15 gets a full 15 more spaces,
                    // because 15 - 0 = 15. Trailing padding is trimmed afterwards.
                    string value = results[i].Split(new[] { '\t' }).Aggregate(string.Empty, (current, val) => current + (val + new string(' ', 15 - ((val.Length) % 15))));

                    results[i] = value.TrimEnd();
                }

                return string.Join("\r\n", results);
            }

            #region Aditional Copies

            private string GetAdditionalCopies(IReadOnlyCollection<AdditionalCopy> aditionalCopies)
            {
                if (aditionalCopies == null || aditionalCopies.Count == 0)
                    return string.Empty;

                string ret = "";
                foreach (var copy in aditionalCopies)
                {
                    var type = copy.Destination;
                    // Both placeholders receive copy.Destination, so each entry reads "X [X]".
                    ret += string.Format("{0} [{1}]; ", copy.Destination, type);
                }

                //Eliminamos las comas finales
                if (ret.Length > 1)
                {
                    ret = ret.Substring(0, ret.Length - 2);
                }

                return ret;
            }

            #endregion



            /// <summary>
            /// Gets the sources.
            /// </summary>
            /// <param name="sourceM2MOrderTests">The source m2 m order tests.</param>
            /// <returns></returns>
            private string GetSources(ICollection<M2MSourceM2MOrderTest> sourceM2MOrderTests)
            {
                if (sourceM2MOrderTests == null || sourceM2MOrderTests.Count == 0)
                    return string.Empty;

                string result = sourceM2MOrderTests.Aggregate("",
                                        (current, source) =>
                                        current + source.Source.ShortName + "; ");

                //Eliminamos las comas finales
                if (result.Length > 1)
                {
                    result = result.Substring(0, result.Length - 2);
                }

                return result;
            }

            /// <summary>
            /// Gets the micro collection sites.
            /// </summary>
            /// <param name="collectionSites">The collection sites.</param>
            /// <returns></returns>
            private string GetMicroCollection(ICollection<MicrobiologyOrderCollectionSite> collectionSites)
            {
                if (collectionSites == null || collectionSites.Count == 0)
                    return "";

                String result = collectionSites.Aggregate("",
                                                          (current, ot) =>
                                                          current + ot.CollectionSite.Name + ", ");
                //Eliminamos las comas finales
                if (result.Length > 1)
                {
                    result = result.Substring(0, result.Length - 2);
                }

                return result;
            }

            /// <summary>
            /// Gets the pending results.
            /// </summary>
            /// <param name="tests">The tests.</param>
            /// <returns></returns>
            public string GetPendingResults(IEnumerable<M2MOrderTest> tests)
            {
                // Pending results are active, non-panel tests with no result. The short name is
                // used, with the full name as fallback, joined by "; ".
                if (tests != null && tests.Any())
                    return string.Join("; ", tests.Where(t => t.Active && t.Test.Type != TestType.Panel &&
                                                              t.Test.Type != TestType.ToxicologyPanel && !t.HasResult())
                                                   .Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name));

                return string.Empty;
            }



            /// <summary>
            /// Gets the first level.
            /// </summary>
            /// <param name="tests">The tests.</param>
            /// <returns></returns>
            public string GetFirstLevel(IEnumerable<M2MOrderTest> tests)
            {
                if (tests != null && tests.Any())
                    return string.Join("; ", tests.Where(t => t.Active && t.Level == 0).Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name));


                return string.Empty;
            }
            private string _ResultFormatted { get; set; }
            private string _Flag { get; set; }
            private string _MeasuringUnit { get; set; }
            private string _ReferenceRange { get; set; }

            public string TestStatusFormatted
            {
                get
                {

                    return (Released ? TestStatus : MIVITIX.Core.Shared.Enums.TestStatus.Pending).ValueToString(true);

                }
            }

            public virtual string TestStatusValue
            {
                get
                {
                    // A cancelled test shows the cancelled order status text. Otherwise an
                    // unreleased test always shows Pending, whatever its stored status.
                    return TestCancelled ? MIVITIX.Core.Shared.Enums.OrderStatus.Cancelled.ValueToString(true) : (Released ? TestStatus : MIVITIX.Core.Shared.Enums.TestStatus.Pending).ValueToString(true);
                }
            }

            public string ResultFormatted
            {
                get
                {
                    // The order of checks matters: cancellation wins over pending, and pending
                    // wins over the PPD report-as text.
                    if (TestCancelled)
                        return MIVITIX.Core.Shared.Enums.OrderStatus.Cancelled.ValueToString(true);

                    if (_isPending)
                        return MIVITIX.Core.Shared.Enums.TestStatus.Pending.ValueToString(true);

                    //Report As for PPD or PPD+BCG is S/NO RATE
                    if (ResultType == ResultType.Ppd)
                        return _reportAs;

                    return _ResultFormatted;
                }
            }

            public string Flag
            {
                get
                {
                    // Flag, unit and range are blanked for pending or cancelled tests. The Real*
                    // properties return the stored values regardless.
                    return !_isPending && !TestCancelled ? _Flag : string.Empty;
                }
            }

            public string RealFlag
            {
                get
                {
                    return _Flag;
                }
            }

            public string MeasuringUnit
            {
                get
                {
                    return !_isPending && !TestCancelled ? _MeasuringUnit : string.Empty;
                }
            }

            public string RealMeasuringUnit
            {
                get
                {
                    return _MeasuringUnit;
                }
            }

            public string ReferenceRange
            {
                get
                {
                    return !_isPending && !TestCancelled ? _ReferenceRange : string.Empty;
                }
            }

            public string RealReferenceRange
            {
                get
                {
                    return _ReferenceRange;
                }
            }

            public LaboratoryResultViewModel(M2MOrderTest ot, ReportToxicologyResultType reporttype = ReportToxicologyResultType.StandardResult, Medication m = null, Order order = null)
            {
                ReportType = (int)reporttype;
                FillByOrderTestCommon(ot);

                DetectionWindow = ot.Test.DetectionWindow;
                SpecimenTypes = ot.Order.Specimens != null ? string.Join(", ", ot.Order.Specimens.Select(t => t.Name())) : string.Empty;

                Instrument = ot.ValidRun != null && ot.ValidRun.Instrument != null ? ot.ValidRun.Instrument.Methodology : string.Empty;

                // For CutOff result types the verification text is the flag. For all other types
                // it comes from the toxicology verification.
                _toxicologyVerificationValue = ot.Test.ResultType == ResultType.CutOff ? ot.GetFlag() : ot.GetToxicologyVerification();
                _reportAs = ot.GetReportAs();
                _cutOff = ot.GetCutoff();

                Result = ot.ResultFormatted();

                // For validity and screen rows of plain tests, the result itself is shown as
                // ReportAs, and the reference range takes the place of the cutoff.
                if (reporttype == ReportToxicologyResultType.SpecimenValidity || reporttype == ReportToxicologyResultType.Screen)
                {
                    if (ot.Test.Type == TestType.Test || ot.Test.Type == TestType.TestWithAntibiotic)
                    {
                        _reportAs = Result;
                        _cutOff = ot.ReferenceRange;
                    }
                }
            
                if (order != null)
                {
                    FillOrderCommon(order);
                }

                // Medication fields are set only when a medication is given. Without one they keep
                // their defaults.
                if (m == null)
                    return;

                MedicationCode = m.Code;
                MedicationName = m.Name;
                MedicationID = m.Id;
                MedicationReportComment = m.ReportComment;

            }

            public int ReportType { get; set; }
            public int MedicationID { get; set; }
            public string MedicationCode { get; set; }
            public string MedicationName { get; set; }
            public string DetectionWindow { get; set; }
            public string LaboratoryTechnologistName { get; set; }
            public string LaboratoryDirector { get; set; }
            public string SpecimenTypes { get; set; }
            public string Instrument { get; set; }
            public string MedicationReportComment { get; set; }

            public virtual string ToxicologyVerificationValue
            {
                get
                {
                    // The value is hidden until release and for cancelled orders. The setter
                    // stores it regardless of these checks.
                    if (!Released || Canceled)
                        return string.Empty;
                    else
                        return _toxicologyVerificationValue;
                }
                set { _toxicologyVerificationValue = value; }
            }

            public virtual string ReportAs
            {
                get
                {
                    // A cancelled order blanks ReportAs completely. That check comes before the
                    // per-test "CANCELED" text.
                    if (Canceled)
                        return string.Empty;

                    if (TestCancelled)
                        return "CANCELED";

                    if (!Released) return TestStatus.Pending.ValueToString(true);

                    // A released test that has no report-as text still prints as pending.
                    if (string.IsNullOrEmpty(_reportAs)) return TestStatus.Pending.ValueToString(true);


                    return _reportAs;
                }
                set
                {
                    _reportAs = value;
                }
            }

            public virtual string CutOff
            {
                get
                {
                    if (!Released || Canceled)
                        return string.Empty;
                    else
                        return _cutOff;
                }
                set { _cutOff = value; }
            }

            // Preview rows of the toxicology by-test report (LaboratoryReportHelpers) fill these.
            public string Description { get; set; }
            public string TestMemo { get; set; }
            public string ResultForPrinting { get; set; }
            public string Notes { get; set; }
            public string GroupName { get; set; }
            public int GroupId { get; set; }
            public string ResultIndication { get; set; }

        #endregion
    }
}
