/*
 * Builds a reference string from random three-digit groups plus a check value tied to the local
 * clock, wrapped in one of two format strings loaded from resources. GenerateCode first turns an
 * optional ErrorCode into an optional category number with GetCodeNumber, then FormatCode picks
 * the format and asks GenerateRandomDigits for the digits. RandomCode skips the lookup and always
 * takes the no-number format. The only shared state is the two static readonly format strings,
 * read once when the class is first used. Instances hold nothing of their own, and no call order
 * is needed.
 */
using System;

namespace App.Billing
{
    /// <summary>
    /// Builds billing reference codes: random three-digit groups followed by a check value,
    /// optionally preceded by a category number.
    /// </summary>
    internal class ReferenceCodeGenerator
    {
        /// <summary>
        /// The constructor does no work, since every member relies only on static data, so any two
        /// instances give codes of the same form.
        /// </summary>
        public ReferenceCodeGenerator()
        {
        }

        /// <summary>
        /// Each read returns a new code with no category number, so two reads never return the same
        /// instance and will usually differ.
        /// </summary>
        public string RandomCode
        {
            get
            {
                // The digits are rebuilt on every get, so reading the property twice in one
                // statement, for example once to log and once to store, yields two different
                // codes; copy it to a local when the same code is needed twice.
                string randomDigits = GenerateRandomDigits();
                // This has the same result as FormatCode(null), but it skips the category lookup
                // entirely.
                return string.Format(FormatWithoutNumber, randomDigits);
            }
        }

        /// <summary>
        /// A null errorCode, or one with no mapping, gives the same form as RandomCode.
        /// </summary>
        public string GenerateCode(ErrorCode? errorCode)
        {
            // The lookup runs before formatting, and only its result decides the format. For
            // example, Code0 maps to 10, so FormatWithNumber receives 10 and the digits, while
            // Code121 maps to null and gives the same form as RandomCode.
            return FormatCode(GetCodeNumber(errorCode));
        }

        /// <summary>
        /// A category number is used only when it is non-null. FormatWithNumber gets the number as
        /// argument 0 and the digits as argument 1.
        /// </summary>
        private static string FormatCode(int? codeNumber)
        {
            // The digits are built before the branch, so both forms carry the same group-and-check
            // structure. The category number never enters the check sum, so the check value says
            // nothing about whether the number was changed.
            string randomDigits = GenerateRandomDigits();
            // Only the presence of a value matters here, so a mapped number of zero would still
            // pick the numbered form; no case in GetCodeNumber maps to zero.
            if (codeNumber != null)
            {
                // The argument order must match the placeholders in the resource string;
                // string.Format throws FormatException if the format refers to an index above 1.
                return string.Format(FormatWithNumber, codeNumber, randomDigits);
            }
            // If the no-number format refers to any index above 0, string.Format throws
            // FormatException here and also in RandomCode.
            return string.Format(FormatWithoutNumber, randomDigits);
        }

        /// <summary>
        /// Returns 9 to 21 random digits followed by a check value of 2 or 3 digits. Because the
        /// check value mixes in the current time to the second, it can be recomputed from the
        /// digits only if the same date and time are known.
        /// </summary>
        private static string GenerateRandomDigits()
        {
            // A new Random is created per call.
            Random random = new Random();
            // The upper bound of Next is exclusive, so this gives 3 to 7 groups.
            int groupCount = random.Next(3, 8);
            // The string starts empty and grows by one group per pass, and there are at most seven
            // passes.
            string text = "";
            // The sum adds the numeric value of each group, not its separate digits, so 123 adds
            // 123 and not 6.
            int checkSum = 0;
            // The loop always runs at least three times, so the digit part is never empty and is
            // always a multiple of three digits long.
            for (int i = 0; i < groupCount; i++)
            {
                // Each group lies in 100..999, so it always adds exactly three digits and there is
                // no leading-zero ambiguity when the groups are split back apart.
                int digitGroup = random.Next(100, 1000);
                // Each group goes in as a plain three-digit number with no separator, so splitting
                // back into groups relies on a fixed width of three.
                text += digitGroup.ToString();
                // The running sum stays far below int.MaxValue: at most 7 * 999 plus the date
                // terms.
                checkSum += digitGroup;
            }
            // Now is read once so that the year, day and clock terms all come from one instant;
            // reading it for each term could cross a second or midnight boundary and mix two
            // moments. Because the value is local time, the check depends on the machine's time
            // zone setting.
            DateTime now = DateTime.Now;
            // Adds year, zero-based month and day, plus seconds since midnight (0..86399). Any
            // change to these terms changes every check value produced from then on.
            checkSum += now.Year + (now.Month - 1) + now.Day + now.Hour * 60 * 60 + now.Minute * 60 + now.Second;
            // The remainder lies in 0..952.
            int checkRemainder = checkSum % 953;
            // The result lies in 12..964, so the suffix is 2 or 3 digits and the total code length
            // varies. For example, a sum of 40000 gives 40000 % 953 = 927, and 953 - 927 + 11 =
            // 37, so "37" is appended.
            int checkValue = 953 - checkRemainder + 11;
            // The suffix length can be told from the total digit count, because a 2-digit check
            // leaves a remainder of 2 when the count is divided by 3, and a 3-digit check leaves
            // 0. For example, the groups 123, 456 and 789 sum to 1368; if the date and time terms
            // add 50000, the total is 51368, 51368 % 953 = 859, 953 - 859 + 11 = 105, and the
            // result is "123456789105", which is 12 digits long.
            return text + checkValue.ToString();
        }

        /// <summary>
        /// Maps each ErrorCode to its category number. Null, and any value without a case here
        /// (Code121 has none), returns null, so the code is produced without a number.
        /// </summary>
        private static int? GetCodeNumber(ErrorCode? errorCode)
        {
            // A null input skips the switch and goes straight to the final return null.
            if (errorCode != null)
            {
                // The value is known to be non-null here, so GetValueOrDefault only unwraps it.
                switch (errorCode.GetValueOrDefault())
                {
                    // Every number in this table is a multiple of ten between 10 and 2170, and no
                    // two cases share a number, so each number points back to exactly one
                    // ErrorCode here. Keep both properties in mind when adding a case.
                    case ErrorCode.Code0:
                        return new int?(10);
                    case ErrorCode.Code1:
                        return new int?(1640);
                    case ErrorCode.Code2:
                        return new int?(150);
                    case ErrorCode.Code3:
                        return new int?(160);
                    case ErrorCode.Code4:
                        return new int?(170);
                    case ErrorCode.Code5:
                        return new int?(180);
                    case ErrorCode.Code6:
                        return new int?(190);
                    case ErrorCode.Code7:
                        return new int?(200);
                    case ErrorCode.Code8:
                        return new int?(210);
                    case ErrorCode.Code9:
                        return new int?(220);
                    case ErrorCode.Code10:
                        return new int?(230);
                    case ErrorCode.Code11:
                        return new int?(240);
                    case ErrorCode.Code12:
                        return new int?(250);
                    case ErrorCode.Code13:
                        return new int?(260);
                    case ErrorCode.Code14:
                        return new int?(270);
                    case ErrorCode.Code15:
                        return new int?(280);
                    case ErrorCode.Code16:
                        return new int?(290);
                    case ErrorCode.Code17:
                        return new int?(300);
                    case ErrorCode.Code18:
                        return new int?(310);
                    case ErrorCode.Code19:
                        return new int?(320);
                    case ErrorCode.Code20:
                        return new int?(330);
                    case ErrorCode.Code21:
                        return new int?(340);
                    case ErrorCode.Code22:
                        return new int?(350);
                    // Case order does not matter. Code24 is listed before Code23, and each case
                    // returns its own fixed number.
                    case ErrorCode.Code24:
                        // Code24 maps into the 2000s while Code23 maps into the 1200s, so
                        // neighbouring enum members can map to far-apart numbers.
                        return new int?(2050);
                    case ErrorCode.Code23:
                        return new int?(1260);
                    case ErrorCode.Code25:
                        return new int?(360);
                    case ErrorCode.Code26:
                        return new int?(370);
                    case ErrorCode.Code27:
                        return new int?(380);
                    case ErrorCode.Code28:
                        return new int?(390);
                    case ErrorCode.Code29:
                        return new int?(400);
                    case ErrorCode.Code30:
                        return new int?(410);
                    case ErrorCode.Code31:
                        return new int?(420);
                    case ErrorCode.Code32:
                        return new int?(430);
                    case ErrorCode.Code33:
                        return new int?(440);
                    case ErrorCode.Code34:
                        return new int?(450);
                    case ErrorCode.Code35:
                        return new int?(460);
                    case ErrorCode.Code36:
                        return new int?(470);
                    case ErrorCode.Code37:
                        return new int?(1660);
                    case ErrorCode.Code38:
                        return new int?(2000);
                    case ErrorCode.Code39:
                        return new int?(480);
                    case ErrorCode.Code40:
                        return new int?(490);
                    case ErrorCode.Code41:
                        return new int?(500);
                    case ErrorCode.Code42:
                        return new int?(510);
                    case ErrorCode.Code43:
                        return new int?(520);
                    case ErrorCode.Code44:
                        return new int?(530);
                    case ErrorCode.Code45:
                        return new int?(540);
                    case ErrorCode.Code46:
                        return new int?(550);
                    case ErrorCode.Code47:
                        return new int?(560);
                    case ErrorCode.Code48:
                        return new int?(570);
                    case ErrorCode.Code49:
                        // Code49 to Code53 jump to 1350–1390 before Code54 returns to 580, so the
                        // numbers cannot be worked out from the enum position; each new member
                        // needs its own explicit case.
                        return new int?(1350);
                    case ErrorCode.Code50:
                        return new int?(1360);
                    case ErrorCode.Code51:
                        return new int?(1370);
                    case ErrorCode.Code52:
                        return new int?(1380);
                    case ErrorCode.Code53:
                        return new int?(1390);
                    case ErrorCode.Code54:
                        return new int?(580);
                    case ErrorCode.Code55:
                        return new int?(1400);
                    case ErrorCode.Code56:
                        return new int?(1410);
                    case ErrorCode.Code57:
                        return new int?(1420);
                    case ErrorCode.Code58:
                        return new int?(1430);
                    case ErrorCode.Code59:
                        return new int?(590);
                    case ErrorCode.Code60:
                        return new int?(1440);
                    case ErrorCode.Code61:
                        return new int?(1450);
                    case ErrorCode.Code62:
                        return new int?(1460);
                    case ErrorCode.Code63:
                        return new int?(1470);
                    case ErrorCode.Code64:
                        return new int?(1480);
                    case ErrorCode.Code65:
                        return new int?(600);
                    case ErrorCode.Code66:
                        return new int?(610);
                    case ErrorCode.Code67:
                        return new int?(620);
                    case ErrorCode.Code68:
                        return new int?(630);
                    case ErrorCode.Code69:
                        return new int?(640);
                    case ErrorCode.Code70:
                        return new int?(650);
                    case ErrorCode.Code71:
                        return new int?(1490);
                    case ErrorCode.Code72:
                        return new int?(1500);
                    case ErrorCode.Code73:
                        return new int?(660);
                    case ErrorCode.Code74:
                        return new int?(670);
                    case ErrorCode.Code75:
                        // From Code75 to Code105 the numbers climb by ten each step, from 810 to
                        // 1110, with no gaps.
                        return new int?(810);
                    case ErrorCode.Code76:
                        return new int?(820);
                    case ErrorCode.Code77:
                        return new int?(830);
                    case ErrorCode.Code78:
                        return new int?(840);
                    case ErrorCode.Code79:
                        return new int?(850);
                    case ErrorCode.Code80:
                        return new int?(860);
                    case ErrorCode.Code81:
                        return new int?(870);
                    case ErrorCode.Code82:
                        return new int?(880);
                    case ErrorCode.Code83:
                        return new int?(890);
                    case ErrorCode.Code84:
                        return new int?(900);
                    case ErrorCode.Code85:
                        return new int?(910);
                    case ErrorCode.Code86:
                        return new int?(920);
                    case ErrorCode.Code87:
                        return new int?(930);
                    case ErrorCode.Code88:
                        return new int?(940);
                    case ErrorCode.Code89:
                        return new int?(950);
                    case ErrorCode.Code90:
                        return new int?(960);
                    case ErrorCode.Code91:
                        return new int?(970);
                    case ErrorCode.Code92:
                        return new int?(980);
                    case ErrorCode.Code93:
                        return new int?(990);
                    case ErrorCode.Code94:
                        return new int?(1000);
                    case ErrorCode.Code95:
                        return new int?(1010);
                    case ErrorCode.Code96:
                        return new int?(1020);
                    case ErrorCode.Code97:
                        return new int?(1030);
                    case ErrorCode.Code98:
                        return new int?(1040);
                    case ErrorCode.Code99:
                        return new int?(1050);
                    case ErrorCode.Code100:
                        return new int?(1060);
                    case ErrorCode.Code101:
                        return new int?(1070);
                    case ErrorCode.Code102:
                        return new int?(1080);
                    case ErrorCode.Code103:
                        return new int?(1090);
                    case ErrorCode.Code104:
                        return new int?(1100);
                    case ErrorCode.Code105:
                        return new int?(1110);
                    case ErrorCode.Code106:
                        // Code106 maps to 100, far below its neighbours, and apart from Code0 this
                        // is the smallest number in the table.
                        return new int?(100);
                    case ErrorCode.Code107:
                        return new int?(680);
                    case ErrorCode.Code108:
                        return new int?(690);
                    case ErrorCode.Code109:
                        return new int?(1170);
                    case ErrorCode.Code110:
                        return new int?(1180);
                    case ErrorCode.Code111:
                        return new int?(1910);
                    case ErrorCode.Code112:
                        return new int?(710);
                    case ErrorCode.Code113:
                        return new int?(720);
                    case ErrorCode.Code114:
                        return new int?(730);
                    case ErrorCode.Code115:
                        return new int?(740);
                    case ErrorCode.Code116:
                        return new int?(750);
                    case ErrorCode.Code117:
                        return new int?(760);
                    case ErrorCode.Code118:
                        return new int?(770);
                    case ErrorCode.Code119:
                        // Code119 and Code120 give the two largest numbers in the table, 2160 and
                        // 2170.
                        return new int?(2160);
                    case ErrorCode.Code120:
                        return new int?(2170);
                    // Code121 has no case between Code120 and Code122, so it falls through to
                    // null; adding a case for it would switch its codes from the no-number form to
                    // the numbered form.
                    case ErrorCode.Code122:
                        return new int?(1670);
                    case ErrorCode.Code123:
                        return new int?(1680);
                    case ErrorCode.Code124:
                        return new int?(1270);
                    case ErrorCode.Code125:
                        return new int?(1280);
                    case ErrorCode.Code126:
                        return new int?(1290);
                    case ErrorCode.Code127:
                        return new int?(1300);
                    case ErrorCode.Code128:
                        return new int?(1310);
                    case ErrorCode.Code129:
                        return new int?(1320);
                    case ErrorCode.Code130:
                        return new int?(1330);
                    case ErrorCode.Code131:
                        return new int?(1340);
                    case ErrorCode.Code132:
                        return new int?(1510);
                    case ErrorCode.Code133:
                        return new int?(1520);
                    case ErrorCode.Code134:
                        return new int?(1530);
                    case ErrorCode.Code135:
                        return new int?(1540);
                    case ErrorCode.Code136:
                        return new int?(1550);
                    case ErrorCode.Code137:
                        return new int?(1560);
                    case ErrorCode.Code138:
                        return new int?(1570);
                    case ErrorCode.Code139:
                        return new int?(1580);
                    case ErrorCode.Code140:
                        return new int?(1590);
                    case ErrorCode.Code141:
                        return new int?(1600);
                    case ErrorCode.Code142:
                        return new int?(1610);
                    case ErrorCode.Code143:
                        return new int?(1620);
                    case ErrorCode.Code144:
                        return new int?(1630);
                    case ErrorCode.Code145:
                        // Code145 to Code157 all map into the range 1780 to 1910, but not in
                        // rising order: Code145 gives 1900, and the rest run down and then back
                        // up.
                        return new int?(1900);
                    case ErrorCode.Code146:
                        return new int?(1840);
                    case ErrorCode.Code147:
                        return new int?(1830);
                    case ErrorCode.Code148:
                        return new int?(1800);
                    case ErrorCode.Code149:
                        return new int?(1880);
                    case ErrorCode.Code150:
                        return new int?(1870);
                    case ErrorCode.Code151:
                        return new int?(1860);
                    case ErrorCode.Code152:
                        return new int?(1850);
                    case ErrorCode.Code153:
                        return new int?(1780);
                    case ErrorCode.Code154:
                        return new int?(1810);
                    case ErrorCode.Code155:
                        return new int?(1820);
                    case ErrorCode.Code156:
                        return new int?(1890);
                    case ErrorCode.Code157:
                        // Code157 is the last mapped member. An ErrorCode value made by casting an
                        // integer that matches no case also ends at the return null below.
                        return new int?(1790);
                }
            }
            // Reached for null input and for every unmapped value.
            return null;
        }

        /// <summary>
        /// The format receives only the digits, as argument 0.
        /// </summary>
        private static readonly string FormatWithoutNumber = ResourceStrings.GetString2(82192);

        /// <summary>
        /// The format receives the category number as argument 0 and the digits as argument 1,
        /// matching the call in FormatCode.
        /// </summary>
        private static readonly string FormatWithNumber = ResourceStrings.GetString2(82261);
    }
}
