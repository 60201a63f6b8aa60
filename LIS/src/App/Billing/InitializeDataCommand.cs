/*
 * Defines 67 internal subclasses of Area, each adding nothing but a parameterless constructor that
 * passes two values from ResourceStrings.GetString2 to the Area base constructor. The classes have
 * no fields, overrides or shared state, so each one differs from the others only in the two
 * integer keys it uses. The second key is different in every class and rises strictly from
 * LocaleEntry01 to LocaleEntry67. The first key is shared in runs: 17434 for entries 01 to 30, and
 * 15804 for entries 31 to 67, except 15858 in entry 50 and 16656 in entry 55.
 */
namespace App.Billing
{
    /// <summary>
    /// Opens the run of 30 classes whose first base argument comes from key 17434. Both GetString2
    /// calls are evaluated again each time an instance is created, before the Area constructor body
    /// runs, because they are arguments to the base call. Any lookup cost or failure therefore
    /// shows up at construction time and not when the class is loaded.
    /// </summary>
    internal class LocaleEntry01 : Area
    {
        /// <summary>
        /// The argument order follows Area's constructor, with the shared key first and the
        /// per-class key second. Swapping the two keys would hand Area its values in the wrong
        /// positions, with no error from the compiler.
        /// </summary>
        public LocaleEntry01() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17694)) { }
    }

    /// <summary>
    /// The second key steps from 17694 to 17715 here. Any new entry placed between two existing
    /// classes would need a key that keeps this strictly rising order if that order is to hold.
    /// </summary>
    internal class LocaleEntry02 : Area
    {
        public LocaleEntry02() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17715)) { }
    }

    internal class LocaleEntry03 : Area
    {
        public LocaleEntry03() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17756)) { }
    }

    internal class LocaleEntry04 : Area
    {
        public LocaleEntry04() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17771)) { }
    }

    internal class LocaleEntry05 : Area
    {
        public LocaleEntry05() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17804)) { }
    }

    internal class LocaleEntry06 : Area
    {
        public LocaleEntry06() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17821)) { }
    }

    internal class LocaleEntry07 : Area
    {
        public LocaleEntry07() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17838)) { }
    }

    internal class LocaleEntry08 : Area
    {
        public LocaleEntry08() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17857)) { }
    }

    internal class LocaleEntry09 : Area
    {
        public LocaleEntry09() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17880)) { }
    }

    internal class LocaleEntry10 : Area
    {
        public LocaleEntry10() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17905)) { }
    }

    internal class LocaleEntry11 : Area
    {
        public LocaleEntry11() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17924)) { }
    }

    internal class LocaleEntry12 : Area
    {
        public LocaleEntry12() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17943)) { }
    }

    internal class LocaleEntry13 : Area
    {
        public LocaleEntry13() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17962)) { }
    }

    internal class LocaleEntry14 : Area
    {
        public LocaleEntry14() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17985)) { }
    }

    /// <summary>
    /// Like every class in this run, LocaleEntry15 pairs the common key 17434 with its own key,
    /// here 18008. The two lookups stay fixed inside the constructor, so nothing a caller passes
    /// can change them.
    /// </summary>
    internal class LocaleEntry15 : Area
    {
        public LocaleEntry15() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18008)) { }
    }

    internal class LocaleEntry16 : Area
    {
        public LocaleEntry16() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18027)) { }
    }

    internal class LocaleEntry17 : Area
    {
        public LocaleEntry17() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18050)) { }
    }

    internal class LocaleEntry18 : Area
    {
        public LocaleEntry18() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18067)) { }
    }

    internal class LocaleEntry19 : Area
    {
        public LocaleEntry19() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18080)) { }
    }

    internal class LocaleEntry20 : Area
    {
        public LocaleEntry20() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18101)) { }
    }

    internal class LocaleEntry21 : Area
    {
        public LocaleEntry21() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18130)) { }
    }

    internal class LocaleEntry22 : Area
    {
        public LocaleEntry22() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18155)) { }
    }

    internal class LocaleEntry23 : Area
    {
        public LocaleEntry23() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18184)) { }
    }

    internal class LocaleEntry24 : Area
    {
        public LocaleEntry24() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18209)) { }
    }

    internal class LocaleEntry25 : Area
    {
        public LocaleEntry25() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18252)) { }
    }

    internal class LocaleEntry26 : Area
    {
        public LocaleEntry26() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18281)) { }
    }

    internal class LocaleEntry27 : Area
    {
        public LocaleEntry27() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18292)) { }
    }

    internal class LocaleEntry28 : Area
    {
        public LocaleEntry28() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18317)) { }
    }

    internal class LocaleEntry29 : Area
    {
        public LocaleEntry29() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18350)) { }
    }

    /// <summary>
    /// Last class that uses key 17434. Its second key, 18371, is followed directly by 18390 in
    /// LocaleEntry31, so the rising sequence carries on across the change of first key.
    /// </summary>
    internal class LocaleEntry30 : Area
    {
        public LocaleEntry30() : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(18371)) { }
    }

    /// <summary>
    /// The first key switches to 15804 from this class on. LocaleEntry50 and LocaleEntry55 are the
    /// only later classes that use a different first key.
    /// </summary>
    internal class LocaleEntry31 : Area
    {
        public LocaleEntry31() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18390)) { }
    }

    internal class LocaleEntry32 : Area
    {
        public LocaleEntry32() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18459)) { }
    }

    internal class LocaleEntry33 : Area
    {
        public LocaleEntry33() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18540)) { }
    }

    internal class LocaleEntry34 : Area
    {
        public LocaleEntry34() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18613)) { }
    }

    internal class LocaleEntry35 : Area
    {
        public LocaleEntry35() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18644)) { }
    }

    internal class LocaleEntry36 : Area
    {
        public LocaleEntry36() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18673)) { }
    }

    internal class LocaleEntry37 : Area
    {
        public LocaleEntry37() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18692)) { }
    }

    internal class LocaleEntry38 : Area
    {
        public LocaleEntry38() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18731)) { }
    }

    internal class LocaleEntry39 : Area
    {
        public LocaleEntry39() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18814)) { }
    }

    /// <summary>
    /// In the 15804 run the gaps between second keys are mostly larger than in the 17434 run. For
    /// example, 18853 here is followed by 18924 in the next class, a step of 71.
    /// </summary>
    internal class LocaleEntry40 : Area
    {
        public LocaleEntry40() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18853)) { }
    }

    internal class LocaleEntry41 : Area
    {
        public LocaleEntry41() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18924)) { }
    }

    internal class LocaleEntry42 : Area
    {
        public LocaleEntry42() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(18983)) { }
    }

    internal class LocaleEntry43 : Area
    {
        public LocaleEntry43() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19044)) { }
    }

    internal class LocaleEntry44 : Area
    {
        public LocaleEntry44() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19075)) { }
    }

    internal class LocaleEntry45 : Area
    {
        public LocaleEntry45() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19144)) { }
    }

    internal class LocaleEntry46 : Area
    {
        public LocaleEntry46() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19195)) { }
    }

    internal class LocaleEntry47 : Area
    {
        public LocaleEntry47() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19252)) { }
    }

    internal class LocaleEntry48 : Area
    {
        public LocaleEntry48() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19305)) { }
    }

    internal class LocaleEntry49 : Area
    {
        public LocaleEntry49() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19352)) { }
    }

    /// <summary>
    /// Uses first key 15858 instead of the 15804 shared by its neighbours on both sides. Its second
    /// key, 19401, still falls in order between 19352 and 19454, so only its first argument sets it
    /// apart.
    /// </summary>
    internal class LocaleEntry50 : Area
    {
        public LocaleEntry50() : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(19401)) { }
    }

    /// <summary>
    /// Returns to first key 15804 right after the single 15858 class.
    /// </summary>
    internal class LocaleEntry51 : Area
    {
        public LocaleEntry51() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19454)) { }
    }

    internal class LocaleEntry52 : Area
    {
        public LocaleEntry52() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19513)) { }
    }

    internal class LocaleEntry53 : Area
    {
        public LocaleEntry53() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19566)) { }
    }

    internal class LocaleEntry54 : Area
    {
        public LocaleEntry54() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19625)) { }
    }

    /// <summary>
    /// Uses first key 16656, a value that appears nowhere else in this code, together with second
    /// key 19680. Like LocaleEntry50, it is an exception within the 15804 run rather than the start
    /// of a new run.
    /// </summary>
    internal class LocaleEntry55 : Area
    {
        public LocaleEntry55() : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(19680)) { }
    }

    /// <summary>
    /// Back to first key 15804 for the remaining classes, which run through LocaleEntry67.
    /// </summary>
    internal class LocaleEntry56 : Area
    {
        public LocaleEntry56() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19719)) { }
    }

    internal class LocaleEntry57 : Area
    {
        public LocaleEntry57() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19772)) { }
    }

    internal class LocaleEntry58 : Area
    {
        public LocaleEntry58() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19837)) { }
    }

    internal class LocaleEntry59 : Area
    {
        public LocaleEntry59() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19876)) { }
    }

    internal class LocaleEntry60 : Area
    {
        public LocaleEntry60() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19929)) { }
    }

    internal class LocaleEntry61 : Area
    {
        public LocaleEntry61() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19952)) { }
    }

    internal class LocaleEntry62 : Area
    {
        public LocaleEntry62() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(19989)) { }
    }

    /// <summary>
    /// Second key 20014 follows 19989 from the class above. Each class still adds only the
    /// constructor, with no members of its own.
    /// </summary>
    internal class LocaleEntry63 : Area
    {
        public LocaleEntry63() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(20014)) { }
    }

    internal class LocaleEntry64 : Area
    {
        public LocaleEntry64() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(20067)) { }
    }

    internal class LocaleEntry65 : Area
    {
        public LocaleEntry65() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(20088)) { }
    }

    internal class LocaleEntry66 : Area
    {
        public LocaleEntry66() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(20143)) { }
    }

    /// <summary>
    /// Final class, with the largest second key, 20200. No class in the namespace uses a second key
    /// above this value, and it uses first key 15804 like most classes after LocaleEntry30.
    /// </summary>
    internal class LocaleEntry67 : Area
    {
        public LocaleEntry67() : base(ResourceStrings.GetString2(15804), ResourceStrings.GetString2(20200)) { }
    }
}
