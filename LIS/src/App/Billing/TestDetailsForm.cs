/*
 * Backs a Windows Forms editor for test records built on DevExpress controls. It exposes the body
 * fluid, result type and test type combos as enum values with fixed fallbacks, and builds a LINQ
 * expression that matches test details against the tags in the alternate name editor. It also
 * copies weekly time ranges between the domain type and its DTO, and collects the test rows
 * selected in the grid. The constructor creates the controls first, then stores the optional
 * filter, fetches the provider service from the global service registry and hooks activation
 * events.
 */
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.Utils;
    using MIVITIX.LIS.Environment;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
    using MIVITIX.Core.DataTransferObjects.Common;
    using MIVITIX.Core.Domain.Data.ComplexTypes;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
    
    [AreaAttribute(typeof(LocaleEntry26))]
    internal partial class TestDetailsForm : EntityEditForm {
        private const string BarSubItemMoreOptionsName = "barSubItemMoreOptions";
        private const string BarItemAbnName = "barItemABN";
        private const string BarItemRatioConfigName = "barItemRatioConfig";
        private const string BarItemReferenceLabName = "barItemReferenceLab";
        private const string BarItemAnticipatedPositivesName = "BarItemAnticipatedPositivesMedications";
        private const string BarItemConfirmatoryTestsName = "BarItemConfirmatoryTestsMedications";
        private const string BarItemClientFrequentTestName = "BarItemClientFrecuentTest";
        private const string BarItemAoeName = "barItemAOE";
        private const int SectionCount = 6;
    
        /// <summary>
        /// Resolved once in the constructor from the global service registry; being readonly, it
        /// cannot be reassigned afterwards.
        /// </summary>
        private readonly MIVITIX.Core.BusinessLogic.Interfaces.IProviderService providerService;
        /// <summary>
        /// Optional predicate over tests, taken from the constructor argument; null when the form
        /// is built through the parameterless constructor or without an argument.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestWithoutRelationsDTO, bool>> filterPredicate;
        private ILocationServices locationServices;
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.IWorksheetServices worksheetServices;
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs.IReferenceLabServices referenceLabServices;
        private IDepartmentServices departmentServices;
        private ILOINCCodeServices loincCodeServices;
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests.ITestCategoryServices testCategoryServices;
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes.ICptCodeServices cptCodeServices;
        private int lastSelectedIndex;
        private System.ComponentModel.IContainer components;
        private ComboBoxEdit cboCategory;
        private LabelControl sampleTypeLabel;
        private ComboBoxEdit testTypeCombo;
        private PanelControl bodyFluidPanel;
        private SearchLookUpControl bodyFluidSelector;
        private TextEdit resultValueEdit;
        private LabelControl resultValueLabel;
        private TextEdit codeEdit;
        private TextEdit shortNameEdit;
        private TextEdit minimumEdit;
        private LabelControl minimumLabel;
        private PanelControl buttonPanel;
        private SimpleButton addButton;
        private SimpleButton diagnosesButton;
        private SimpleButton clinicalRangesButton;
        private SimpleButton associatedTestsButton;
        private SimpleButton panelBillingRulesButton;
        private PanelControl ageGroupPanel;
        private PanelControl filterPanel;
        private PanelControl detailsPanel;
        private SimpleButton clearButton;
        private SimpleButton copyButton;
        private SimpleButton pasteButton;
        private SimpleButton deleteButton;
        private SimpleButton editButton;
        private SimpleButton refreshButton;
        private SearchLookUpControl departmentLookUp;
        private LabelControl resultTypeLabel;
        private ComboBoxEdit resultTypeCombo;
        private PanelControl resultTypePanel;
        private LabeledStatusBox referenceGrid;
        private LabeledStatusBox aliasGrid;
        private LabeledStatusBox rangeGrid;
        private SimpleButton defineUnreportableResultsButton;
        private SimpleButton defineDeltaChecksButton;
        private TagEditorControl alternateNameEditor;
        private ComboBoxEdit cboUnit;
        private LabeledStatusBox sampleGrid;
        private SimpleButton acceptButton;
        private SimpleButton cancelButton;
        private LabeledStatusBox specimenGrid;
        private SimpleButton helpButton;
        private LabeledStatusBox containerGrid;
        private LabelControl aliasLabel;
        private LabelControl codeLabel;
        private TimeSpanEditor codeLookup;
        private CheckEdit chkDst;
        private CheckEdit chkDrt;
        private LabelControl nameLabel;
        private TimeSpanEditor dstPeriod;
        private TextEdit nameEdit;
        private LabelControl descriptionLabel;
        private TextEdit descriptionEdit;
        private LabelControl priceLabel;
        private LabelControl unitLabel;
        private SearchLookUpControl loincCodeLookUp;
        private LabelControl durationLabel;
        private LabelControl frequencyLabel;
        private SearchLookUpControl frequencySelector;
        private LabelControl rangeLabel;
        private LabelControl limitLabel;
        private SearchLookUpControl limitSelector;
        private CheckEdit chkActive;
        private ToolStripDropDownButton menuDropDown;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem methodologyMenuItem;
        private ToolStripMenuItem commentsMenuItem;
        private LabelControl categoryLabel;
        private ComboBoxEdit bodyFluidCombo;
        private SimpleButton applyButton;
        private MultiSelectLookUp categoryLookup;
        private CommentButton filterBinding;
        private SearchLookUpControl lookupExtra;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit normalRangeEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit criticalRangeEdit;
        private PanelControl mainPanel;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        private DevExpress.XtraLayout.LayoutControlItem commentsLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem codeItem;
        private DevExpress.XtraLayout.LayoutControlItem descriptionItem;
        private DevExpress.XtraLayout.LayoutControlGroup detailsGroup;
        private DevExpress.XtraLayout.LayoutControlItem filterItem;
        private DevExpress.XtraLayout.EmptySpaceItem spacerItem;
    
        /// <summary>
        /// Chains to the filtering constructor with a null filter, so both constructors run the
        /// same setup steps.
        /// </summary>
        public TestDetailsForm()
            : this(null) {
        }
    
        /// <summary>
        /// Four localized strings looked up by resource id. As a field initializer this runs before
        /// any constructor body, so the array is already filled when constructor code starts.
        /// </summary>
        private readonly string[] alternateNames =
            new string[] {
                ResourceStrings.GetString2(300460), ResourceStrings.GetString2(300471), ResourceStrings.GetString2(300482), 
                ResourceStrings.GetString2(300493)
            };
    
        public TestDetailsForm(System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestWithoutRelationsDTO, bool>> filter = null) {
            // Has to run first: it creates the controls, and the lines below write to
            // alternateNameEditor, which would still be null before this call.
            this.InitializeComponent();
    
            this.filterPredicate = filter;
            // Seeds the tag editor with a localized default text; BuildAlternateNameFilter later
            // reads this editor's ItemTexts.
            this.alternateNameEditor.Text = ResourceStrings.GetString2(281923);
            this.providerService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>();
            // Handlers on one event run in the order they were added, so on activation the
            // enable-filter handler runs before OnFormActivated. Deactivate runs the matching
            // disable handler.
            Activated += this.OnEnableFilterClick;
            Deactivate += this.OnDisableFilterClick;
            // Each activation of the form also reapplies the test type layout.
            Activated += new EventHandler(this.OnFormActivated);
            // Called only after filterPredicate and providerService are set and the events are
            // hooked, so both fields already hold their values when it runs.
            this.InitializeForm();
            FormHelpSection = ErrorCode.Code141;
        }
        /// <summary>
        /// Reads the combo's selection as a BodyFluidType. An empty selection, or one that is not
        /// an EnumItem, yields None rather than throwing.
        /// </summary>
        private MIVITIX.Core.Shared.Enums.BodyFluidType SelectedBodyFluid {
            get {
                var selected = bodyFluidCombo.SelectedItem as EnumItem;
                return selected == null ? MIVITIX.Core.Shared.Enums.BodyFluidType.None : (MIVITIX.Core.Shared.Enums.BodyFluidType)selected.Value;
            }
            set {
                // Assigns a newly built EnumItem that pairs the value with its display text from
                // EnumHelper, rather than picking an item already in the combo's list.
                bodyFluidCombo.SelectedItem = new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.BodyFluidType>(value, true), value);
            }
        }
        /// <summary>
        /// Same pattern as SelectedBodyFluid, but an empty selection falls back to
        /// ResultType.String, and the setter takes its display text from the result-type specific
        /// helper.
        /// </summary>
        private MIVITIX.Core.Shared.Enums.ResultType SelectedResultType {
            get {
                var selectedResultTypeItem = resultTypeCombo.SelectedItem as EnumItem;
                return selectedResultTypeItem == null ? MIVITIX.Core.Shared.Enums.ResultType.String : (MIVITIX.Core.Shared.Enums.ResultType)selectedResultTypeItem.Value;
            }
            set {
                resultTypeCombo.SelectedItem = new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ResultTypeValueToString(value), value);
            }
        }
        /// <summary>
        /// Falls back to TestType.Individual when nothing, or something other than an EnumItem, is
        /// selected.
        /// </summary>
        private MIVITIX.Core.Shared.Enums.TestType SelectedTestType {
            get {
                var selectedTestTypeItem = testTypeCombo.SelectedItem as EnumItem;
                return selectedTestTypeItem == null ? MIVITIX.Core.Shared.Enums.TestType.Individual : (MIVITIX.Core.Shared.Enums.TestType)selectedTestTypeItem.Value;
            }
            set {
                testTypeCombo.SelectedItem = new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.TestType>(value, true), value);
            }
        }
        /// <summary>
        /// Read-only view of the status switcher's current status; there is no setter, so status
        /// changes go through the switcher itself.
        /// </summary>
        private MIVITIX.Core.BusinessLogic.Enums.EntityStatus TestStatus {
            get { return statusSwitcher.Status; }
        }
        /// <summary>
        /// Builds a predicate over TestDetails from the tags in alternateNameEditor. It returns
        /// null when there are no tags, a single Contains check for one tag, and an OR of one check
        /// per tag otherwise.
        /// </summary>
        private System.Linq.Expressions.Expression<System.Func<LIS.Express.Forms.MasterFiles.Tests.TestDetails, bool>> BuildAlternateNameFilter() {
            // No tags means no filtering: callers get null, not an always-true predicate, and must
            // handle that.
            if (alternateNameEditor.ItemTexts.Any() == false) return null;
    
            // With exactly one tag the tree is p =>
            // p.AlternateNames.Contains(ItemTexts.FirstOrDefault()). The tag is not stored as a
            // constant; the tree reads this form's alternateNameEditor field each time it runs, so
            // editing the tags after building changes what the predicate matches.
            if (alternateNameEditor.ItemTexts.Count() == 1) {
                // The parameter name comes from a resource string; an expression parameter's name
                // only labels it and has no effect on matching.
                var singleParameter = System.Linq.Expressions.Expression.Parameter(typeof(LIS.Express.Forms.MasterFiles.Tests.TestDetails), ResourceStrings.GetString2(64706));
                // Single picks the one Enumerable.FirstOrDefault overload that is generic in T,
                // takes only an IEnumerable<T> and returns T. This excludes the overloads with a
                // predicate or a default value. Single throws InvalidOperationException if the
                // lookup finds no overload or more than one.
                return System.Linq.Expressions.Expression.Lambda<System.Func<LIS.Express.Forms.MasterFiles.Tests.TestDetails, bool>>(
                System.Linq.Expressions.Expression.Call(
                    System.Linq.Expressions.Expression.Property(singleParameter, typeof(LIS.Express.Forms.MasterFiles.Tests.TestDetails).GetMethod("get_AlternateNames")),
                    typeof(string).GetMethod("Contains", new[] { typeof(string) }),
                    System.Linq.Expressions.Expression.Call(
                        null, System.Linq.Enumerable.Single(typeof(Enumerable).GetMethods(), candidateMethod => candidateMethod.Name == "FirstOrDefault" && candidateMethod.IsGenericMethodDefinition == true && candidateMethod.IsStatic == true && candidateMethod.GetGenericArguments().Length == 1 && candidateMethod.GetParameters().Length == 1 && candidateMethod.ReturnType == candidateMethod.GetGenericArguments()[0] && candidateMethod.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(IEnumerable<>).MakeGenericType(candidateMethod.GetGenericArguments()[0]) })).MakeGenericMethod(typeof(string)),
                        System.Linq.Expressions.Expression.Property(
                            System.Linq.Expressions.Expression.Field(
                                System.Linq.Expressions.Expression.Constant(this), typeof(TestDetailsForm).GetField(nameof(alternateNameEditor), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)),
                            typeof(TagEditorControl).GetMethod("get_" + nameof(TagEditorControl.ItemTexts))))),
                new[] { singleParameter });
            }
    
            // Two or more tags: every check is built against the body of a p => p.AlternateNames
            // selector that shares this one parameter.
            var parameter = System.Linq.Expressions.Expression.Parameter(typeof(LIS.Express.Forms.MasterFiles.Tests.TestDetails), ResourceStrings.GetString2(64706));
            var selector = System.Linq.Expressions.Expression.Lambda<System.Func<LIS.Express.Forms.MasterFiles.Tests.TestDetails, string>>(
                System.Linq.Expressions.Expression.Property(parameter, typeof(LIS.Express.Forms.MasterFiles.Tests.TestDetails).GetMethod("get_AlternateNames")),
                new[] { parameter });
            var conditions = new List<System.Linq.Expressions.Expression>();
    
            // Each tag is captured as a constant when the tree is built, unlike the single-tag
            // branch. It is passed to the string method whose name is read from a resource string.
            foreach (var name in alternateNameEditor.ItemTexts)
                conditions.Add(System.Linq.Expressions.Expression.Call(selector.Body, typeof(string).GetMethod(ResourceStrings.GetString2(5912)), System.Linq.Expressions.Expression.Constant(name)));
    
            // Aggregate folds from the left, so tags A, B, C give (cA Or cB) Or cC. Expression.Or
            // is the non-short-circuit OR, so every check is evaluated. Reusing
            // selector.Parameters matters: the conditions refer to that exact ParameterExpression,
            // and a lambda declared with a new parameter would fail to compile with an unbound
            // variable.
            return System.Linq.Expressions.Expression.Lambda<System.Func<LIS.Express.Forms.MasterFiles.Tests.TestDetails, bool>>(conditions.Aggregate((left, right) => System.Linq.Expressions.Expression.Or(left, right)), selector.Parameters);
        }
        private void HandleEntityActiveChanged(EntityCancelRequestData<LIS.Express.Forms.MasterFiles.Tests.TestDetails> data) {
            _ = data.Entity.Active;
        }
        /// <summary>
        /// Copies all 21 properties, the day value plus its Start and End for each of the seven
        /// days, into a new DTO; a null timeRange throws NullReferenceException. ToTimeRange is the
        /// exact inverse, so a property added to one mapping has to be added to the other or it is
        /// lost on a round trip.
        /// </summary>
        private MIVITIX.Core.DataTransferObjects.Common.TimeRangeDTO ToTimeRangeDto(MIVITIX.Core.Domain.Data.ComplexTypes.TimeRange timeRange) {
            return new MIVITIX.Core.DataTransferObjects.Common.TimeRangeDTO() {
                Monday = timeRange.Monday,
                MondayStart = timeRange.MondayStart,
                MondayEnd = timeRange.MondayEnd,
                Tuesday = timeRange.Tuesday,
                TuesdayStart = timeRange.TuesdayStart,
                TuesdayEnd = timeRange.TuesdayEnd,
                Wednesday = timeRange.Wednesday,
                WednesdayStart = timeRange.WednesdayStart,
                WednesdayEnd = timeRange.WednesdayEnd,
                Thursday = timeRange.Thursday,
                ThursdayStart = timeRange.ThursdayStart,
                ThursdayEnd = timeRange.ThursdayEnd,
                Friday = timeRange.Friday,
                FridayStart = timeRange.FridayStart,
                FridayEnd = timeRange.FridayEnd,
                Saturday = timeRange.Saturday,
                SaturdayStart = timeRange.SaturdayStart,
                SaturdayEnd = timeRange.SaturdayEnd,
                Sunday = timeRange.Sunday,
                SundayStart = timeRange.SundayStart,
                SundayEnd = timeRange.SundayEnd
            };
        }
        /// <summary>
        /// Mirror of ToTimeRangeDto in the opposite direction; both map the same 21 properties one
        /// to one into a newly created object.
        /// </summary>
        private MIVITIX.Core.Domain.Data.ComplexTypes.TimeRange ToTimeRange(MIVITIX.Core.DataTransferObjects.Common.TimeRangeDTO timeRange) {
            return new MIVITIX.Core.Domain.Data.ComplexTypes.TimeRange() {
                Monday = timeRange.Monday,
                MondayStart = timeRange.MondayStart,
                MondayEnd = timeRange.MondayEnd,
                Tuesday = timeRange.Tuesday,
                TuesdayStart = timeRange.TuesdayStart,
                TuesdayEnd = timeRange.TuesdayEnd,
                Wednesday = timeRange.Wednesday,
                WednesdayStart = timeRange.WednesdayStart,
                WednesdayEnd = timeRange.WednesdayEnd,
                Thursday = timeRange.Thursday,
                ThursdayStart = timeRange.ThursdayStart,
                ThursdayEnd = timeRange.ThursdayEnd,
                Friday = timeRange.Friday,
                FridayStart = timeRange.FridayStart,
                FridayEnd = timeRange.FridayEnd,
                Saturday = timeRange.Saturday,
                SaturdayStart = timeRange.SaturdayStart,
                SaturdayEnd = timeRange.SaturdayEnd,
                Sunday = timeRange.Sunday,
                SundayStart = timeRange.SundayStart,
                SundayEnd = timeRange.SundayEnd
            };
        }
        /// <summary>
        /// Returns the selected grid rows as TestGrid items, materialized with ToList so later
        /// selection changes do not alter the returned list. No selection gives an empty list.
        /// </summary>
        private System.Collections.Generic.IEnumerable<LIS.Express.Forms.MasterFiles.Tests.TestGrid> GetSelectedTestGrids() {
            var view = grid.GridView;
            // GetSelectedRows yields row handles, and GetRow can return null for a handle with no
            // data object behind it; those are dropped here.
            var selectedObjects = view.GetSelectedRows()
                            .Select(rowHandle => view.GetRow(rowHandle))
                            .Where(selectedRow => selectedRow != null);
            // The as cast comes after the null filter, so a selected row of another type appears
            // in the list as a null entry instead of being dropped.
            return selectedObjects.Select(selectedRow => selectedRow as LIS.Express.Forms.MasterFiles.Tests.TestGrid).ToList();
        }
    }
}
