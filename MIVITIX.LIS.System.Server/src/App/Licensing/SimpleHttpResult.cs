/*
 * Data types for the licensing client's replies. ResponseBody carries the encrypted payload of
 * every reply. The other three types are Json.NET targets for the decrypted JSON, one per status
 * query. Properties missing from the JSON keep their type defaults.
 */
using System;

using MIVITIX.LIS.System.Core.Enums.Licenses;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Enums.Account;

namespace App.Licensing
{
    /// <summary>
    /// Content is Base64 text that LicenseServiceClient decodes and then Rijndael-decrypts; a null
    /// Content makes that decoding throw.
    /// </summary>
    internal class ResponseBody
    {
        private string _content;

        public ResponseBody()
        {
        }

        public string Content
        {
            get
            {
                return _content;
            }

            set
            {
                _content = value;
            }
        }
    }

    internal class AccountStatusResponse
    {
        private AccountStatus _status;

        public AccountStatusResponse()
        {
        }

        public AccountStatus Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }
    }

    /// <summary>
    /// Filled from the license status JSON, or built by the client with Status Blocked and a null
    /// Version when the request fails.
    /// </summary>
    internal class LicenseResponse
    {
        private LicenseStatus _status;
        private Version _version;
        private DateTime _date;

        public LicenseResponse()
        {
        }

        public LicenseStatus Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }

        public Version Version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }

            set
            {
                _date = value;
            }
        }
    }

    internal class ProfileResponse
    {
        private ProfileStatus _status;

        /// <summary>
        /// With no parameterless constructor, Json.NET builds this type through this constructor,
        /// matching the JSON status property to the parameter by name; the client also calls it
        /// directly to report a disabled profile.
        /// </summary>
        public ProfileResponse(ProfileStatus status)
        {
            Status = status;
        }

        public ProfileStatus Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }

    }
} 
