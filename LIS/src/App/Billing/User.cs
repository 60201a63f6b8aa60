/*
 * Holds a user's identity, password hash, role and permissions, and answers access checks by
 * combining the grants of every permission that applies to a group and name. Equality and hashing
 * go by username alone, ignoring case, so users with different ids but the same username are
 * treated as one.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Extensions;

namespace App.Billing;

internal class User : IIdentifiable
{
    private readonly System.Collections.Generic.IList<MIVITIX.Core.Domain.Data.Entities.System.Permission> permissions;

    private int id;

    private string username;

    private MIVITIX.Core.Shared.Enums.UserRole role;

    private string fullName;

    private string passwordHash;

    public User(int id, string username, string firstName, string lastName, string passwordHash, MIVITIX.Core.Shared.Enums.UserRole role, System.Collections.Generic.IEnumerable<MIVITIX.Core.Domain.Data.Entities.System.Permission> permissions)
    {
        Id = id;
        // Username and password hash must not be null; first and last names may be.
        Username = username ?? throw new System.ArgumentNullException(ResourceStrings.GetString2(15638));
        PasswordHash = passwordHash ?? throw new System.ArgumentNullException(ResourceStrings.GetString2(15655));
        Role = role;
        // The separator between last and first name is inserted only when both are non-empty, so a
        // single name gets no separator.
        FullName = string.Format(ResourceStrings.GetString2(15680), lastName, (!string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName)) ? ResourceStrings.GetString2(6584) : string.Empty, firstName);
        // An IList argument is kept as the same object, so later changes to it show through
        // Permissions; any other sequence is copied once.
        System.Collections.Generic.IList<MIVITIX.Core.Domain.Data.Entities.System.Permission> list = permissions as System.Collections.Generic.IList<MIVITIX.Core.Domain.Data.Entities.System.Permission>;
        this.permissions = list ?? permissions.ToList();
    }

    public int Id
    {
        get
        {
            return id;
        }
        protected set
        {
            id = value;
        }
    }

    public string Username
    {
        get
        {
            return username;
        }
        protected set
        {
            username = value;
        }
    }

    public MIVITIX.Core.Shared.Enums.UserRole Role
    {
        get
        {
            return role;
        }
        protected set
        {
            role = value;
        }
    }

    public string FullName
    {
        get
        {
            return fullName;
        }
        protected set
        {
            fullName = value;
        }
    }

    public string PasswordHash
    {
        get
        {
            return passwordHash;
        }
        protected internal set
        {
            passwordHash = value;
        }
    }

    public string DisplayName
    {
        get
        {
            // A null, empty or whitespace-only full name falls back to the username.
            if (!string.IsNullOrWhiteSpace(FullName))
            {
                return FullName;
            }

            return Username;
        }
    }

    public System.Collections.Generic.IEnumerable<MIVITIX.Core.Domain.Data.Entities.System.Permission> Permissions => permissions;

    public MIVITIX.Core.Shared.Enums.AccessType GetAccess(string group, string name)
    {
        // Two applicable permissions granting Read and Write give Read | Write; if none apply, the
        // result is None.
        return Permissions.Where((MIVITIX.Core.Domain.Data.Entities.System.Permission permission) => permission.CanApplyTo(group, name)).Aggregate(MIVITIX.Core.Shared.Enums.AccessType.None, (MIVITIX.Core.Shared.Enums.AccessType current, MIVITIX.Core.Domain.Data.Entities.System.Permission permission) => current | permission.Grant);
    }

    public override bool Equals(object obj)
    {
        User other = obj as User;
        if (other != null)
        {
            return Username.Equals(other.Username, System.StringComparison.InvariantCultureIgnoreCase);
        }

        return false;
    }

    public override int GetHashCode()
    {
        // Lowercasing keeps hashes equal for usernames that differ only in case, as Equals
        // requires.
        return Username.ToLower().GetHashCode();
    }
}
