namespace MIVITIX.LIS.HL7.Models
{
    /// <summary>
    /// Plain ordering-provider details; every field is optional and stays null until set.
    /// </summary>
    public class OrderingProvider
    {
        private string _identifier;
        private string _firstName;
        private string _lastName;
        private string _middleName;

        /// <summary>
        /// Leaves every name part and the identifier null; nothing is checked or trimmed here.
        /// </summary>
        public OrderingProvider()
        {
        }

        /// <summary>
        ///     Unique numeric identifier of the ordering provider (XCN segment - ID Number).
        /// </summary>
        public string Identifier { get { return _identifier; } set { _identifier = value; } }

        /// <summary>
        ///     First name of the ordering provider.
        /// </summary>
        public string FirstName { get { return _firstName; } set { _firstName = value; } }

        /// <summary>
        ///     Last name (or surname) of the ordering provider.
        /// </summary>
        public string LastName { get { return _lastName; } set { _lastName = value; } }

        /// <summary>
        ///     Middle name of the ordering provider (XCN segment - Second and Further Give Name).
        /// </summary>
        public string MiddleName { get { return _middleName; } set { _middleName = value; } }
    }
}
