/*
 * Registers filter bindings that tie Windows Forms controls to entity properties on the editor.
 * Each Bind method wraps a control, a property expression and a selector in a filter object, wraps
 * that filter in a binding, appends the binding's GetPredicate delegate to the shared predicates
 * list and records the control in boundControls. The predicates list holds factories that return
 * an expression only when invoked, so the expression is built at that later call, not at bind
 * time. Every method returns this, so calls can be chained while the editor is configured.
 */
namespace App.Billing
{
    internal partial class EntityEditor<TEntity, TDto> :
        IReportPreview, System.IDisposable
        where TEntity : MIVITIX.Core.Domain.Data.Entities.LISEntity
        where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        /// <summary>
        /// Builds a binding with two filters over one control: a value filter on the scalar
        /// property and an item filter on the collection property. Both item arguments default to
        /// null and are passed on as given. Being virtual, a derived editor can replace this
        /// registration.
        /// </summary>
        public virtual EntityEditor<TEntity, TDto>
            BindWithCollection<TValue, TItem, TControl>(
                TControl control,
                System.Linq.Expressions.Expression<System.Func<TEntity, TValue>> property,
                System.Func<TControl, TValue> valueSelector,
                System.Linq.Expressions.Expression<System.Func<TEntity, System.Collections.Generic.IEnumerable<TItem>>> itemsProperty = null,
                System.Func<TControl, System.Collections.Generic.IEnumerable<TItem>> itemsSelector = null,
                System.Func<TControl, bool> exclude = null
            )
            where TControl : System.Windows.Forms.Control
        {
            // Exclude and Control are set on the binding itself, apart from the filters, so the
            // binding can consult the exclude test against the same control the filters read.
            var binding = new EntityEditor<TEntity, TDto>.ControlBinding3<
                TValue, TItem, TControl>
            {
                Exclude = exclude,
                Control = control,
                Filter = new ControlValueFilter<
                    TEntity, TValue, TControl>(
                    control, property, valueSelector
                ),
                OtherFilter =
                    new ControlItemFilter<TEntity, TItem, TControl>(
                        control, itemsProperty, itemsSelector),
            };
            // Only the method group is stored; GetPredicate runs each time the predicates list is
            // evaluated, not here.
            predicates.Add(binding.GetPredicate);

            // The Contains guard keeps this method from entering a control in boundControls a
            // second time when it is bound more than once.
            if (!boundControls.Contains(binding.Control))
            {
                boundControls.Add(binding.Control);
            }

            return this;
        }

        /// <summary>
        /// Registers a single value filter whose binding also carries an optional exclude test on
        /// the control. It has the same shape as BindConditional, but the binding type is
        /// ConditionalFilterCapture.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindWithPredicate<TValue, TControl>(
                System.Linq.Expressions.Expression<System.Func<TEntity, TValue>> property,
                TControl control,
                System.Func<TControl, TValue> valueSelector,
                System.Func<TControl, bool> exclude = null
            )
            where TControl : System.Windows.Forms.Control

        {
            // The filter gets the control, property and selector, while the binding holds Exclude
            // and Control. Both refer to the same control.
            var binding = new EntityEditor<TEntity, TDto>.ConditionalFilterCapture<
                TValue, TControl>
            {
                Exclude = exclude,
                Control = control,
                Filter = new ControlValueFilter<
                    TEntity, TValue, TControl>(
                    control, property, valueSelector
                ),
            };
            predicates.Add(binding.GetPredicate);

            if (!boundControls.Contains(binding.Control))
            {
                boundControls.Add(binding.Control);
            }

            return this;
        }

        /// <summary>
        /// Plain value binding with no exclude test. BindTextBox, BindRichTextBox and BindCheckBox
        /// all route through here.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindValue<TValue, TControl>(
                System.Linq.Expressions.Expression<System.Func<TEntity, TValue>> property,
                TControl control,
                System.Func<TControl, TValue> valueSelector
            )
            where TControl : System.Windows.Forms.Control

        {
            // Only Filter is set on this binding. The control reaches it solely through the
            // filter, so the Contains check below uses the control parameter directly.
            var binding = new EntityEditor<TEntity, TDto>.ControlOnlyBinding<
                TValue, TControl>
            {
                Filter = new ControlValueFilter<
                    TEntity, TValue, TControl>(
                    control, property, valueSelector
                ),
            };
            predicates.Add(binding.GetPredicate);

            if (!boundControls.Contains(control))
            {
                boundControls.Add(control);
            }

            return this;
        }


        /// <summary>
        /// Same inputs as BindWithPredicate, but the binding type is ExcludingFilterCapture.
        /// Choosing between the two decides which binding's GetPredicate handles the exclude test.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindConditional<TValue, TControl>(
                System.Linq.Expressions.Expression<System.Func<TEntity, TValue>> property,
                TControl control,
                System.Func<TControl, TValue> valueSelector,
                System.Func<TControl, bool> exclude = null
            )
            where TControl : System.Windows.Forms.Control
        {
            // Exclude may be null here because the parameter defaults to null.
            var binding = new EntityEditor<TEntity, TDto>.ExcludingFilterCapture<
                TValue, TControl>
            {
                Exclude = exclude,
                Control = control,
                Filter = new ControlValueFilter<
                    TEntity, TValue, TControl>(
                    control, property, valueSelector
                ),
            };
            predicates.Add(binding.GetPredicate);

            if (!boundControls.Contains(binding.Control))
            {
                boundControls.Add(binding.Control);
            }

            return this;
        }

        /// <summary>
        /// Binds a control's single string value against a property that yields a sequence of
        /// strings, through a text filter rather than a value filter.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindStrings<TControl>(
                System.Linq.Expressions.Expression<System.Func<TEntity, System.Collections.Generic.IEnumerable<string>>> property,
                TControl control,
                System.Func<TControl, string> valueSelector
            )
            where TControl : System.Windows.Forms.Control
        {
            var binding = new EntityEditor<TEntity, TDto>.ContainerFilterCapture<
                TControl>
            {
                Filter = new ControlTextFilter<
                    TEntity, TControl>(
                    control, property, valueSelector
                ),
            };
            predicates.Add(binding.GetPredicate);

            // Adds the control without the Contains check used by the single-value methods above.
            boundControls.Add(control);

            return this;
        }

        /// <summary>
        /// Binds one property to a pair of controls read with the same selector, so both controls
        /// must be of one type, such as two date pickers. TValue must be IComparable so the filter
        /// can order the property against both bounds. The two labels are forwarded unchanged to
        /// RangeFilter.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindRange<TValue, TControl>(

                System.Linq.Expressions.Expression<System.Func<TEntity, TValue>> property,
                TControl fromControl, TControl toControl,
                System.Func<TControl, TValue> valueSelector,
                string fromLabel = "", string toLabel = ""
            )
            where TValue : System.IComparable
            where TControl : System.Windows.Forms.Control
        {
            // The filter receives fromControl before toControl, and this order fixes which control
            // acts as the lower bound.
            var binding = new EntityEditor<TEntity, TDto>.RangeBinding<
                TValue, TControl>
            {
                Filter = new RangeFilter<
                    TEntity, TValue, TControl>(
                    fromControl, toControl, property, valueSelector, fromLabel,
                    toLabel
                ),
            };
            predicates.Add(binding.GetPredicate);

            // Both range controls are recorded, each without a Contains check.
            boundControls.Add(fromControl);
            boundControls.Add(toControl);

            return this;
        }


        /// <summary>
        /// Binds a control that yields several values, such as selected list items, to one scalar
        /// property through a contains-style filter.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindValues<TValue, TControl>(
                System.Linq.Expressions.Expression<System.Func<TEntity, TValue>> property,
                TControl control,
                System.Func<TControl, System.Collections.Generic.IEnumerable<TValue>> valueSelector
            )
            where TValue : System.IComparable
            where TControl : System.Windows.Forms.Control
        {
            // ContainsFilter takes the property before the control, unlike the other filter
            // constructors in this file, which take the control first.
            var binding = new EntityEditor<TEntity, TDto>.ComparableListBinding<
                TValue, TControl>
            {
                Filter = new ContainsFilter<
                    TEntity, TValue, TControl>(
                    property, control, valueSelector
                ),
            };
            predicates.Add(binding.GetPredicate);

            boundControls.Add(control);

            return this;
        }


        /// <summary>
        /// Binds a control that yields several values to a property that is itself a sequence,
        /// reusing ControlItemFilter, the same item filter BindWithCollection uses.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindCollection<TValue, TControl>(
                System.Linq.Expressions.Expression<System.Func<TEntity, System.Collections.Generic.IEnumerable<TValue>>> property,
                TControl control,
                System.Func<TControl, System.Collections.Generic.IEnumerable<TValue>> valueSelector
            )
            where TControl : System.Windows.Forms.Control
        {
            var binding = new EntityEditor<TEntity, TDto>.EnumerableBinding<
                TValue, TControl>
            {
                Filter =
                    new ControlItemFilter<TEntity, TValue, TControl>(
                        control, property, valueSelector),
            };
            predicates.Add(binding.GetPredicate);

            boundControls.Add(control);

            return this;
        }


        /// <summary>
        /// Shortcut that binds a TextBox's Text to a string property.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindTextBox(
                System.Linq.Expressions.Expression<System.Func<TEntity, string>> property,
                System.Windows.Forms.TextBox textBox)
        {
            // The box is added here first, so the Contains check inside BindValue finds it and
            // does not add it again.
            boundControls.Add(textBox);

            return BindValue(property, textBox, x => x.Text);
        }


        public EntityEditor<TEntity, TDto>
            BindRichTextBox(
                System.Linq.Expressions.Expression<System.Func<TEntity, string>> property,
                System.Windows.Forms.RichTextBox richTextBox)
        {
            boundControls.Add(richTextBox);

            return BindValue(property, richTextBox, x => x.Text);
        }


        /// <summary>
        /// Shortcut that binds a CheckBox's Checked state. Unlike the text shortcuts, it leaves
        /// recording the control entirely to BindValue.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            BindCheckBox(
                System.Linq.Expressions.Expression<System.Func<TEntity, bool>> property,
                System.Windows.Forms.CheckBox checkBox)
        {
            return
                BindValue(property, checkBox, x => x.Checked)
                ;
        }


        /// <summary>
        /// Adds a custom predicate factory that has no control behind it, so nothing is added to
        /// boundControls.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            AddPredicate(
                System.Func<System.Linq.Expressions.Expression<System.Func<TEntity, bool>>> predicate)
        {
            // A null factory is ignored rather than stored, so evaluation never meets a null entry
            // from this path.
            if (predicate != null)
            {
                predicates.Add(predicate);
            }

            return this;
        }


        /// <summary>
        /// Only sets the ShowStatus flag and returns the editor for chaining.
        /// </summary>
        public EntityEditor<TEntity, TDto>
            SetShowStatus(
                bool showStatus)
        {
            ShowStatus = showStatus;
            return this;
        }

        public EntityEditor<TEntity, TDto>
            WithEntityStatus(
                MIVITIX.Core.BusinessLogic.Enums.EntityStatus status)
        {
            // The status is stored on the shared model rather than added as a predicate, so it
            // stays apart from the control-driven filters.
            model.StatusFilter = status;
            return this;
        }
    }
}
