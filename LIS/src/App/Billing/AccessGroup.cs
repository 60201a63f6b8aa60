using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Represents a component item that holds multiple <see cref="AccessItem"/>.
    /// </summary>
    /// <remarks>
    /// In this case, <see cref="AccessItem.Value"/> can not be defined.
    /// Instead, this item figures out the access type based on the sub items - if all the sub items
    /// access types are the same, the parent item holds that access type, otherwise it is null.
    /// </remarks>
    internal class AccessGroup : AccessItem
    {
        /// <summary>
        /// Children are stored in insertion order; AddChild does not reject duplicates or set the
        /// child's Parent.
        /// </summary>
        private readonly List<AccessItem> children;

        /// <summary>
        /// Groups use the id constructor, so they get no Parent and no stored value of their own.
        /// </summary>
        public AccessGroup(string id)
            : base(id)
        {
            children = new List<AccessItem>();
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public override AccessType? Value
        {
            get
            {
                // Distinct collapses equal child values, so a group reports a value only when
                // every child agrees; mixed children give null.
                var values = children.Select(item => item.Value).Distinct().ToList();
                // An empty group also yields null, since zero distinct values is not exactly one.
                return values.Count != 1 ? null : values[0];
            }

            set
            {
                // Setting pushes the same value to every child, including nested groups, which
                // pass it down in turn; setting null clears all of them.
                children.ForEach(item => item.Value = value);
            }
        }

        /// <summary>
        ///   Gets the items.
        /// </summary>
        /// <value>The items.</value>
        public IEnumerable<AccessItem> Children
        {
            get { return children; }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void AddChild(AccessItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(6158));
            }

            children.Add(item);
        }
    }
}
