/*
 * Hosts a billing report grid inside a DevExpress user control, holding the designer-created
 * panels, bars, buttons and grid view that make up the report screen. The constructor builds those
 * controls first, then moves the grid's find panel into the group panel area and sets the starting
 * state. Nine custom events keep their subscribers in private delegate fields and update them with
 * an atomic compare-and-swap loop, so handlers added or removed from several threads at once are
 * not lost. Three more events pass subscriptions straight through to the grid view, and
 * BeginUpdate and EndUpdate wrap the grid's batched-repaint calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using LIS.Express.Core.GridEntities;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.Domain.Data;
using DevExpress.Utils.Drawing;
using LIS.Express.Controls.ExpressCustomLayoutComBox;

namespace App.Billing {
    internal partial class BillingReportControl : DevExpress.XtraEditors.XtraUserControl {
        /// <summary>
        /// Backing delegates for the nine custom events below, one field per event. A field is null
        /// while its event has no subscribers and holds a combined multicast delegate otherwise.
        /// The accessors never change a delegate in place; they build a new one and swap the whole
        /// field.
        /// </summary>
        private ExportRequestedHandler exportRequested;
        private EnableHandler selectionChanged;
        private DataRefreshedHandler dataRefreshed;
        private EngineEventHandler printRequested;
        private CloseRequestedHandler closeRequested;
        private EventFilter saveRequested;
        private ClosingHandler pageChanged;
        private ColumnEventHandler filterApplied;
        private CancelHandler reportGenerated;
        private GridActionHandler presenter;
        private Action refreshAction;
        private Action cancelled;
        private Action completedAction;
        private Action closed;
        private Action<List<int>> rowSelectionAction;
        private Action<List<int>> pageSelectionAction;
        private EventHandler changeHandler;
        public Dictionary<int, SummaryResult> SummaryResults;
        private const int PageSize = 10000;
        private EmbeddedHostForm dataContext;
        private bool isLoading;
        private Dictionary<string, object> callbackParams;
        private XlsxExportOptionsEx xlsxExportOptions;
        private int? defaultSelectedId;
        private Action<Dictionary<string, object>> parametersChangedAction;
        private Action<DataGridViewCellMouseEventArgs> beforeColumnHeaderMouseClick;
        private Action<EventArgs> beforeResetOrderMouseClick;
        private System.Windows.Forms.TextBox controlFieldSearchLeft;
        private System.Windows.Forms.TextBox controlFieldSearchRight;
        private MIVITIX.Core.Domain.Data.SortingDirection defaultSortingDirection;
        private IReportableGrid columnFilter;
        private GridDefinition gridStatus;
        private bool ignoreActiveCheckedChange;
        private bool isLeft;
        private Dictionary<string, object> otherReportParams;
        /// <summary>
        /// Readonly, so it can be set only in an initializer or a constructor; the constructor
        /// below fixes it to Active for every instance.
        /// </summary>
        private readonly MIVITIX.Core.BusinessLogic.Enums.EntityStatus entityStatus;
        private MIVITIX.Core.Shared.Enums.ReportFormat reportFormat;
        private MIVITIX.Core.Shared.Enums.ReportTypeEnum reportType;
        private IContainer components;
        private PanelControl topPanel;
        private PanelControl buttonPanel2;
        private PanelControl buttonPanel;
        private SimpleButton exportButton;
        private SimpleButton cancelButton;
        private PanelControl gridPanel;
        private PanelControl footerPanel;
        private PanelControl summaryPanel;
        private ScannerStatusIcon reportSettings;
        private PanelControl filterPanel;
        private ControlNavigator navigator;
        private PanelControl leftPanel;
        private PanelControl rightPanel;
        private PanelControl toolbarPanel;
        private PanelControl headerPanel;
        private TextEdit searchEdit;
        /// <summary>
        /// The grid control and its view. BeginUpdate, EndUpdate and the three grid event links all
        /// go through these two fields, so none of those members work before InitializeComponent
        /// has created them.
        /// </summary>
        private CustomGridControl gridControl;
        private CustomGridView2 gridView;
        private RadioGroup layoutRadio;
        public PanelControl mainPanel;
        public DevExpress.Utils.ToolTipController toolTips;
        protected internal DevExpress.Utils.Behaviors.BehaviorManager behaviors;
        private StandaloneBarDockControl standaloneDock;
        private BarManager barManager;
        private Bar mainBar;
        private BarButtonItem printButton;
        private BarButtonItem saveButton;
        private BarButtonItem primaryBarButton;
        private BarButtonItem excelButton;
        private BarButtonItem closeButton;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarStaticItem statusItem;
        private BarEditItem layoutEditItem;
        private RepositoryItemTextEdit repositoryTextEdit;
        private StandaloneBarDockControl secondaryDock;
        private BarManager secondaryBarManager;
        private BarButtonItem copyButton;
        private BarButtonItem pasteButton;
        private BarButtonItem deleteButton;
        private BarDockControl secondaryTopDock;
        private BarDockControl secondaryBottomDock;
        private BarDockControl secondaryLeftDock;
        private BarDockControl secondaryRightDock;
        private Bar secondaryBar;
        private PanelControl bottomPanel;
        private PanelControl contentPanel;
        private ExpressCustomLayoutComboBox layoutComboBox;

        /// <summary>
        /// Construction order matters: InitializeComponent must run first because every line after
        /// it touches designer-created controls such as gridView; used earlier they are still null.
        /// </summary>
        // Batches changes to the grid: it repaints once, at EndUpdate.
        public void BeginUpdate() => gridControl.BeginUpdate();

        /// <summary>
        /// Ends a batch started by BeginUpdate. Each BeginUpdate needs exactly one matching
        /// EndUpdate, even when the work between them throws; if a call is skipped, the grid stays
        /// locked and stops repainting.
        /// </summary>
        public void EndUpdate() => gridControl.EndUpdate();

        public BillingReportControl() {
            InitializeComponent();

            // Places the grid's search (find) panel inside the group panel area at the top of the
            // view instead of giving it a separate strip.
            gridView.OptionsFind.FindPanelLocation = DevExpress.XtraGrid.Views.Grid.GridFindPanelLocation.GroupPanel;
            // The only assignment of the readonly entityStatus field, so its value stays Active
            // for the life of the control.
            entityStatus = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            IsInitialized = true;
            AutoRefresh = true;
            // Set to null explicitly, although a nullable field already starts out null.
            defaultSelectedId = null;
            FilterPanelVisible = false;
            SetNavigatorHints();
        }

        #region public delegates
        /// <summary>
        /// Thread-safe add and remove for ExportRequested. Delegates are immutable, so each change
        /// builds a new delegate and publishes it only if no other thread changed the field in the
        /// meantime.
        /// </summary>
        public event ExportRequestedHandler ExportRequested {
            add {
                Delegate combiner;
                ExportRequestedHandler prevHander;
                // Retry loop. Example: two threads add A and B to an empty event at once. Both
                // read null, thread 1 swaps in A, and thread 2's exchange then finds A instead of
                // null, so it fails. Thread 2 rereads A, combines A+B and stores that on its
                // second pass.
                do {
                    prevHander = this.exportRequested;
                    // Combine(null, value) returns value and Combine(prev, null) returns prev, so
                    // the first subscriber and a null handler need no special case.
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                // CompareExchange writes combiner only if the field still equals prevHander, and
                // it returns the value it found. A different result means another thread wrote the
                // field between the read and the write, so the loop repeats. The (object) cast
                // makes != a reference comparison rather than delegate value equality.
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref exportRequested,
                                                                           (ExportRequestedHandler)combiner,
                                                                           prevHander));
            }
            // Remove drops the last matching occurrence of value from the invocation list.
            // Removing the only handler leaves null. Removing a handler that was never added
            // returns prevHander unchanged, so the exchange succeeds on the first pass and nothing
            // changes.
            remove {
                Delegate combiner;
                ExportRequestedHandler prevHander;
                do {
                    prevHander = this.exportRequested;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref exportRequested,
                                                                           (ExportRequestedHandler)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// Same compare-and-swap pattern over selectionChanged. Any code that invokes the field has
        /// to read it once into a local and test that for null, because a concurrent remove can set
        /// it to null between a check and the call.
        /// </summary>
        public event EnableHandler SelectionChanged {
            add {
                Delegate combiner;
                EnableHandler prevHander;
                do {
                    prevHander = this.selectionChanged;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref selectionChanged,
                                                                           (EnableHandler)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                EnableHandler prevHander;
                do {
                    prevHander = this.selectionChanged;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref selectionChanged,
                                                                           (EnableHandler)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// Each event swaps only its own field, so contention on one event never forces a retry on
        /// another.
        /// </summary>
        public event DataRefreshedHandler DataRefreshed {
            add {
                Delegate combiner;
                DataRefreshedHandler prevHander;
                do {
                    prevHander = this.dataRefreshed;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref dataRefreshed,
                                                                           (DataRefreshedHandler)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                DataRefreshedHandler prevHander;
                do {
                    prevHander = this.dataRefreshed;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref dataRefreshed,
                                                                           (DataRefreshedHandler)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// Browsable(true) lists PrintRequested on the designer's events page so it can be wired
        /// there; the accessors work the same as the others.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event EngineEventHandler PrintRequested {
            add {
                Delegate combiner;
                EngineEventHandler prevHander;
                do {
                    prevHander = this.printRequested;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref printRequested,
                                                                           (EngineEventHandler)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                EngineEventHandler prevHander;
                do {
                    prevHander = this.printRequested;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref printRequested,
                                                                           (EngineEventHandler)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// Also browsable in the designer. A handler added twice is stored twice and runs twice;
        /// one remove takes off only the later copy.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event CloseRequestedHandler CloseRequested {
            add {
                Delegate combiner;
                CloseRequestedHandler prevHander;
                do {
                    prevHander = this.closeRequested;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref closeRequested,
                                                                           (CloseRequestedHandler)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                CloseRequestedHandler prevHander;
                do {
                    prevHander = this.closeRequested;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref closeRequested,
                                                                           (CloseRequestedHandler)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// The SaveRequested field is typed EventFilter, and the accessor casts combiner back to
        /// that type. Combine and Remove return a delegate of the same type as their operands, so
        /// the cast holds.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event EventFilter SaveRequested {
            add {
                Delegate combiner;
                EventFilter prevHander;
                do {
                    prevHander = this.saveRequested;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref saveRequested,
                                                                           (EventFilter)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                EventFilter prevHander;
                do {
                    prevHander = this.saveRequested;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref saveRequested,
                                                                           (EventFilter)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// PageChanged stores into pageChanged with the same loop; its delegate type is
        /// ClosingHandler.
        /// </summary>
        public event ClosingHandler PageChanged {
            add {
                Delegate combiner;
                ClosingHandler prevHander;
                do {
                    prevHander = this.pageChanged;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref pageChanged,
                                                                           (ClosingHandler)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                ClosingHandler prevHander;
                do {
                    prevHander = this.pageChanged;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref pageChanged,
                                                                           (ClosingHandler)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// FilterApplied uses the same loop over filterApplied, typed ColumnEventHandler.
        /// </summary>
        public event ColumnEventHandler FilterApplied {
            add {
                Delegate combiner;
                ColumnEventHandler prevHander;
                do {
                    prevHander = this.filterApplied;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref filterApplied,
                                                                           (ColumnEventHandler)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                ColumnEventHandler prevHander;
                do {
                    prevHander = this.filterApplied;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref filterApplied,
                                                                           (ColumnEventHandler)combiner,
                                                                           prevHander));
            }
        }
        /// <summary>
        /// ReportGenerated uses the same loop over reportGenerated, typed CancelHandler. It is the
        /// last of the nine custom events.
        /// </summary>
        public event CancelHandler ReportGenerated {
            add {
                Delegate combiner;
                CancelHandler prevHander;
                do {
                    prevHander = this.reportGenerated;
                    combiner = System.Delegate.Combine(prevHander, value);
                }
                while ((object)prevHander != System.Threading.Interlocked.CompareExchange(ref reportGenerated,
                                                                           (CancelHandler)combiner,
                                                                           prevHander));
            }
            remove {
                Delegate combiner;
                CancelHandler prevHander;
                do {
                    prevHander = this.reportGenerated;
                    combiner = System.Delegate.Remove(prevHander, value);
                }
                while ((object)prevHander != Interlocked.CompareExchange(ref reportGenerated,
                                                                           (CancelHandler)combiner,
                                                                           prevHander));
            }
        }

        #endregion
        //====================================================================================================
        #region grid public events link
        public event DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler GridCellClicked {
            // Forwards straight to gridView.RowCellClick. The handler is stored on the view rather
            // than in a field of this control, so it receives the view as sender, and it can be
            // attached only after InitializeComponent has created gridView.
            add { gridView.RowCellClick += value; }
            remove { gridView.RowCellClick -= value; }
        }
        public event DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler GridCellStyled {
            // RowCellStyle is raised for each cell as the grid paints it, so handlers attached
            // here run very often and should do little work.
            add { gridView.RowCellStyle += value; }
            remove { gridView.RowCellStyle -= value; }
        }
        public event DevExpress.XtraGrid.Views.Grid.CustomFilterDialogEventHandler CustomFilterRequested {
            // CustomFilterDialog is raised when the grid is about to show its custom filter dialog
            // for a column. Handlers attached here go directly onto gridView, like the two links
            // above.
            add { gridView.CustomFilterDialog += value; }
            remove { gridView.CustomFilterDialog -= value; }
        }

        #endregion
        //====================================================================================================
    }
}
