/*
 * Holds one permission node: its id, its parent link, its area name, its group and root flags, and
 * an optional access value. It also builds a pattern string from its own area name and its
 * parent's. IsGranted reads and writes through Value. Expression uses the ParentPermission object,
 * not ParentPermissionId.
 */
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Forms.Security.ViewModels
{
	/// <summary>
	///	The class that stores the information
	/// of permission data transfer object
	/// </summary>
	public class PermissionDto
	{
		#region Constructor

		public PermissionDto()
		{
		}

		#endregion

		#region Attributes

		public const string ShortSeparator = "    ";
		public const string LongSeparator = "        ";

		private const string RegularExpressionReservedCharacters = ".*";

		private int _id;
		private int _parentPermissionId;
		private PermissionDto _parentPermission;
		private string _areaName;
		private bool _isGroup;
		private bool _isRoot;
		private AccessType? _value;

		#endregion

		#region Properties

		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}
		public int ParentPermissionId
		{
			get
			{
				return _parentPermissionId;
			}
			set
			{
				_parentPermissionId = value;
			}
		}
		public PermissionDto ParentPermission
		{
			get
			{
				return _parentPermission;
			}
			set
			{
				_parentPermission = value;
			}
		}
		public string AreaName
		{
			get
			{
				return _areaName;
			}
			set
			{
				_areaName = value;
			}
		}
		public bool IsGroup
		{
			get
			{
				return _isGroup;
			}
			set
			{
				_isGroup = value;
			}
		}
		public bool IsRoot
		{
			get
			{
				return _isRoot;
			}
			set
			{
				_isRoot = value;
			}
		}
		public AccessType? Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// True only when Value is set and equals Grant, so a null Value reads as false. Assigning
		/// false stores Deny, never null.
		/// </summary>
		public bool IsGranted
		{
			get
			{
				return Value.HasValue && Value.Value == AccessType.Grant;
			}
			set
			{
				Value = (value) ? AccessType.Grant : AccessType.Deny;
			}
		}

		/// <summary>
		/// Example: parent "Lab" and area "Orders" give "Lab.*Orders"; parent "ALL" gives
		/// "Orders.*"; a node without a parent object gives "".
		/// </summary>
		public string Expression
		{
			get
			{
				if (AreaName == "ALL") { return "ALL"; }
				if (ParentPermission?.AreaName == "ALL") { return AreaName + RegularExpressionReservedCharacters; }

				return ParentPermission == null ? "" : FightWithAll(ParentPermission.AreaName) + RegularExpressionReservedCharacters + FightWithAll(AreaName);
			}
		}

		/// <summary>
		/// Maps the literal "ALL" to "na" and leaves other names unchanged.
		/// </summary>
		private string FightWithAll(string value)
		{
			return (value == "ALL") ? "na" : value;
		}

		#endregion

		public override string ToString()
		{
			return AreaName;
		}

	}
}
