using System;
using System.Text.RegularExpressions;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    /// <summary>
    /// Represents a component item that can be nested.
    /// </summary>
    internal class AccessItem : LISEntity
    {
        /// <summary>
        /// Indent and DoubleIndent hold four and eight spaces respectively, one and two nesting
        /// levels.
        /// </summary>
        public const string Indent = "    ";

        public const string DoubleIndent = "        ";

        private AccessItem parent;

        private string name;

        private AccessType? value;

        private string iden;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessItem"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="area">The access control item.</param>
        /// <param name="employee">The employee.</param>
        /// <exception cref="ArgumentNullException"><paramref name="area" /> is <c>null</c>.</exception>
        public AccessItem(
            AccessItem parent,
            Area area,
            Employee employee = null)
        {
            if (area == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(6179));
            }

            // Parent is only recorded here; this constructor does not add the item to the parent's
            // children.
            Parent = parent;
            Name = area.Name;
            // Without an employee the item starts at AccessType.None rather than null, so only
            // groups report a mixed state.
            Value = employee != null ? employee.GetAccess(area.Group, area.Name) : AccessType.None;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessItem"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <exception cref="ArgumentNullException"><paramref name="id" /> is <c>null</c>.</exception>
        public AccessItem(string id)
        {
            // Empty strings are rejected as well as null, though both raise ArgumentNullException.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(6188));
            }

            Name = id;
        }

        public AccessItem Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        ///   Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            protected set { name = value; }
        }

        /// <summary>
        /// Gets or sets the access type.
        /// </summary>
        /// <value>The access type.</value>
        public virtual AccessType? Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public string Iden
        {
            get { return iden; }
            set { iden = value; }
        }
    }
}
