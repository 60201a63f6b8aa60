using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces
{
    /// <summary>
    /// Maps the test codes an instrument writes in its result files to the laboratory's own test codes. One
    /// instrument test code may stand for several system tests.
    /// </summary>
    public class InstrumentMapping
    {
        private readonly Dictionary<string, List<string>> _systemCodes = new Dictionary<string, List<string>>();

        public void AddMapping(string instrumentTestCode, string systemCode)
        {
            if (!_systemCodes.TryGetValue(instrumentTestCode, out var codes))
            {
                codes = new List<string>();
                _systemCodes[instrumentTestCode] = codes;
            }

            codes.Add(systemCode);
        }

        public bool TryGetSystemCode(string instrumentTestCode, out IEnumerable<string> systemCodes)
        {
            systemCodes = null;
            if (!_systemCodes.TryGetValue(instrumentTestCode, out var codes))
            {
                return false;
            }

            systemCodes = codes;
            return true;
        }
    }
}
