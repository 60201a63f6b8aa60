/*
 * Builds a DevExpress repository editor for one grid column through chained With calls, each of
 * which returns the same builder. The constructor picks the editor kind from a CommentFlags value
 * and names the editor after the property path taken from the lambda's text. Later calls can add a
 * start value, display-text and parse handlers, and a read-only state. WithFilter stores a row
 * predicate in FilterForUse for the caller to read.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel.DataAnnotations;

namespace App.Billing
{
    internal class ColumnEditorBuilder<T, TReturn>
    {
        public RepositoryItem RepositoryItem { get; set; }
        public CommentFlags Type { get; set; }
        public Func<T, bool> FilterForUse { get; set; }
        public ColumnEditorBuilder(CommentFlags type, Expression<Func<T, TReturn>> expression)
        {
            Type = type;
            RepositoryItem = CreateRepositoryItem(type);
            var propertyName = expression.Body.ToString();
            // Strips the lambda parameter and its dot from the body text, so "x.Patient.Name" with
            // parameter "x" becomes "Patient.Name". A body that is only the parameter gives an
            // empty string.
            propertyName = propertyName.Length > expression.Parameters[0].Name.Length ? propertyName.Substring(expression.Parameters[0].Name.Length + 1) : string.Empty;
            // Keeps the first segment of the path, so "Patient.Name" gives "Patient".
            var mainProperty = propertyName.Contains('.') ? propertyName.Substring(0, propertyName.IndexOf('.')) : propertyName;
            var propertyOwner = typeof(T);
            // GetProperty returns null when T has no public property with this name, and then the
            // display-name lookup is skipped.
            var property = propertyOwner.GetProperty(mainProperty);
            if (property != null)
            {
                var displayAttribute = (DisplayAttribute)property.GetCustomAttributes(typeof(DisplayAttribute), true).FirstOrDefault();
                mainProperty = displayAttribute != null ? displayAttribute.Name : WinFormsHelpers.SplitCamelCase(mainProperty);
            }

            // Uses the full path, so the example above gives the name
            // "RepositoryItemPatient.Name".
            RepositoryItem.Name = string.Concat("RepositoryItem", propertyName);
        }
        private RepositoryItem CreateRepositoryItem(CommentFlags type)
        {
            // Only these three values get specific editors; any other value, including other flag
            // combinations, falls through to a plain RepositoryItem.
            switch (type)
            {
                case CommentFlags.All:
                    return new RepositoryItemCheckedComboBoxEdit();
                case CommentFlags.PinnedUrgent:
                    return new RepositoryItemCheckEdit();
                case CommentFlags.Urgent:
                    return new RepositoryItemTextEdit();
            }

            return new RepositoryItem();
        }
        public ColumnEditorBuilder<T, TReturn> WithValue(object value)
        {
            // Sets the start value only when Type includes the Pinned bit. The null-conditional
            // skips editor types that have no EditValue property.
            if (Type.HasFlag(CommentFlags.Pinned))
                RepositoryItem.GetType().GetProperty("EditValue")?.SetValue(RepositoryItem, value);

            return this;
        }
        public ColumnEditorBuilder<T, TReturn> WithCustomDisplayText(DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler handler)
        {
            RepositoryItem.CustomDisplayText += handler;
            return this;
        }
        public ColumnEditorBuilder<T, TReturn> WithReadOnly(bool readOnly)
        {
            RepositoryItem.ReadOnly = readOnly;
            return this;
        }
        public ColumnEditorBuilder<T, TReturn> WithFilter(Func<T, bool> filter)
        {
            FilterForUse = filter;
            return this;
        }

        public ColumnEditorBuilder<T, TReturn> WithParser(Func<TReturn, TReturn> parser)
        {
            RepositoryItem.ParseEditValue += (sender, e) =>
            {
                // Marking the event handled makes the editor take the parsed value instead of its
                // own conversion. The cast throws if the raw value is not a TReturn.
                e.Handled = true;
                e.Value = parser((TReturn)e.Value);
            };

            return this;
        }
    }
}
