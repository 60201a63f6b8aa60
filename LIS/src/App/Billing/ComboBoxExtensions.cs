/*
 * Binds a ComboBox to a sequence of items, optionally naming its ValueMember through a lambda such
 * as x => x.Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal static class ComboBoxExtensions
    {
        internal static void BindComboBox<TItem, TValue>(this ComboBox comboBox, IEnumerable<TItem> source, Expression<Func<TItem, TValue>> valueMember = null)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(82374));
            }
            if (valueMember != null)
            {
                // The lambda body's text is split on dots and its last segment is kept, so x =>
                // x.Customer.Id sets ValueMember to "Id".
                comboBox.ValueMember = Enumerable.Last<string>(valueMember.Body.ToString().Split(new char[]
                {
                    '.'
                }));
            }
            // An existing IList is bound as is, any other sequence is copied into a list, and a
            // null source binds an empty list.
            comboBox.DataSource = source as IList<TItem> ?? source?.ToList() ?? Enumerable.Empty<TItem>().ToList();
        }
    }
}
