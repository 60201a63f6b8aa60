namespace MIVITIX.LIS.HL7.Encoding.Resolvers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using MIVITIX.LIS.HL7.Attributes;

    /// <summary>
    /// Default member resolver which uses the <see cref="HL7PropertyAttribute"/> of each property.
    /// </summary>
    /// <seealso cref="IMemberResolver" />
    public class DefaultMemberResolver : IMemberResolver
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultMemberResolver"/> class.
        /// </summary>
        public DefaultMemberResolver()
        {
            // Nothing to do here.
        }

        #endregion
        #region IMemberResolver

        /// <summary>
        /// Resolves a collection of all members which are HL7-enabled in the class
        /// assigned to the given <see cref="Type"/>.
        /// </summary>
        /// <param name="type">The <see cref="Type"/></param>
        /// <param name="version">The version.</param>
        /// <returns>
        /// Returns a collection of <see cref="PropertyInfo"/> objects
        /// representing each HL7-enabled property on the type.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if type is null.
        /// </exception>
        public IEnumerable<PropertyInfo> Resolve(Type type, string version)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // Only public instance properties are considered. The filter is lazy and runs again on
            // each enumeration.
            return type
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => DefaultMemberResolver.GetHL7PropertyAttribute(property, version) != null);
        }

        /// <summary>
        /// Given a <see cref="PropertyInfo"/> representing a scalar value,
        /// this method will return the corresponding name of the value from
        /// within an HL7 message structure.
        /// </summary>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/>.</param>
        /// <param name="version">The version.</param>
        /// <returns>
        /// The corresponding name of the scalar in HL7.
        /// </returns>
        public string ResolveMemberName(PropertyInfo propertyInfo, string version)
        {
            var attribute = DefaultMemberResolver.GetHL7PropertyAttribute(propertyInfo, version);

            // Throws when the property has neither an attribute for this version nor an
            // unversioned one. MemberName overrides the property name when it is set.
            return attribute is null
                ? throw new Exception()
                : attribute.MemberName ?? propertyInfo.Name;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Gets the HL 7 property attribute.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="version">The version.</param>
        /// <returns>A attribute given by a version.</returns>
        internal static HL7PropertyAttribute GetHL7PropertyAttribute(MemberInfo member, string version)
        {
            // Attributes are read by reflection on every call, with no caching.
            var attributes = member.GetCustomAttributes<HL7PropertyAttribute>().ToList();

            // An attribute whose version matches exactly takes precedence over an unversioned one.
            // A null version matches only unversioned attributes. SingleOrDefault throws
            // InvalidOperationException if two attributes share a version or two lack one.
            if (!attributes.Any())
            {
                return null;
            }

            // Returns the first attribute with a matching version. However, if there isn't a match, it
            // will return an attribute where the supported version isn't set.
            return attributes.SingleOrDefault(attribute => attribute.Version == version)
            ?? attributes.SingleOrDefault(attribute => attribute.Version == null);
        }
        #endregion
    }
}
