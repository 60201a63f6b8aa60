/*
 * Declares an internal sealed attribute that carries two public boolean fields and holds no logic;
 * it is hidden from editor member lists, excluded from code coverage, and can be applied to types,
 * interfaces, delegates and most member kinds.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace MIVITIX.Core.BusinessLogicRefitInternalGenerated
{
	[ExcludeFromCodeCoverage]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	internal sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers;
		public bool Conditional;
	}
}
