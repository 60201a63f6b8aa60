/*
 * Holds the small capture types that the generic entity editor uses to build filter predicates and
 * control callbacks. Most of them wrap a filter object and expose a GetPredicate method that
 * returns an Expression<Func<TEntity, bool>>. Some of these return null when an Exclude delegate
 * rejects their control. DelegateCache supplies a shared instance whose methods classify, enable
 * or disable controls, and it caches two text selectors in static fields the first time they are
 * needed. Other captures forward an address control to ResetAddressControl or create a GridForm of
 * the context's runtime type.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using LIS.Express.Controls.AddressControl;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.Button;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.DataTransferObjects;

    internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        #region Delegates

        /// <summary>
        /// Handlers receive the sender and an EntityEventArgs2, whose Entity the constructor
        /// guarantees has a value.
        /// </summary>
        internal delegate void EntityChangedHandler(object sender, EntityEventArgs2 args);

        #endregion

        #region DelegateCache

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Single shared instance whose methods are turned into delegates, and the two static
            /// selector fields hold those delegates once they are created.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// These static fields exist once per closed EntityEditor&lt;TEntity, TDto&gt; type.
            /// Each starts as null and is filled the first time RangeBinding2 asks for it.
            /// </summary>
            public static Func<TextEdit, string> TextEditValueSelector;
            public static Func<TextEdit, string> TextEditNameSelector;

            internal string GetTextEditValue(TextEdit edit) => edit.Text;
            internal string GetTextEditContent(TextEdit edit) => edit.Text;

            /// <summary>
            /// Type tests match subclasses as well, so a control derived from any listed type
            /// counts as bindable.
            /// </summary>
            internal bool IsBindable(Control control)
            {
                return control is ISearchModeToggle
                    || control is AdvancedTextEdit
                    || control is EntityLookupControl
                    || control is GroupControl
                    || control is DateEdit
                    || control is TagEditorControl
                    || control is XtraTabControl
                    || control is MultiSelectLookUp
                    || control is EntityLookupControl
                    || control is ComboBoxEdit
                    || control is MemoEdit
                    || control is ExpressQuantityButton
                    || control is CommentButton;
            }

            internal bool IsAddressControl2(Control control)
            {
                return control is ExpressAddressControl;
            }

            // Rules of the editing-mode walks (EntityEditor100, and ConfigureControlBindings in .6): entering edit mode enables the
            // walked controls, leaving it disables them; labels and unnamed panels are not walked.
            internal bool AcceptAny(Control control) => true;
            internal bool AcceptAll2(Control control) => true;
            internal bool AcceptEverything(Control control) => true;
            /// <summary>
            /// A Label or LabelControl always matches, whatever its name. A Panel matches only when
            /// its Name is null or empty, so a panel named "pnlMain" returns false and a panel with
            /// an empty Name returns true.
            /// </summary>
            internal bool IsUnnamedLabelOrPanel(Control control) => control is LabelControl || control is Label || (control is Panel && string.IsNullOrEmpty(control.Name));
            internal bool IsSkippableLabelOrPanel(Control control) => control is LabelControl || control is Label || (control is Panel && string.IsNullOrEmpty(control.Name));
            /// <summary>
            /// EnableOnly and EnableEditorControl both set Enabled to true, and DisableControl sets
            /// it to false. A walk applies whichever one fits the mode being entered.
            /// </summary>
            internal void EnableOnly(Control control) => control.Enabled = true;
            internal void DisableControl(Control control) => control.Enabled = false;
            internal void EnableEditorControl(Control control) => control.Enabled = true;
            internal bool IsCheckEdit(Control control) => control is CheckEdit;
            internal bool IsStatusSwitcherControl(Control control) => control is LIS.Express.Controls.ExpressStatusSwitcher;
            internal bool IsAddressControlEditor(Control control) => control is ExpressAddressControl;
        }

        #endregion

        #region Captures

        private sealed class IdHolder
        {
            public int Id;
        }

        private sealed class IdCapture
        {
            public int Id;
        }

        private sealed class IdCollectionHolder
        {
            public ICollection<int> Ids;
        }

        /// <summary>
        /// Keeps a control so that SelectControl can later move input focus to it.
        /// </summary>
        private sealed class ControlBinding
        {
            public Control Control;

            internal void SelectControl()
            {
                this.Control.Select();
            }
        }

        private sealed class ControlBinding2<TValue, TControl>
            where TControl : Control
        {
            public ControlFilter4<TEntity, TValue, TControl> Filter;

            /// <summary>
            /// Reads Filter.Filter on each call, so this object stores no predicate of its own.
            /// </summary>
            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                return this.Filter.Filter;
            }
        }

        private sealed class FilterCaptureWithRule<TValue, TControl, TForm>
            where TControl : Control
            where TForm : GridForm
        {
            public ControlFilter4<TEntity, TValue, TControl> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                return this.Filter.Filter;
            }
        }

        private sealed class BuilderEntry
        {
            public IFilterControl<TEntity> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                return this.Filter.Filter;
            }
        }

        private sealed class RangeBinding2
        {
            public TextFilterBuilder<TEntity> Filter;
            public AdvancedTextEdit Editor;
            public Expression<Func<TEntity, string>> Selector;
            public AdvancedTextEdit SecondEditor;
            public Expression<Func<TEntity, string>> SecondSelector;

            /// <summary>
            /// Holds two editor and selector pairs, one for each text value. GetPredicate reads the
            /// builder's current Filter.
            /// </summary>
            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                return this.Filter.Filter;
            }

            /// <summary>
            /// Each call builds a new ControlFilter3 over Editor and Selector and returns its
            /// DisplayText as a Func&lt;string&gt;. The text selector comes from DelegateCache.
            /// </summary>
            internal Func<string> GetFirstValue()
            {
                Func<TextEdit, string> valueSelector = DelegateCache.TextEditValueSelector;
                // The null check creates the delegate on the first call only. Later calls of any
                // RangeBinding2 reuse the cached one.
                if (valueSelector == null)
                {
                    valueSelector = DelegateCache.Instance.GetTextEditValue;
                    DelegateCache.TextEditValueSelector = valueSelector;
                }
                return new ControlFilter3<TEntity, string, TextEdit>(this.Editor, this.Selector, valueSelector).DisplayText;
            }

            /// <summary>
            /// Mirrors GetFirstValue for SecondEditor and SecondSelector, and uses the other cached
            /// selector, which also reads the editor's Text.
            /// </summary>
            internal Func<string> GetSecondValue()
            {
                Func<TextEdit, string> nameSelector = DelegateCache.TextEditNameSelector;
                if (nameSelector == null)
                {
                    nameSelector = DelegateCache.Instance.GetTextEditContent;
                    DelegateCache.TextEditNameSelector = nameSelector;
                }
                return new ControlFilter3<TEntity, string, TextEdit>(this.SecondEditor, this.SecondSelector, nameSelector).DisplayText;
            }
        }

        private sealed class ControlBinding3<TValue, TItem, TControl>
            where TControl : Control
        {
            public Func<TControl, bool> Exclude;
            public TControl Control;
            public ControlValueFilter<TEntity, TValue, TControl> Filter;
            public ControlItemFilter<TEntity, TItem, TControl> OtherFilter;

            /// <summary>
            /// Exclude must be non-null here because it is invoked without a check. When it returns
            /// false, the predicate ORs Filter with OtherFilter. When it returns true, the method
            /// returns null instead.
            /// </summary>
            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                if (!this.Exclude(this.Control))
                    return MIVITIX.Core.Domain.Data.EntityFramework.Extensions.ExpressionUtility.Or<TEntity>(this.Filter.Predicate, this.OtherFilter.Predicate);
                return null;
            }
        }

        private sealed class ConditionalFilterCapture<TValue, TControl>
            where TControl : Control
        {
            public Func<TControl, bool> Exclude;
            public TControl Control;
            public ControlValueFilter<TEntity, TValue, TControl> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                // A null Exclude counts as not excluded, so the filter's predicate is returned.
                if (this.Exclude == null || !this.Exclude(this.Control))
                    return this.Filter.Predicate;
                return null;
            }
        }

        private sealed class ControlOnlyBinding<TValue, TControl>
            where TControl : Control
        {
            public ControlValueFilter<TEntity, TValue, TControl> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                return this.Filter.Predicate;
            }
        }

        private sealed class ExcludingFilterCapture<TValue, TControl>
            where TControl : Control
        {
            public Func<TControl, bool> Exclude;
            public TControl Control;
            public ControlValueFilter<TEntity, TValue, TControl> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                // Unlike ConditionalFilterCapture, this requires a non-null Exclude delegate.
                if (!this.Exclude(this.Control))
                    return this.Filter.Predicate;
                return null;
            }
        }

        private sealed class ContainerFilterCapture<TControl>
            where TControl : Control
        {
            public ControlTextFilter<TEntity, TControl> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                // Uses the filter's TextPredicate rather than a Predicate member.
                return this.Filter.TextPredicate;
            }
        }

        private sealed class RangeBinding<TValue, TControl>
            where TValue : IComparable
            where TControl : Control
        {
            public RangeFilter<TEntity, TValue, TControl> Filter;

            /// <summary>
            /// Returns the range filter's current Predicate without changing it.
            /// </summary>
            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                return this.Filter.Predicate;
            }
        }

        private sealed class ComparableListBinding<TValue, TControl>
            where TValue : IComparable
            where TControl : Control
        {
            public ContainsFilter<TEntity, TValue, TControl> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                // Returns the contains filter's current Predicate.
                return this.Filter.Predicate;
            }
        }

        private sealed class EnumerableBinding<TValue, TControl>
            where TControl : Control
        {
            public ControlItemFilter<TEntity, TValue, TControl> Filter;

            internal Expression<Func<TEntity, bool>> GetPredicate()
            {
                // Returns the item filter's current Predicate.
                return this.Filter.Predicate;
            }
        }

        private sealed class ActivatorCapture
        {
            public EntityEditor<TEntity, TDto> Binder;
            public object[] Arguments;

            /// <summary>
            /// Activator picks a constructor of the context's runtime type that matches Arguments.
            /// It throws MissingMethodException when none fits, and the cast throws
            /// InvalidCastException when the new object is not a GridForm.
            /// </summary>
            internal GridForm CreateFilter()
            {
                return (GridForm)Activator.CreateInstance(Binder.context.GetType(), this.Arguments);
            }
        }

        private sealed class AddressBinding
        {
            public EntityEditor<TEntity, TDto> Binder;
            public bool Enabled;

            /// <summary>
            /// The cast throws InvalidCastException for any control other than
            /// ExpressAddressControl. Callers therefore pass only controls that
            /// IsAddressControlEditor or IsAddressControl2 accept. The captured Enabled flag is
            /// passed on unchanged.
            /// </summary>
            internal void BindAddress(Control control)
            {
                this.Binder.ResetAddressControl((ExpressAddressControl)control, this.Enabled);
            }
        }

        private sealed class IdContainer
        {
            public int Id;
        }

        /// <summary>
        /// Holds a list of ids for a delegate to read.
        /// </summary>
        private sealed class IdListFilter
        {
            public IList<int> Ids;
        }

        #endregion
    }
}
