/*
 * Defines seventy-two small subclasses of Area, each of which only passes two values from
 * ResourceStrings.GetString2 to the Area base constructor. The first argument groups the classes:
 * each run of consecutive classes shares one index for it, while the second index changes inside a
 * run and several second indexes recur across runs. No class adds fields, methods or overrides, so
 * everything an instance does comes from Area. Both lookups sit in the constructor initializer, so
 * they run again on every construction, and with no access modifier every class is internal to its
 * assembly.
 */
namespace App.Billing
{
    /// <summary>
    /// ResourceEntry01 starts the first run, ResourceEntry01 through ResourceEntry07, which all
    /// pass index 16057 first. Within the run only the second index differs, so instances of these
    /// seven classes are distinguished by their second value alone.
    /// </summary>
    class ResourceEntry01 : Area
    {
        /// <summary>
        /// The base initializer runs before this empty body. Both GetString2 calls therefore finish
        /// before construction ends, and any exception from either call propagates out of the
        /// constructor, so no instance is produced.
        /// </summary>
        public ResourceEntry01()
            : base(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16122))
        {
        }
    }

    class ResourceEntry02 : Area
    {
        public ResourceEntry02()
            : base(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16147))
        {
        }
    }

    class ResourceEntry03 : Area
    {
        public ResourceEntry03()
            : base(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16172))
        {
        }
    }

    /// <summary>
    /// Second index 16203 is shared with ResourceEntry26, ResourceEntry43 and ResourceEntry63.
    /// Those four classes pass the same second value under four different first indexes.
    /// </summary>
    class ResourceEntry04 : Area
    {
        public ResourceEntry04()
            : base(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16203))
        {
        }
    }

    class ResourceEntry05 : Area
    {
        public ResourceEntry05()
            : base(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16230))
        {
        }
    }

    class ResourceEntry06 : Area
    {
        public ResourceEntry06()
            : base(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16261))
        {
        }
    }

    /// <summary>
    /// Second index 16294 appears again in ResourceEntry22 and ResourceEntry51, both of which
    /// belong to later runs.
    /// </summary>
    class ResourceEntry07 : Area
    {
        public ResourceEntry07()
            : base(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16294))
        {
        }
    }

    /// <summary>
    /// ResourceEntry08 starts the run through ResourceEntry16, all with first index 15858. None of
    /// its nine second indexes is used by any other class in the file, so changing one of them
    /// affects only that class.
    /// </summary>
    class ResourceEntry08 : Area
    {
        public ResourceEntry08()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16329))
        {
        }
    }

    class ResourceEntry09 : Area
    {
        public ResourceEntry09()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16348))
        {
        }
    }

    class ResourceEntry10 : Area
    {
        public ResourceEntry10()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16365))
        {
        }
    }

    class ResourceEntry11 : Area
    {
        public ResourceEntry11()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16380))
        {
        }
    }

    class ResourceEntry12 : Area
    {
        public ResourceEntry12()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16409))
        {
        }
    }

    class ResourceEntry13 : Area
    {
        public ResourceEntry13()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16444))
        {
        }
    }

    class ResourceEntry14 : Area
    {
        public ResourceEntry14()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16471))
        {
        }
    }

    class ResourceEntry15 : Area
    {
        public ResourceEntry15()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16486))
        {
        }
    }

    class ResourceEntry16 : Area
    {
        public ResourceEntry16()
            : base(ResourceStrings.GetString2(15858), ResourceStrings.GetString2(16521))
        {
        }
    }

    /// <summary>
    /// The three-class run through ResourceEntry19 uses first index 16556. Its second indexes 16630
    /// and 16649 return as a pair in the 16754 run (ResourceEntry33, ResourceEntry34) and in the
    /// 17015 run (ResourceEntry46, ResourceEntry45).
    /// </summary>
    class ResourceEntry17 : Area
    {
        public ResourceEntry17()
            : base(ResourceStrings.GetString2(16556), ResourceStrings.GetString2(16587))
        {
        }
    }

    class ResourceEntry18 : Area
    {
        public ResourceEntry18()
            : base(ResourceStrings.GetString2(16556), ResourceStrings.GetString2(16630))
        {
        }
    }

    class ResourceEntry19 : Area
    {
        public ResourceEntry19()
            : base(ResourceStrings.GetString2(16556), ResourceStrings.GetString2(16649))
        {
        }
    }

    /// <summary>
    /// ResourceEntry20 through ResourceEntry29 share first index 16656. Second index 16078 here is
    /// the most reused one in the file: ResourceEntry30, ResourceEntry39, ResourceEntry44 and
    /// ResourceEntry49 pass it too, giving five classes in five runs.
    /// </summary>
    class ResourceEntry20 : Area
    {
        public ResourceEntry20()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16078))
        {
        }
    }

    class ResourceEntry21 : Area
    {
        public ResourceEntry21()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16091))
        {
        }
    }

    class ResourceEntry22 : Area
    {
        public ResourceEntry22()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16294))
        {
        }
    }

    class ResourceEntry23 : Area
    {
        public ResourceEntry23()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16671))
        {
        }
    }

    class ResourceEntry24 : Area
    {
        public ResourceEntry24()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16696))
        {
        }
    }

    class ResourceEntry25 : Area
    {
        public ResourceEntry25()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16721))
        {
        }
    }

    /// <summary>
    /// ResourceEntry26 through ResourceEntry29 repeat the second indexes of ResourceEntry04,
    /// ResourceEntry03, ResourceEntry05 and ResourceEntry06 in that order. Only the first index
    /// 16656 in place of 16057 separates each pair.
    /// </summary>
    class ResourceEntry26 : Area
    {
        public ResourceEntry26()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16203))
        {
        }
    }

    class ResourceEntry27 : Area
    {
        public ResourceEntry27()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16172))
        {
        }
    }

    class ResourceEntry28 : Area
    {
        public ResourceEntry28()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16230))
        {
        }
    }

    class ResourceEntry29 : Area
    {
        public ResourceEntry29()
            : base(ResourceStrings.GetString2(16656), ResourceStrings.GetString2(16261))
        {
        }
    }

    /// <summary>
    /// ResourceEntry30 through ResourceEntry35 share first index 16754. The run mixes shared second
    /// indexes (16078, 16630, 16649) with three, 16779, 16816 and 16855, that no other class uses.
    /// </summary>
    class ResourceEntry30 : Area
    {
        public ResourceEntry30()
            : base(ResourceStrings.GetString2(16754), ResourceStrings.GetString2(16078))
        {
        }
    }

    class ResourceEntry31 : Area
    {
        public ResourceEntry31()
            : base(ResourceStrings.GetString2(16754), ResourceStrings.GetString2(16779))
        {
        }
    }

    class ResourceEntry32 : Area
    {
        public ResourceEntry32()
            : base(ResourceStrings.GetString2(16754), ResourceStrings.GetString2(16816))
        {
        }
    }

    class ResourceEntry33 : Area
    {
        public ResourceEntry33()
            : base(ResourceStrings.GetString2(16754), ResourceStrings.GetString2(16630))
        {
        }
    }

    class ResourceEntry34 : Area
    {
        public ResourceEntry34()
            : base(ResourceStrings.GetString2(16754), ResourceStrings.GetString2(16649))
        {
        }
    }

    class ResourceEntry35 : Area
    {
        public ResourceEntry35()
            : base(ResourceStrings.GetString2(16754), ResourceStrings.GetString2(16855))
        {
        }
    }

    /// <summary>
    /// The run of ResourceEntry36 through ResourceEntry38, under first index 16896, has only second
    /// indexes that are used nowhere else in the file.
    /// </summary>
    class ResourceEntry36 : Area
    {
        public ResourceEntry36()
            : base(ResourceStrings.GetString2(16896), ResourceStrings.GetString2(16901))
        {
        }
    }

    class ResourceEntry37 : Area
    {
        public ResourceEntry37()
            : base(ResourceStrings.GetString2(16896), ResourceStrings.GetString2(16924))
        {
        }
    }

    class ResourceEntry38 : Area
    {
        public ResourceEntry38()
            : base(ResourceStrings.GetString2(16896), ResourceStrings.GetString2(16939))
        {
        }
    }

    /// <summary>
    /// ResourceEntry39 through ResourceEntry43 share first index 16960. ResourceEntry41 and
    /// ResourceEntry43 reuse 16261 and 16203 from the first run, while 16979 and 16996 belong to
    /// this run alone.
    /// </summary>
    class ResourceEntry39 : Area
    {
        public ResourceEntry39()
            : base(ResourceStrings.GetString2(16960), ResourceStrings.GetString2(16078))
        {
        }
    }

    class ResourceEntry40 : Area
    {
        public ResourceEntry40()
            : base(ResourceStrings.GetString2(16960), ResourceStrings.GetString2(16979))
        {
        }
    }

    class ResourceEntry41 : Area
    {
        public ResourceEntry41()
            : base(ResourceStrings.GetString2(16960), ResourceStrings.GetString2(16261))
        {
        }
    }

    class ResourceEntry42 : Area
    {
        public ResourceEntry42()
            : base(ResourceStrings.GetString2(16960), ResourceStrings.GetString2(16996))
        {
        }
    }

    class ResourceEntry43 : Area
    {
        public ResourceEntry43()
            : base(ResourceStrings.GetString2(16960), ResourceStrings.GetString2(16203))
        {
        }
    }

    /// <summary>
    /// ResourceEntry44 through ResourceEntry47 share first index 17015. Three of the four second
    /// indexes are reused from other runs, and only ResourceEntry47 with 17028 has a unique one.
    /// </summary>
    class ResourceEntry44 : Area
    {
        public ResourceEntry44()
            : base(ResourceStrings.GetString2(17015), ResourceStrings.GetString2(16078))
        {
        }
    }

    class ResourceEntry45 : Area
    {
        public ResourceEntry45()
            : base(ResourceStrings.GetString2(17015), ResourceStrings.GetString2(16649))
        {
        }
    }

    class ResourceEntry46 : Area
    {
        public ResourceEntry46()
            : base(ResourceStrings.GetString2(17015), ResourceStrings.GetString2(16630))
        {
        }
    }

    class ResourceEntry47 : Area
    {
        public ResourceEntry47()
            : base(ResourceStrings.GetString2(17015), ResourceStrings.GetString2(17028))
        {
        }
    }

    /// <summary>
    /// ResourceEntry48 begins the longest run, eighteen classes through ResourceEntry65, all with
    /// first index 17059. ResourceEntry49 to ResourceEntry52 repeat the second indexes of
    /// ResourceEntry20, ResourceEntry21, ResourceEntry22 and ResourceEntry27.
    /// </summary>
    class ResourceEntry48 : Area
    {
        public ResourceEntry48()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17084))
        {
        }
    }

    class ResourceEntry49 : Area
    {
        public ResourceEntry49()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(16078))
        {
        }
    }

    class ResourceEntry50 : Area
    {
        public ResourceEntry50()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(16091))
        {
        }
    }

    class ResourceEntry51 : Area
    {
        public ResourceEntry51()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(16294))
        {
        }
    }

    class ResourceEntry52 : Area
    {
        public ResourceEntry52()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(16172))
        {
        }
    }

    /// <summary>
    /// ResourceEntry53 through ResourceEntry62 pass second indexes 17109 to 17398, which no other
    /// run uses, so each of these classes is the only holder of its pair of values.
    /// </summary>
    class ResourceEntry53 : Area
    {
        public ResourceEntry53()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17109))
        {
        }
    }

    class ResourceEntry54 : Area
    {
        public ResourceEntry54()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17148))
        {
        }
    }

    class ResourceEntry55 : Area
    {
        public ResourceEntry55()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17193))
        {
        }
    }

    class ResourceEntry56 : Area
    {
        public ResourceEntry56()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17228))
        {
        }
    }

    class ResourceEntry57 : Area
    {
        public ResourceEntry57()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17251))
        {
        }
    }

    class ResourceEntry58 : Area
    {
        public ResourceEntry58()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17284))
        {
        }
    }

    class ResourceEntry59 : Area
    {
        public ResourceEntry59()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17331))
        {
        }
    }

    class ResourceEntry60 : Area
    {
        public ResourceEntry60()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17348))
        {
        }
    }

    class ResourceEntry61 : Area
    {
        public ResourceEntry61()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17379))
        {
        }
    }

    class ResourceEntry62 : Area
    {
        public ResourceEntry62()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17398))
        {
        }
    }

    /// <summary>
    /// ResourceEntry63 and ResourceEntry64 return to the shared second indexes 16203 and 16261,
    /// which are also used under first indexes 16057, 16656 and 16960.
    /// </summary>
    class ResourceEntry63 : Area
    {
        public ResourceEntry63()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(16203))
        {
        }
    }

    class ResourceEntry64 : Area
    {
        public ResourceEntry64()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(16261))
        {
        }
    }

    /// <summary>
    /// ResourceEntry65 closes the 17059 run with 17419, a second index that appears only here.
    /// </summary>
    class ResourceEntry65 : Area
    {
        public ResourceEntry65()
            : base(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17419))
        {
        }
    }

    /// <summary>
    /// ResourceEntry66 through ResourceEntry72 form the last run, with first index 17434. All seven
    /// second indexes, 17459 to 17675, are unique to this run.
    /// </summary>
    class ResourceEntry66 : Area
    {
        public ResourceEntry66()
            : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17459))
        {
        }
    }

    class ResourceEntry67 : Area
    {
        public ResourceEntry67()
            : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17482))
        {
        }
    }

    class ResourceEntry68 : Area
    {
        public ResourceEntry68()
            : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17509))
        {
        }
    }

    class ResourceEntry69 : Area
    {
        public ResourceEntry69()
            : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17576))
        {
        }
    }

    class ResourceEntry70 : Area
    {
        public ResourceEntry70()
            : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17585))
        {
        }
    }

    class ResourceEntry71 : Area
    {
        public ResourceEntry71()
            : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17642))
        {
        }
    }

    /// <summary>
    /// ResourceEntry72 is the last class in the namespace block. Like every other class here, it
    /// has no body beyond the two-argument call to the Area constructor.
    /// </summary>
    class ResourceEntry72 : Area
    {
        public ResourceEntry72()
            : base(ResourceStrings.GetString2(17434), ResourceStrings.GetString2(17675))
        {
        }
    }
}
