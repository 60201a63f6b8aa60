/*
 * Binds a WinForms control to one entity property and turns the control's current value into
 * either a LINQ predicate on that property or a short bold-formatted label. The caller supplies
 * the control, a lambda selecting the property, and a getter that reads the value from the
 * control. Predicate and DisplayText both call that getter on every access, so each reflects the
 * control's state at that moment. BuildPredicate first asks HasValue whether the value means "no
 * condition" and then picks a comparison by the types involved; DisplayText repeats similar
 * emptiness checks itself before formatting.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.Patient;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities;
using RestSharp.Extensions;

namespace App.Billing
{
    internal class ControlFilter3<TEntity ,TValue, TControl> where TEntity :LISEntity where TControl : Control
    {
    	private  readonly TControl control = null;
    	private  readonly Expression<Func<TEntity, TValue>> propertyExpression;
    	private  readonly Func<TControl, TValue> valueGetter;
    	/// <summary>
    	/// Arguments are stored as given; nothing is validated here.
    	/// </summary>
    	public ControlFilter3(TControl control, Expression<Func<TEntity, TValue>> propertyExpression, Func<TControl, TValue> valueGetter)
    	{
    		this.control = control;
    		this.propertyExpression = propertyExpression;
    		this.valueGetter = valueGetter;
    	}
    	public Expression<Func<TEntity, bool>> Predicate
    	{
    		get
    		{
    			// Returns null when the control currently holds no condition, so callers must
    			// handle a missing filter.
    			return this.BuildPredicate(valueGetter(this.control));
    		}
    	}
    	public Func<string> DisplayText
    	{
    		get
    		{
                ControlFilter3<TEntity, TValue, TControl>.DisplayTextClosure closure = new ControlFilter3<TEntity, TValue, TControl>.DisplayTextClosure();
                closure.Text="";
                TValue value=valueGetter(control);
                string text = value != null ? value.ToString() : string.Empty;
                CheckBox checkBox = this.control as CheckBox;
                // A null result means nothing to show: null value, unchecked or indeterminate
                // check box, combo on -1 or the "All" entry, or a NumericUpDown whose value is
                // below its Minimum.
                if (value == null || typeof(TValue).Name == "ExpressMultiSelector`7" && value.Equals("") || (checkBox != null && (checkBox.CheckState == CheckState.Indeterminate || !checkBox.Checked)) || (typeof(TValue).FullName.Contains("System.Nullable") && value == null) || (this.control is ComboBox && (value.Equals(-1) || value.ToString() == LIS.Properties.Resources.All) || (this.control is NumericUpDown && ((this.control as NumericUpDown).Minimum > Int32.Parse(value.ToString()))))) return null;
                
                // The property name drives both the display-name lookup and, for address controls,
                // which selected part is shown.
                string propertyName = StringHelpers.GetLambdaName(propertyExpression);
                string displayName = StringHelpers.GetPropertyDisplayName<TEntity>(propertyName);
                if(this.control is ExpressAddressControl)
                {
                	ExpressAddressControl addressControl = this.control as ExpressAddressControl;
                	// For an address control the raw value is replaced by the text of the matching
                	// part; other property names keep value.ToString().
                	if (propertyName == "Country")
                	    text = addressControl.GetCountrySeletedText();
                	else if (propertyName == "City")
                		text = addressControl.GetCitySelectedText();
                	else if (propertyName == "State")
                		text = addressControl.GetStateSelectedText();
             	    else if (propertyName == "Zip")
                		text = addressControl.GetZipCodeSeletedText();
            	}
            	else if (this.control is ComboBox)
                {
                    // A ComboBox shows its visible Text rather than its selected value; the reader
                    // delegate is created once and cached in a static field.
                    text = (ControlFilter3<TEntity, TValue, TControl>.TextAccessor.TextGetter ?? (ControlFilter3<TEntity, TValue, TControl>.TextAccessor.TextGetter = new Func<Control, string>(ControlFilter3<TEntity, TValue, TControl>.TextAccessor.Instance.ReadText))).Invoke(this.control);
                }
                else if (this.control is ExpressBirthDateAge)
                {
                	text = ((object)value as DateTime?).Value.ToShortDateString();
                }
                // For example, display name "Zip" and text "12345" give "Zip : <b>12345</b>;".
                closure.Text = string.Format("{0} : <b>{1}</b>;", displayName, text);
                // The closure holds the text built now, so later changes to the control do not
                // change what this delegate returns.
                return new Func<string>(closure.GetText);
    		}
    	}
    	/// <summary>
    	/// Returns null whenever HasValue rejects the value or no branch below can form a
    	/// comparison.
    	/// </summary>
    	public Expression<Func<TEntity, bool>> BuildPredicate(object value)
    	{
    		if (this.HasValue(value) == false)
    		{
    			return null;
    		}
    		Expression expression;
    		// Free-text string filters match by substring on the trimmed input, guarded by a null
    		// check on the property; for example "  ab " matches "cabin". Strings from a ComboBox
    		// fall through to the exact-match branch instead.
    		if (typeof(TValue) == typeof(string) && !(control is ComboBox))
    		{
    			string searchText = (value as string)?.Trim() ?? string.Empty;
    			expression = Expression.And(Expression.NotEqual(propertyExpression.Body, Expression.Constant(null)), Expression.Call(propertyExpression.Body, typeof(string).GetMethod("Contains"), Expression.Constant(searchText)));
    		}
    		else
    		{
    			DateTime date;
    			// For DateTime? properties the parsed date is compared to the property's Value
    			// exactly, time part included.
    			if (typeof(TValue) == typeof(DateTime?) && DateTime.TryParse(value.ToString(), out date))
    			{
    				expression = Expression.Equal(Expression.Property(propertyExpression.Body, "Value"), Expression.Constant(date));
    			}
    			else if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(Nullable<>) && value.GetType().GetGenericArguments().Contains(typeof(TValue)))
    			{
    				expression = Expression.Equal(Expression.Property(propertyExpression.Body, "Value"), Expression.Constant(value));
    			}
    			else if (typeof(TValue).IsGenericType && typeof(TValue).GetGenericTypeDefinition() == typeof(Nullable<>) && typeof(TValue).GetGenericArguments().Contains(value.GetType()))
    			{
    				// For example, TValue int? with a boxed 5 gives x => x.Prop.Value == 5.
    				expression = Expression.Equal(Expression.Property(propertyExpression.Body, "Value"), Expression.Constant(value));
    			}
    			else if (value.GetType().IsEnum)
    			{
                    // For a flags enum set to the "All" entry, the property matches when all its
                    // bits lie inside the mask: mask 7 and property 5 give 5 & 7 == 5, true;
                    // property 8 gives 0, false.
                    if (value.ToString() == LIS.Properties.Resources.All && value.GetType().GetAttribute<FlagsAttribute>() != null)
                    {
                        Expression right = Expression.Convert(propertyExpression.Body, typeof(int));
                        int allFlagsMask = (int) value;
                        expression = Expression.Equal(Expression.And(Expression.Constant(allFlagsMask), right), right);
                    }
                    else if (value.ToString() == LIS.Properties.Resources.Any)
                    {
                        // The "Any" entry imposes no condition.
                        return null;    
                    }
                    else
                    {
                        expression = Expression.Equal(propertyExpression.Body, Expression.Constant(value));
                    }
    			}
    			else if (value is string && typeof(TValue) == typeof(string))
    			{
    				// Strings that reach this branch come from a ComboBox and must match exactly
    				// after trimming.
    				string trimmedText = ((string)value).Trim();
    				expression = Expression.Equal(propertyExpression.Body, Expression.Constant(trimmedText));
    			}
    			else if (value is string && typeof(TValue) == typeof(DateTime) && DateTime.TryParse(value.ToString(), out date))
    			{
    				expression = Expression.Equal(propertyExpression.Body, Expression.Constant(date));
    			}
    			else
    			{
    				// Fallback: only a value whose runtime type is exactly TValue is compared;
    				// anything else gives no filter.
    				if (value.GetType() != typeof(TValue))
    				{
    					return null;
    				}
    				expression = Expression.Equal(propertyExpression.Body, Expression.Constant(value));
    			}
    		}
    		// Reusing the selector's parameters keeps the new body bound to the same lambda
    		// parameter.
    		return Expression.Lambda<Func<TEntity, bool>>(expression, propertyExpression.Parameters);
    	}
    	/// <summary>
    	/// Decides whether the value imposes a condition at all; any false result makes
    	/// BuildPredicate return null.
    	/// </summary>
    	private bool HasValue(object value)
    	{
    		string fullName = typeof(TValue).FullName;
    		if (fullName != null && fullName.Contains("System.Nullable") && value == null)
    		{
    			return false;
    		}
    		if (value == null)
    		{
    			return false;
    		}
    		if (typeof(TValue) == typeof(string) && value.Equals(string.Empty))
    		{
    			return false;
    		}
    		CheckBox checkBox = this.control as CheckBox;
    		if (checkBox != null && (checkBox.CheckState == CheckState.Indeterminate || !checkBox.Checked || value.Equals(-1)))
    		{
    			return false;
    		}
    		// -1 is the "nothing selected" index and LIS.Properties.Resources.All is the "all" entry; both
    		// mean no condition.
    		if (this.control is ComboBox && (value.Equals(-1) || value.ToString() == LIS.Properties.Resources.All))
    		{
    			return false;
    		}
    		NumericUpDown numericUpDown = this.control as NumericUpDown;
    		// The value is parsed as Int32 and compared with the control's Minimum, so values
    		// below it count as unset.
    		if (numericUpDown != null && numericUpDown.Minimum > Int32.Parse(value?.ToString()))
    		{
    			return false;
    		}
    		RadioButton radioButton = this.control as RadioButton;
    		if (radioButton != null)
    		{
    			if (!radioButton.Checked || value.Equals(-1))
    			{
    				return false;
    			}
    			// A negative enum value on a radio button is treated as no selection.
    			if (typeof (TValue).IsEnum && ((int) value) < 0)
    			{
    				return false;
    			}
    		}
    		return true;
    	}
    	#region Nested type: DisplayTextClosure
    	/// <summary>
    	/// Carries the text computed in DisplayText for the returned delegate.
    	/// </summary>
    	private sealed class DisplayTextClosure
    	{
    		public string Text;
    		internal string GetText()
    		{
                return Text;
    		}
    	}
    	#endregion
    	#region Nested type: TextAccessor
        [Serializable]
    	private sealed class TextAccessor
    	{
    		public static readonly TextAccessor Instance = new TextAccessor();
    		/// <summary>
    		/// Filled lazily by DisplayText; as a static in a generic class, it is shared by every
    		/// instance with the same type arguments.
    		/// </summary>
    		public static Func<Control, string> TextGetter;
    		internal string ReadText(Control control)
    		{
    			return control.Text;
    		}
    	}
    	#endregion
    }
}
