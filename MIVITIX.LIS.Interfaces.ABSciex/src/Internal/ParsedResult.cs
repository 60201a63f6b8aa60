/*
 * Splits raw instrument fields into the parts the interface uses: an 11-character order code, a
 * run number taken from a 14-character code, a comparison sign and a cleaned result value. The
 * constructor only stores the raw strings, and each property parses on first read and caches its
 * answer in a private field. A property whose parse yields null is parsed again on every read,
 * because null also marks "not yet parsed". Result.ExpandResults reads ResultValue and ResultSign
 * from each instance.
 */
using System.Linq;

namespace MIVITIX.LIS.Interfaces.ABSciex.Internal
{
    public class ParsedResult
    {
        private readonly string _orderCode;
        private readonly string _resultValue;
        private string _parsedOrderCode;
        private int? _run;
        private string _parsedResultValue;
        private string _resultSign;

        public ParsedResult(string orderCode, string test, string resultValue)
        {
            _orderCode = orderCode;
            Test = test;
            _resultValue = resultValue;
        }

        public string Test { get; private set; }

        public string OrderCode
        {
            get
            {
                if (_parsedOrderCode == null)
                {
                    if (!string.IsNullOrEmpty(_orderCode))
                    {
                        // The length check is on the untrimmed code, so a code of 11 characters or
                        // fewer stays null rather than being returned whole; so does one shorter
                        // than 11 characters once trimmed.
                        if (_orderCode.Length > 11 && _orderCode.Trim().Length >= 11)
                        {
                            _parsedOrderCode = _orderCode.Trim().Substring(0, 11);
                        }
                    }
                }

                return _parsedOrderCode;
            }
        }

        public int? Run
        {
            get
            {
                if (_run == null)
                {
                    if (!string.IsNullOrEmpty(_orderCode))
                    {
                        // Only a raw code of exactly 14 characters, counted before trimming, can
                        // yield a run; any other length leaves Run null.
                        if (_orderCode.Length == 14)
                        {
                            var orderCodeNoSpaces = _orderCode.Trim();
                            var index = orderCodeNoSpaces.IndexOf('-');
                            // A code without a dash, such as eleven characters padded with three
                            // spaces, counts as run 1.
                            if (index < 0)
                                _run = 1;
                            else
                            {
                                // Everything after the first dash is the run text, so
                                // "12345678901-02" gives "02" and run 2.
                                var intRun = orderCodeNoSpaces.Substring(index + 1).Trim();
                                // ReSharper disable once TooWideLocalVariableScope
                                var tempInt = -1;
                                var isValuablePart = int.TryParse(intRun, out tempInt);
                                // Only a positive number is kept; "0", "-3" or text that fails to
                                // parse leave Run null, since TryParse sets tempInt to 0 on
                                // failure.
                                if (tempInt > 0)
                                    _run = tempInt;
                            }
                        }
                    }
                }

                return _run;
            }
        }

        public string ResultSign
        {
            get
            {
                if (_resultSign == null)
                {
                    // An empty or null raw value leaves the sign null rather than empty.
                    if (!string.IsNullOrEmpty(_resultValue))
                    {
                        // Combined signs are checked first, and a value holding LESS, MORE and
                        // EQUALS together gets LESS_OR_EQUALS.
                        if (_resultValue.Contains(LigatureConstant.LESS) && _resultValue.Contains(LigatureConstant.EQUALS))
                        {
                            _resultSign = LigatureConstant.LESS_OR_EQUALS;
                        }
                        else if (_resultValue.Contains(LigatureConstant.MORE) && _resultValue.Contains(LigatureConstant.EQUALS))
                        {
                            _resultSign = LigatureConstant.MORE_OR_EQUALS;
                        }
                        else if (_resultValue.Contains('<'))
                        {
                            _resultSign = LigatureConstant.LESS;
                        }
                        else if (_resultValue.Contains('>'))
                        {
                            _resultSign = LigatureConstant.MORE;
                        }
                        else
                        {
                            // A value with no sign gets an empty string, which stays cached,
                            // unlike the null kept for an empty value.
                            _resultSign = "";
                        }   
                    }
                }
                return _resultSign;
            }
        }

        public string ResultValue
        {
            get
            {
                // An empty raw value returns null; an earlier non-null parse is returned as is.
                if (_parsedResultValue != null || string.IsNullOrEmpty(_resultValue))
                    return _parsedResultValue;
                // Only the keyword match is trimmed and case-insensitive; the numeric branch below
                // scans the untrimmed raw string.
                var temp = _resultValue.Trim().ToLower();
                switch (temp)
                {
                    case "positive":
                    case "detected":
                    {
                        _parsedResultValue = LigatureConstant.POSITIVE;
                    }
                        break;
                    case "negative":
                    {
                        _parsedResultValue = LigatureConstant.NEGATIVE;
                    }
                        break;
                    default:
                    {
                        // Keeps digits and every dot, and a '+' or '-' only while nothing has been
                        // kept yet, so "<= -1.5 mg" becomes "-1.5"; a value with no digit, dot or
                        // leading sign stays null.
                        foreach (var character in _resultValue)
                        {
                            if (char.IsDigit(character))
                            {
                                _parsedResultValue += character.ToString();
                            }
                            else if ((character == '-' || character == '+') && string.IsNullOrEmpty(_parsedResultValue))
                            {
                                _parsedResultValue += character.ToString();
                            }
                            else if (character == '.')
                            {
                                _parsedResultValue += character.ToString();
                            }
                        }
                    }
                        break;
                }
                return _parsedResultValue;
            }
        }
    }
}
