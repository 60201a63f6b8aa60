/*
 * Converts enum values to upper-case display text and parses that text back. ValueToString splits
 * a member name into words before each capital that starts a word, and StringToValue strips all
 * whitespace and parses case-insensitively, so the generic label of a member parses back to that
 * member. ResultType and RatioFormula labels that contain symbols or units are written out by hand
 * in paired switch statements, and both sides fall back to the generic conversion. The remaining
 * helpers use reflection over member attributes to build label lists, filter members by group, and
 * read display names, descriptions and sort orders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class EnumHelper
    {
        /// <summary>
        /// Only Active maps to true; every other status, including Inactive, gives false.
        /// </summary>
        public static bool BoolFromStatus(this EntityStatus status)
        {
            return status == EntityStatus.Active;
        }
        public static EntityStatus StatusFromBool(bool status)
        {
            // true gives Active and false gives Inactive, so passing a status through
            // BoolFromStatus and then StatusFromBool turns any non-Active status into Inactive.
            return status ? EntityStatus.Active : EntityStatus.Inactive;
        }
        public static string StatusNameFromBool(bool status)
        {
            // Returns the plain member name, e.g. "Active", not the spaced upper-case text that
            // ValueToString produces.
            return StatusFromBool(status).ToString();
        }

        public static string[] ListEnumCamelCase(Type enumType, bool upperCase = true)
        {
            // Enum.GetValues orders the values by their underlying number, so the labels follow
            // that order rather than the order of declaration.
            var values = new List<string>();
            foreach (var value in Enum.GetValues(enumType))
            {
                values.Add(ValueToString(enumType, value, upperCase));
            }

            return values.ToArray();
        }

        public static string ValueToString(Type enumType, object value, bool upperCase = true)
        {
            // Values with no named member, such as combined flags or undefined numbers, give an
            // empty string.
            string valueStr = Enum.GetName(enumType, value);

            // This check also guards the valueStr.Length - 1 index below, which would be out of
            // range for an empty name.
            if (string.IsNullOrEmpty(valueStr)) return string.Empty;

            StringBuilder result = new StringBuilder();

            // Inserts a space before each capital that is followed by a lowercase letter, e.g.
            // "GreaterThan" becomes "Greater Than" and "HDLLevel" becomes "HDL Level"; the last
            // character is appended after the loop.
            for (int i = 0; i < valueStr.Length - 1; i++)
            {
                if (char.IsUpper(valueStr[i]) && char.IsLower(valueStr[i + 1])) result.Append(' ');
                result.Append(valueStr[i]);
            }

            result.Append(valueStr[valueStr.Length - 1]);

            // The loop puts a space in front of a leading capital, e.g. "GreaterThan" builds "
            // Greater Than", and TrimStart removes it.
            var val = result.ToString().TrimStart();

            // The text is upper-cased by default; StringToValue ignores case, so the label still
            // parses back.
            return upperCase ? val.ToUpper() : val;
        }
        public static string ValueToString(object value, bool upperCase = true)
        {
            // Infers the enum type from the boxed value; a null value throws.
            string valueStr = Enum.GetName(value.GetType(), value);

            if (string.IsNullOrEmpty(valueStr)) return string.Empty;

            StringBuilder result = new StringBuilder();

            // The word splitting is the same as in the Type overload. GetEnumNamesAndDescriptions
            // uses this overload and ListEnumCamelCase uses the other, so both copies must change
            // together to keep their labels the same.
            for (int i = 0; i < valueStr.Length - 1; i++)
            {
                if (char.IsUpper(valueStr[i]) && char.IsLower(valueStr[i + 1])) result.Append(' ');
                result.Append(valueStr[i]);
            }

            result.Append(valueStr[valueStr.Length - 1]);

            var val = result.ToString().TrimStart();

            return upperCase ? val.ToUpper() : val;
        }
        public static string ValueToString<T>(this T value, bool upperCase = true)
        {
            // T must be an enum type itself; Enum.GetName throws ArgumentException for any other
            // type, including a nullable enum.
            return ValueToString(typeof(T), value, upperCase);
        }

        public static TEnum StringToValue<TEnum>(this string name) where TEnum : struct
        {
            StringBuilder sb = new StringBuilder();
            // Strips all whitespace so display names like "GREATER THAN" parse back
            // case-insensitively to GreaterThan.
            foreach (char c in name.Where(c => !char.IsWhiteSpace(c)))
            {
                sb.Append(c);
            }

            // Enum.TryParse also accepts numeric strings, so "99" succeeds even when no member has
            // that value.
            if (Enum.TryParse(sb.ToString(), true, out TEnum r))
                return r;
            // Reached when the stripped text is empty or names no member, e.g. "SPECIFIC CUT OFF"
            // becomes "SPECIFICCUTOFF" and fails unless a member has that name.
            throw new ArgumentException("The specified value " + name + " is not defined in the " + typeof(TEnum).FullName + " enumeration");
        }
        /// <summary>
        /// Strips whitespace the same way as StringToValue but returns false instead of throwing.
        /// On failure, Enum.TryParse leaves result at default(TEnum).
        /// </summary>
        public static bool TryStringToValue<TEnum>(string name, out TEnum result) where TEnum : struct
        {
            StringBuilder sb = new StringBuilder();
            foreach (var c in name.Where(c => !char.IsWhiteSpace(c)))
            {
                sb.Append(c);
            }

            return Enum.TryParse(sb.ToString(), true, out result);
        }

        public static string[] ListEnumResultTypes()
        {
            // These labels must match ResultTypeValueToString and ResultTypeStringToValue so that
            // a selected label maps back to its enum value.
            return new[] { "OPEN RESULT W/O UNIT", "OPEN RESULT WITH UNIT", "A VALUE - A VALUE", ">= VALUE", "<= VALUE", "> VALUE", "< VALUE", "ALPHA RESULTS", "MICROBIOLOGY", "ALPHA MICROBIOLOGY", "SPECIFIC CUT OFF" };
        }
        public static string ResultTypeValueToString(ResultType value)
        {
            switch (value)
            {
                // These labels contain symbols, so ValueToString cannot produce them from member
                // names.
                case ResultType.RangeValue:
                    return "A VALUE - A VALUE";
                case ResultType.GreaterOrEqual:
                    return ">= VALUE";
                case ResultType.LessOrEqual:
                    return "<= VALUE";
                case ResultType.GreaterThan:
                    return "> VALUE";
                case ResultType.LessThan:
                    return "< VALUE";
                // These special labels and the cases in ResultTypeStringToValue must be kept in
                // pairs; otherwise a label will not round-trip.
                case ResultType.OpenWithoutUnit:
                    return "OPEN RESULT W/O UNIT";
                // Any other member gets the generic spaced upper-case name.
                default:
                    return ValueToString(typeof(ResultType), value);
            }
        }
        public static ResultType ResultTypeStringToValue(string name)
        {
            // The switch on a string is exact and case-sensitive. A label in another case skips
            // these cases and goes to StringToValue, which parses only labels built from member
            // names.
            switch (name)
            {
                case "OPEN RESULT W/O UNIT":
                    return ResultType.OpenWithoutUnit;
                case "A VALUE - A VALUE":
                    return ResultType.RangeValue;
                case ">= VALUE":
                    return ResultType.GreaterOrEqual;
                case "<= VALUE":
                    return ResultType.LessOrEqual;
                case "> VALUE":
                    return ResultType.GreaterThan;
                case "< VALUE":
                    return ResultType.LessThan;
                default:
                    // An unknown label throws ArgumentException from StringToValue.
                    return StringToValue<ResultType>(name);
            }
        }

        /// <summary>
        /// Only Urinalisis and Lab produce a list; any other test type, including the default
        /// Profile, returns null.
        /// </summary>
        public static string[] ListEnumRatioFormulas(TestType testType = TestType.Profile)
        {
            // GetFields on an enum type returns one static field for each member plus the instance
            // field value__, which has no attribute and is filtered out. GetValue ignores its
            // argument for static fields, and each field yields its boxed member.
            var listRatios =
                typeof(RatioFormula).GetFields().Where(f =>
                {
                    var attribute = f.GetCustomAttribute<EnumValueRatioFormulaDetailAttribute>();

                    return attribute != null && attribute.TestType == TestType.Lab;
                }).Select(x => x.GetValue(x) as RatioFormula?);

            // Both queries are lazy, so only the one picked by testType is evaluated.
            var listUrinalisisratios = typeof(RatioFormula).GetFields().Where(f =>
            {
                var attribute = f.GetCustomAttribute<EnumValueRatioFormulaDetailAttribute>();

                return attribute != null && attribute.TestType == TestType.Urinalisis;
            }).Select(x => x.GetValue(x) as RatioFormula?);

            // A member with no mapping in RatioFormulaValueToString is labelled by its spaced
            // upper-case name.
            if (testType == TestType.Urinalisis)
            {
                // Sorted by display text, not by enum value.
                return listUrinalisisratios.Select(x => RatioFormulaValueToString(x.Value)).OrderBy(s => s).ToArray();
            }

            if (testType == TestType.Lab)
            {
                return listRatios.Select(x => RatioFormulaValueToString(x.Value)).OrderBy(s => s).ToArray();
            }

            return null;
        }
        /// <summary>
        /// The unit labels keep mixed case ("pg/mL", "ng/dL"), so these labels are not all upper
        /// case.
        /// </summary>
        public static string RatioFormulaValueToString(this RatioFormula value)
        {
            switch (value)
            {
                // Display names here and the cases in RatioFormulaStringToValue must be kept in
                // pairs so the round trip holds.
                case RatioFormula.BunCreatinineRatio:
                    return "BUN/CREATININE RATIO";
                case RatioFormula.HdlCholesterolRatio:
                    return "HDL/CHOLESTEROL RATIO";
                case RatioFormula.AgRatio:
                    return "A/G RATIO";
                case RatioFormula.UrinalisisPotein24:
                    return "PROTEIN, 24 HR";
                case RatioFormula.PercentageLD:
                    return "L/D PERCENTAGE";
                case RatioFormula.PericentageTestosteroneUnit1:
                    return "FREE TESTOSTERONE (pg/mL)";
                case RatioFormula.PercentageTestosteroneUnit2:
                    return "FREE TESTOSTERONE (ng/dL)";
                default:
                    return ValueToString(value);
            }
        }
        public static RatioFormula RatioFormulaStringToValue(string name)
        {
            // Matching is case-sensitive, so "free testosterone (pg/mL)" misses its case and falls
            // through to StringToValue, which then fails on the punctuation unless a member has
            // that exact name.
            switch (name)
            {
                case "BUN/CREATININE RATIO":
                    return RatioFormula.BunCreatinineRatio;
                case "HDL/CHOLESTEROL RATIO":
                    return RatioFormula.HdlCholesterolRatio;
                case "A/G RATIO":
                    return RatioFormula.AgRatio;
                case "PROTEIN, 24 HR":
                    return RatioFormula.UrinalisisPotein24;
                case "L/D PERCENTAGE":
                    return RatioFormula.PercentageLD;
                case "FREE TESTOSTERONE (pg/mL)":
                    return RatioFormula.PericentageTestosteroneUnit1;
                case "FREE TESTOSTERONE (ng/dL)":
                    return RatioFormula.PercentageTestosteroneUnit2;
                default:
                    return StringToValue<RatioFormula>(name);
            }
        }

        public static string[] ListEnumDateRanges()
        {
            return new[] { "TODAY", "TOMORROW", "NEXT 7 DAYS", "NEXT 30 DAYS", "NEXT 12 MONTHS" };
        }

        /// <summary>
        /// Results are yielded lazily, in the order of the underlying values. Each tuple holds the
        /// spaced upper-case name and either the attribute's Name in upper case or, with no
        /// attribute, the same spaced name. An attribute whose Name is null gives a null
        /// description.
        /// </summary>
        public static IEnumerable<Tuple<string, string>> GetEnumNamesAndDescriptions<T>()
        {
            Type enumType = typeof(T);

            foreach (var enumValue in Enum.GetValues(enumType))
            {
                // Looks up the field by member name, so values with no name, such as combined
                // flags, give a null field and are skipped.
                FieldInfo fi = enumValue.GetType().GetField(enumValue.ToString());

                if (fi != null)
                {
                    var name = ValueToString(enumValue);
                    var attr = fi.GetCustomAttribute<EnumDetailsAttribute>();

                    if (attr != null)
                        yield return new Tuple<string, string>(name, attr.Name?.ToUpper());
                    else
                    {
                        yield return new Tuple<string, string>(name, name);
                    }
                }
            }
        }
        /// <summary>
        /// Works the same way as GetEnumNamesAndDescriptions, but the first item is the value
        /// itself. With no attribute, the description is the spaced upper-case name.
        /// </summary>
        public static IEnumerable<Tuple<T, string>> GetEnumValuesAndDescriptions<T>()
        {
            Type enumType = typeof(T);

            foreach (var enumValue in Enum.GetValues(enumType))
            {
                string name = enumValue.ToString();
                FieldInfo fi = enumValue.GetType().GetField(name);

                if (fi != null)
                {
                    var attr = fi.GetCustomAttribute<EnumDetailsAttribute>();

                    if (attr != null)
                        yield return new Tuple<T, string>((T)enumValue, attr.Name?.ToUpper());
                    else
                    {
                        yield return new Tuple<T, string>((T)enumValue, ValueToString(enumValue));
                    }
                }
            }
        }
        /// <summary>
        /// Returns, lazily and in the order of the underlying values, the members whose
        /// EnumDetailsAttribute Group equals the group argument.
        /// </summary>
        public static IEnumerable<T> GetValues<T>(object group)
        {
            Type enumType = typeof(T);

            foreach (var enumValue in Enum.GetValues(enumType))
            {
                string name = enumValue.ToString();
                FieldInfo fi = enumValue.GetType().GetField(name);

                if (fi != null)
                {
                    var attr = fi.GetCustomAttribute<EnumDetailsAttribute>();

                    // Values with no EnumDetailsAttribute are never returned. Equals is called on
                    // the attribute's Group, so a null Group throws.
                    if (attr != null && attr.Group.Equals(group))
                        yield return (T)enumValue;
                }
            }
        }

        /// <summary>
        /// The five comparison rule types listed here count as numeric; every other ReflexRuleType
        /// gives false.
        /// </summary>
        public static bool IsNumeric(this ReflexRuleType ruleType)
        {
            return ruleType == ReflexRuleType.LessThan ||
                ruleType == ReflexRuleType.LessOrEqual ||
                   ruleType == ReflexRuleType.GreatherThan ||
                   ruleType == ReflexRuleType.GreatherOrEqual ||
                   ruleType == ReflexRuleType.Equal;
        }
        public static string GetDisplayName(this Enum enumValue)
        {
            // Throws when the member has no DisplayAttribute or the value has no named member.
            return enumValue.GetType().GetMember(enumValue.ToString())
                .First()
                .GetCustomAttribute<DisplayAttribute>()
                .GetName();
        }
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            // Falls back to the member name, or the number for an unnamed value, when there is no
            // DescriptionAttribute.
            return field?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                                        .Cast<DescriptionAttribute>()
                            .FirstOrDefault()?.Description ?? value.ToString();
        }
        public static int GetOrderValue(Enum value)
        {
            // The value is the sort key, so an ascending sort puts members with smaller Order
            // values first.
            var field = value.GetType().GetField(value.ToString());

            // Members with no OrderAttribute sort last. An unnamed value makes field null and
            // throws.
            return field.GetCustomAttribute<OrderAttribute>()?.Order ?? int.MaxValue;
        }
    }
}
