/*
 * Reads tab-separated Sciex result exports and groups their rows into per-order results. Parse
 * runs a deferred chain: ParseAll streams each existing file, takes its first line as column
 * headers and turns every later line into a ParsedResult, and FilterResults drops rows lacking a
 * run, order code, test or value. TransformToModel then enumerates that chain, which is when files
 * are actually opened and read, and merges rows that share an order code and run into one
 * IOrderResult. The InstrumentMapping given to the constructor is passed to Result.ExpandResults
 * for each kept row.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Interfaces.ABSciex.Internal;
using MIVITIX.LIS.Logging.NLog;

#endregion

namespace MIVITIX.LIS.Interfaces.ABSciex
{
    /// <summary>
    ///     Base class for parsing Sciex instrument result files.
    /// </summary>
    public class ABSciexParser
    {
        /// <summary>
        /// Handed to Result.ExpandResults for every kept row; the constructor rejects null, so it
        /// is never null here.
        /// </summary>
        private readonly InstrumentMapping _mapping;

        /// <summary>
        /// Header names are matched exactly, case included, against the split header line; a column
        /// the file lacks leaves its value null.
        /// </summary>
        private const string SampleIdHeader = "Sample ID";

        private const string ComponentNameHeader = "Component Name";

        private const string CalculatedConcentrationHeader = "Calculated Concentration";

        /// <summary>
        /// Both the header line and the data lines are split on tabs only.
        /// </summary>
        private const char Separator = '\t';


        /// <summary>
        ///     Creates a new parser.
        /// </summary>
        public ABSciexParser(InstrumentMapping mapping)
        {
            _mapping = mapping ?? throw new ArgumentNullException(nameof(mapping));
        }

        /// <summary>
        /// Handled instrument code
        /// </summary>
        public static string InstrumentCode => "ABSCiex";

        /// <summary>
        ///     Parses the instrument results and puts them into Result for orders
        /// </summary>
        /// <param name="filePaths">The paths of the file with the instrument results</param>
        /// <returns></returns>
        public IEnumerable<IOrderResult> Parse(IEnumerable<string> filePaths)
        {
            // ParseAll and FilterResults are deferred, so no file is opened until TransformToModel
            // iterates them.
            var results = ParseAll(filePaths);

            var filteredResults = FilterResults(results);

            var orderResults = TransformToModel(filteredResults);

            return orderResults;
        }

        /// <summary>
        ///     Parses the instrument results and puts them into Results for orders
        /// </summary>
        /// <param name="filePath">The path of the file with the instrument results</param>
        /// <returns></returns>
        public IEnumerable<IOrderResult> Parse(string filePath)
        {
            return Parse(new[] { filePath });
        }

        /// <summary>
        /// Dispose the object (no need since not implementation of IDisposable)
        /// </summary>
        public void Dispose()
        {
        }


        private Dictionary<string, string> GetDictionaryFromLine(string line, string[] headers)
        {
            var dictionary = new Dictionary<string, string>();
            try
            {
                var delimitedRow = line.Split(Separator);

                // Columns pair with headers by position and stop at the shorter of the two, so the
                // line "S1<tab>X" under three headers fills only Sample ID and Component Name.
                // Columns past the last header are dropped, and a repeated header keeps its
                // rightmost value.
                for (var index = 0; index < headers.Length && index < delimitedRow.Length; index++)
                {
                    dictionary[headers[index]] = delimitedRow[index];
                }
            }
            catch (Exception e)
            {
                // The failure is logged and the entries added so far are still returned, so one
                // bad line does not stop the file.
                LISLogger.WriteErrorLog(e);
            }

            return dictionary;
        }

        private ParsedResult CreateResult(IDictionary<string, string> dictionary)
        {
            // A missing header gives null for that field rather than an exception.
            var sampleId = dictionary.ContainsKey(SampleIdHeader)
                ? dictionary[SampleIdHeader]
                : null;

            var componentName =
                dictionary.ContainsKey(ComponentNameHeader) ? dictionary[ComponentNameHeader] : null;

            var calculatedConcentration = dictionary.ContainsKey(CalculatedConcentrationHeader)
                ? dictionary[CalculatedConcentrationHeader]
                : null;

            var result = new ParsedResult(sampleId, componentName, calculatedConcentration);
            return result;
        }

        private IEnumerable<ParsedResult> ParseAll(IEnumerable<string> filePaths)
        {
            // Rows from all files are concatenated in the order the paths are given.
            return filePaths.SelectMany(ParseAll);
        }

        private IEnumerable<ParsedResult> ParseAll(string filePath)
        {
            // A missing path yields no rows and raises nothing.
            if (!File.Exists(filePath))
            {
                yield break;
            }

            var file = new StreamReader(filePath);

            if (file.EndOfStream)
            {
                file.Close();
                yield break;
            }

            // Only the first line is treated as headers; an empty first line ends the file with no
            // rows, even if data follows.
            var headerLine = file.ReadLine();

            if (string.IsNullOrEmpty(headerLine))
            {
                //We didn't get any headers.
                file.Close();
                yield break;
            }

            var headers = headerLine.Split(Separator);

            // Every remaining line, blank ones included, becomes one ParsedResult; FilterResults
            // decides which are kept.
            while (!file.EndOfStream)
            {
                var dataLine = file.ReadLine();
                var dictionary = GetDictionaryFromLine(dataLine, headers);

                if (dictionary is null)
                {
                    continue;
                }

                var result = CreateResult(dictionary);

                yield return result;
            }

            // Runs only once the last line has been yielded and the caller asks for more.
            file.Close();
        }

        private IEnumerable<ParsedResult> FilterResults(IEnumerable<ParsedResult> results)
        {
            // A row is kept only if it has a run, a non-empty order code, a test and a non-empty
            // result value.
            return results.Where(r => r.Run != null && !string.IsNullOrEmpty(r.OrderCode) &&
                                      r.Test != null && !string.IsNullOrEmpty(r.ResultValue));
        }

        private List<IOrderResult> TransformToModel(IEnumerable<ParsedResult> results)
        {
            var orderResultsList = new List<IOrderResult>();
            if (results == null)
            {
                return orderResultsList;
            }

            foreach (var item in results)
            {
                // Rows are grouped on the pair of order code and run by a linear search of the
                // list built so far. For example, rows (A,1), (A,1), (A,2) give two entries, the
                // first holding test results from two rows. Output order follows the first
                // appearance of each pair.
                var orderResult = orderResultsList.FirstOrDefault(r => r.OrderCode == item.OrderCode && r.Run == item.Run);
                if (orderResult == null)
                {
                    orderResult = new OrderResults
                    {
                        OrderCode = item.OrderCode,
                        Run = item.Run,
                        Results = new List<ITestResult>()
                    };

                    orderResultsList.Add(orderResult);
                }

                // One row can contribute several test results, because the sequence ExpandResults
                // returns is appended whole.
                orderResult.Results.AddRange(Result.ExpandResults(item, _mapping));
            }

            return orderResultsList;
        }


        private string GetInstrumentCode(IUnitOfWork unitOfWork, string testCode)
        {
            // Matches TestInstrument links on this parser's instrument code and the given test
            // code; returns null when no link matches.
            var instrumentTest = unitOfWork.GetRepository<TestInstrument>().GetAll().FirstOrDefault(it =>
                it.Instrument.Code == InstrumentCode && it.Test.Code == testCode);
            return instrumentTest?.InstrumentTestCode;

        }
    }
}
