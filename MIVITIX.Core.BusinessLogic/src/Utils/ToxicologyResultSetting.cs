/*
 * Maps a verification string to a display label. The strings EnumHelper produces for the Normal
 * and Abnormal values of ToxicologyRxVerification are swapped for the labels given to the
 * constructor, and any other string passes through.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public class ToxicologyResultSetting
    {
        public ToxicologyResultSetting(
            string normalResultLabel,
            string abnormalResultLabel)
        {
            NormalResultLabel = normalResultLabel;
            AbNormalResultLabel = abnormalResultLabel;
        }

        /// <summary>
        /// Both strings are computed once per instance. GetLabelResultVerification compares with
        /// ==, which is ordinal string equality, so case and spacing must match exactly.
        /// </summary>
        private readonly string _normalResult = EnumHelper.ValueToString(ToxicologyRxVerification.Normal, true);
        private readonly string _abnormalResult = EnumHelper.ValueToString(ToxicologyRxVerification.Abnormal, true);

        public string NormalResultLabel { get; }

        public string AbNormalResultLabel { get; }

        public string GetLabelResultVerification(string verification)
        {
            if (string.IsNullOrEmpty(verification))
            {
                return string.Empty;
            }

            if (verification == _normalResult)
            {
                return NormalResultLabel;
            }
            
            if (verification == _abnormalResult)
            {
                return AbNormalResultLabel;
            }

            // Unrecognised values come back unchanged, while null or empty input gives an empty
            // string.
            return verification;
        }
    }
}
