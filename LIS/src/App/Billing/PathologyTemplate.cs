/*
 * Describes pathology fields as plain records of a field name, a caption, a type string, an
 * optional argument and a category, and supplies a fixed default set of them.
 * BuildDefaultTemplates resolves every text through ResourceStrings.GetString2 at call time and
 * returns a newly built list, so no state is shared between calls. The defaults are ordered by
 * category from 1 to 5. Every Type value comes from one of just two resource keys, so entries
 * built with the same key carry an identical type string.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.Pathology;

namespace App.Billing
{
	/// <summary>
	/// A mutable data holder with no validation on any property, so any value, including null, can
	/// be stored or later overwritten by a caller.
	/// </summary>
	internal class PathologyTemplate
	{
		/// <summary>
		/// The caption argument is stored in Caption exactly as passed, with no resource lookup
		/// here, so the caller must resolve it first, as BuildDefaultTemplates does. Argument is
		/// not a parameter, so it starts as null.
		/// </summary>
		public PathologyTemplate(string captionKey, string fieldName, string type, PathologyTemplateCategory category)
		{
			FieldName = fieldName;
			Caption = captionKey;
			Type = type;
			Category = category;
		}

		public string FieldName { get; set; }
		public string Caption { get; set; }
		/// <summary>
		/// The defaults use only two distinct values here, fetched from resource keys 106779 and
		/// 106823.
		/// </summary>
		public string Type { get; set; }
		/// <summary>
		/// Left null by the constructor and by every default entry, so it only has a value if a
		/// caller sets it afterwards.
		/// </summary>
		public string Argument { get; set; }
		/// <summary>
		/// The defaults cast plain integers 1 to 5 to this enum, so their grouping depends on the
		/// enum's numeric values. Renumbering the enum would silently move those entries to other
		/// categories.
		/// </summary>
		public PathologyTemplateCategory Category { get; set; }

		/// <summary>
		/// Builds 30 templates: one in category 1, three in category 2, seven in category 3,
		/// eighteen in category 4 and one in category 5. Each call creates new objects and repeats
		/// every resource lookup, so adding to or editing the returned list does not affect the
		/// result of later calls.
		/// </summary>
		internal static IList<PathologyTemplate> BuildDefaultTemplates()
		{
			// The entries for keys 17459 and 108060 pass the same key as both caption and field
			// name, so those two templates get identical text for both. To keep the list in
			// ascending category order, put any new entry inside the block for its category.
			return new List<PathologyTemplate>()
				{
					new PathologyTemplate(ResourceStrings.GetString2(106713),
						ResourceStrings.GetString2(106752), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)1),

					new PathologyTemplate(ResourceStrings.GetString2(6612),
						ResourceStrings.GetString2(106802), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)2),
					new PathologyTemplate(ResourceStrings.GetString2(6589),
						ResourceStrings.GetString2(106844), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)2),
					new PathologyTemplate(ResourceStrings.GetString2(6635),
						ResourceStrings.GetString2(106865), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)2),

					new PathologyTemplate(ResourceStrings.GetString2(6714),
						ResourceStrings.GetString2(106892), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)3),
					new PathologyTemplate(ResourceStrings.GetString2(6689),
						ResourceStrings.GetString2(106915), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)3),
					new PathologyTemplate(ResourceStrings.GetString2(106938),
						ResourceStrings.GetString2(106959), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)3),
					new PathologyTemplate(ResourceStrings.GetString2(106992),
						ResourceStrings.GetString2(107003), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)3),
					new PathologyTemplate(ResourceStrings.GetString2(107028),
						ResourceStrings.GetString2(107035), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)3),
					new PathologyTemplate(ResourceStrings.GetString2(107056),
						ResourceStrings.GetString2(107069), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)3),
					new PathologyTemplate(ResourceStrings.GetString2(107096),
						ResourceStrings.GetString2(107121), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)3),
					new PathologyTemplate(ResourceStrings.GetString2(107156),
						ResourceStrings.GetString2(107165), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)3),

					new PathologyTemplate(ResourceStrings.GetString2(107188),
						ResourceStrings.GetString2(107219), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107246),
						ResourceStrings.GetString2(107287), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107324),
						ResourceStrings.GetString2(107361), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107394),
						ResourceStrings.GetString2(107431), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107466),
						ResourceStrings.GetString2(16656), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107515),
						ResourceStrings.GetString2(107548), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107579),
						ResourceStrings.GetString2(107608), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107635),
						ResourceStrings.GetString2(107696), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(17905),
						ResourceStrings.GetString2(107725), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107754),
						ResourceStrings.GetString2(107783), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107810),
						ResourceStrings.GetString2(107847), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(17771),
						ResourceStrings.GetString2(107882), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(17985),
						ResourceStrings.GetString2(107913), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(17459),
						ResourceStrings.GetString2(17459), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107934),
						ResourceStrings.GetString2(13842), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(7013),
						ResourceStrings.GetString2(107957), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(107970),
						ResourceStrings.GetString2(107993), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)4),
					new PathologyTemplate(ResourceStrings.GetString2(108010),
						ResourceStrings.GetString2(108043), ResourceStrings.GetString2(106823), (PathologyTemplateCategory)4),

					new PathologyTemplate(ResourceStrings.GetString2(108060),
						ResourceStrings.GetString2(108060), ResourceStrings.GetString2(106779), (PathologyTemplateCategory)5)
				};
		}
	}
}
