/*
 * Pairs a display name with a value, typically an enum member, so ToString yields the name while
 * Equals compares values. Both static factories list every member of enum type T, differing only
 * in how each name is built.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    class EnumItem
    {
        private string name;
        private object value;

        public EnumItem(object value)
        {
            Name = value.ToString();
            Value = value;
        }
        public EnumItem(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get => name; set => name = value; }

        public object Value { get => this.value; set => this.value = value; }

        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Equality rests on Value alone: items with different names but equal values match, and
        /// any argument that is not an EnumItem gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var valueName = obj as EnumItem;
            if (valueName != null)
            {
                return this.Value.Equals(valueName.Value);
            }
            return false;
        }

        public static IList<EnumItem> GetEnumItems<T>() where T : struct
        {

            List<EnumItem> enumItems = new List<EnumItem>();
            foreach (T e in Enum.GetValues(typeof(T)))
            {
                // The name is the member name, e.g. DayOfWeek.Monday gives "Monday"; the value
                // stays boxed as object.
                enumItems.Add(new EnumItem(e.ToString(), e));
            }

            return enumItems;
        }

        public static IList<EnumItem> GetDescribedEnumItems<T>() where T : struct
        {
            List<EnumItem> enumItems = new List<EnumItem>();
            foreach (T e in Enum.GetValues(typeof(T)))
            {
                // The name comes from EnumHelper.ValueToString rather than the member name.
                enumItems.Add(new EnumItem(EnumHelper.ValueToString<T>(e, false), e));
            }

            return enumItems;
        }
    }
}
