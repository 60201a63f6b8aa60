/*
 * Measures how alike two strings are as a Jaro-Winkler score from 0 to 1. It counts matching
 * characters within a sliding window, halves out-of-order matches into transpositions, and lifts
 * scores above the threshold by the length of a shared prefix.
 */
using System;
using System.Linq;

namespace MIVITIX.LIS.Core.Algorithms
{
    public static class JaroWinklert
    {
        /// <summary>
        /// 遵循[JaroWinkler-Distance]公式，有效范围为[0-1]————值越大，相似度越高（1为完全相似，0为完全不相似）
        /// JaroWinkler-Distance = JaroDistance + (1-JaroDistance) * PrefixWeigth
        /// </summary>
        public static float JaroWinklerDistance(this string a, string b, float weightThreshold = 0.7f, int charCount = 4)
        {
            var aLen = a.Length;

            var bLen = b.Length;

            //长度都是0，则完全匹配 
            if (aLen == 0)
                return bLen == 0 ? 1f : 0f;

            // Window half-width: for lengths 3 and 5 it is 5/2-1 = 1, and the outer Max keeps it
            // at 0 when both inputs have one character.
            int searchRange = Math.Max(0, Math.Max(aLen, bLen) / 2 - 1);


            bool[] aMatched = new bool[aLen];

            bool[] bMatched = new bool[bLen];


            var matchingCharacterCount = 0;


            //找出两个字符串中相同的字符个数，相同字符只能计算为1个，如:
            //ABC与ABC相同则为3个
            //AAA与A相同则为1 
            //A与B相同则为0
            for (var i = 0; i < aLen; ++i)
            {
                var start = Math.Max(0, i - searchRange);
                // End is exclusive and clipped to b; if b is empty this loop never runs, so a
                // non-empty a against an empty b returns 0 below.
                var end = Math.Min(i + searchRange + 1, bLen);

                for (int j = start; j < end; ++j)
                {
                    if (bMatched[j])
                    {
                        continue;

                    }
                    if (a[i] != b[j])
                    {
                        continue;
                    }

                    aMatched[i] = true;
                    bMatched[j] = true;
                    ++matchingCharacterCount;
                    break;
                }
            }

            if (matchingCharacterCount == 0)
            {
                return 0.0f;
            }


            var totalTranspositions = 0;
            // k walks b's matched positions in order, pairing the i-th match in a with the i-th
            // match in b; both have the same number of matches, so k never runs past b.
            var k = 0;

            for (var i = 0; i < aLen; ++i)
            {
                if (!aMatched[i])
                {
                    continue;
                }

                while (!bMatched[k]) ++k;

                if (a[i] != b[k])
                {
                    totalTranspositions++;
                }
                ++k;
            }

            // 考虑到不匹配的前一半的字符是合法的，而后一半是不合法字符，则为交换次数此时应除以2 
            var transpositionCout = totalTranspositions / 2;

            // Jaro distance值
            // matchingCharacterCount / aLen 为 字符串1相同字符的个数与字符串1字符个数的比率
            // matchingCharacterCount / bLen 为 字符串2相同字符的个数与字符串2字符个数的比率
            // (matchingCharacterCount - transpositionCout) / matchingCharacterCount 为 合法字符与相同字符的比率
            //如：a = "son", b = "songs"时
            //这里将是 (3 / 3 + 3 / 5 + (3 - 0) / 3) / 3 = 13 / 15（0.86666666666666666666666666666667)
            float matchingCount = matchingCharacterCount;

            // The last term divides an int by the float copy, so it is float division rather than
            // integer division.
            var jaroWinklertDistance =
                (matchingCount / aLen + matchingCount / bLen + (matchingCharacterCount - transpositionCout) / matchingCount) / 3;


            // Scores at or below the threshold get no prefix bonus.
            if (jaroWinklertDistance <= weightThreshold)
            {
                return jaroWinklertDistance;
            }

            // 一直找到字符相同的那位字符，然后得出相同子串最大长度为4的那个值
            var charLength = Math.Min(charCount, Math.Min(a.Length, b.Length));

            var commonCharLength = 0;

            // Stops at the first differing position; charLength keeps the index inside both
            // strings.
            while (commonCharLength < charLength && a[commonCharLength] == b[commonCharLength])
            {
                commonCharLength++;
            }

            if (commonCharLength == 0)
            {
                return jaroWinklertDistance;
            }

            // Each common prefix character closes 10% of the remaining gap: "son" and "songs"
            // share 3, giving 0.867 + 0.3 × 0.133 ≈ 0.907.
            return jaroWinklertDistance + 0.1f * commonCharLength * (1.0f - jaroWinklertDistance);


        }
    }
}
