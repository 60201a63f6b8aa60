/*
 * Turns a client and its blank-requisition test settings into a flat list of printable lines.
 * FillData adds the test lines in setting order, renumbers them to lay them out in three columns,
 * caps the list at 105 entries, then appends one client header line with Order 0 and finally
 * attaches the barcode to that header. The header has to be added after the renumbering, because
 * ReOrderLines renumbers the first entries of the list and would otherwise move the header off
 * Order 0, where SetBarCode looks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{

    [Obsolete("This wont be used anymore.")]
    public class BlankRequisitionLines
    {
        public string Code { get; set; }
        public string ClientAddress { get; set; }
        public string ClientCityState { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientPhone { get; set; }
        public string RequisitionComment { get; set; }
        public string Line { get; set; }
        public string LineChild { get; set; }
        public int Order { get; set; }
        public bool isTest { get; set; }
        public byte[] BarCode { get; set; }
    }

    [Obsolete("This wont be used anymore.")]
    public class BlankRequistionViewModel
    {
        private readonly List<BlankRequisitionLines> _lines;
        /// <summary>
        /// Three columns of 35 rows: ReOrderLines starts each column 35 higher, and RemoveLines
        /// drops every entry past this count.
        /// </summary>
        private const int MaxLines = 105;
        private readonly string _code;
        private const string Yes = "Yes";
        private const string Level1 = "Level 1";

        private string Code
        {
            get
            {
                // Falls back to "0001" when no code was given, which is always the case for the
                // constructor that takes items and a client directly.
                return !string.IsNullOrEmpty(_code) ? _code : "0001";
            }
        }

        #region Ctors
        private BlankRequistionViewModel()
        {
            _lines = new List<BlankRequisitionLines>();
        }

        public BlankRequistionViewModel(BlankRequisitionSetting blankRequisition, string code = null, byte[] barcode = null)
            : this()
        {
            _code = code;
            FillData(blankRequisition.M2MBlankRequisitionSettingTests, blankRequisition.Client, barcode);
        }

        public BlankRequistionViewModel(IEnumerable<M2MBlankRequisitionSettingTest> items, Client client, byte[] barcode = null)
            : this()
        {
            FillData(items, client, barcode);
        } 
        #endregion

        public IEnumerable<BlankRequisitionLines> Lines
        {
            get { return _lines; }
        }
        private void FillData(IEnumerable<M2MBlankRequisitionSettingTest> items, Client client, byte[] barcode = null)
        {
            FillBody(items);
            ReOrderLines();
            FillHeader(client);
            if (barcode != null)
            {
                SetBarCode(barcode);
            }
        }
        private void SetOrders()
        {
            for (var i = 0; i < _lines.Count; i++)
            {
                _lines[i].Order = i;
            }
        }

        private void FillHeader(Client client)
        {
            // A missing zip code, city or state becomes empty text. The zip code and its extra
            // part are joined with no separator, so city X, state IL, code 60403 and extra 1234
            // give "X, IL 604031234".
            var city = client.ZipCode?.City?.Name ?? string.Empty;
            var city1 = client.ZipCode?.City?.State?.USPCode ?? string.Empty;
            var zipCodeName = client.ZipCode == null ? string.Empty : client.ZipCode.Code + client.ZipCodeExtra;
            _lines.Add(new BlankRequisitionLines
            {
                ClientName = client.Name,
                ClientCode = client.Code,
                RequisitionComment = client.RequisitionsComment,
                ClientAddress = client.Address,
                ClientCityState = city + ", " + city1 + " " + zipCodeName,
                ClientPhone = client.Phone,
                Order = 0,
                Code = Code
            });
        }

        private void FillBody(IEnumerable<M2MBlankRequisitionSettingTest> blankRequisitionSettingTests)
        {
            // Settings are processed by their Order, so the list positions that ReOrderLines later
            // sees follow that order rather than the source sequence.
            foreach (var blankRequisitionSettingTest in blankRequisitionSettingTests.OrderBy(t => t.Order))
            {
                FillLines(blankRequisitionSettingTest);
            }
        }
        private void FillLines(M2MBlankRequisitionSettingTest blankRequisition)
        {

            // Only panels and batteries whose ShowChildren is exactly "Yes" get child-name lines;
            // every other test falls through to the single test line at the end.
            if (blankRequisition.Test.Type == TestType.Panel ||
                blankRequisition.Test.Type == TestType.Battery)
            {
                if (blankRequisition.ShowChildren == Yes)
                {
                    Func<M2MTestTest, bool> performFunc = test => true;
                    // For a battery at "Level 1" or with no level, only children with no ParentId
                    // are listed and every name ends with ", ". Otherwise child panels are
                    // upper-cased and end with ": ". Each name is the abbreviated name, or the
                    // short name when that is empty.
                    var showLevel1 = blankRequisition.Test.Type == TestType.Battery &&
                                     (string.IsNullOrEmpty(blankRequisition.Level) || blankRequisition.Level == Level1);

                    if (showLevel1)
                    {
                        performFunc = t => !t.ParentId.HasValue;
                    }

                    var childName = blankRequisition.Test.Children.Where(performFunc).OrderBy(t => t.OrdinalNumber)
                        .Aggregate("",
                            (current, t) => current + (!showLevel1 && t.Child.Type == TestType.Panel 
                            ? (string.IsNullOrEmpty(t.Child.AbbreviatedName) ? t.Child.ShortName : t.Child.AbbreviatedName).ToUpper() + ": " 
                            : (string.IsNullOrEmpty(t.Child.AbbreviatedName) ? t.Child.ShortName : t.Child.AbbreviatedName) + ", "));
                    // Drops the final two-character separator, so "A, B, " becomes "A, B".
                    if (childName.Length > 1)
                    {
                        childName = childName.Substring(0, childName.Length - 2);
                    }
                    _lines.Add(new BlankRequisitionLines
                    {
                        Line = blankRequisition.Test .ShortName,
                        Order = blankRequisition.Order, Code = Code, isTest = true
                    });
                    // When no children are listed, only the test line is added.
                    if (string.IsNullOrEmpty(childName))
                        return;

                    // Each string returned for the parenthesized names at width 40 becomes its own
                    // child line, with the parent's Order and isTest left false.
                    var blanks = StringHelpers.SplitLineToMultiline(" (" + childName + ")", 40).Select(t =>
                        new BlankRequisitionLines
                        {
                            LineChild = t,
                            Order = blankRequisition.Order, Code = Code
                        }).ToList();

                    _lines.AddRange(blanks);

                    return;
                }
            }
            _lines.Add(new BlankRequisitionLines
            {
                Line = blankRequisition.Test.ShortName,
                Order = blankRequisition.Order, isTest = true
                , Code = Code
            });
        }

        private void ReOrderLines()
        {
            // Only the first 105 lines are renumbered. Rows per column is the count divided by
            // three, rounded up, and each column starts 35 higher: 10 lines give 4 per column and
            // orders 1-4, 36-39 and 71-72. Orders start at 1, which keeps 0 free for the header.
            // An empty list gives 0 rows, so the loop never divides by zero.
            var lines = _lines.Count > MaxLines ? MaxLines : _lines.Count;
            
                
            var portionPerColumn = lines/3 + (lines%3 != 0 ? 1 : 0);
            for (var j = 0; j < lines; j++)
            {
                var i = j / portionPerColumn;
                
                var newOrder = i * 35 + (j - i * portionPerColumn + 1);
                _lines[j].Order = newOrder;
            }
            RemoveLines();
        }

        private void RemoveLines()
        {
            if (_lines.Count > MaxLines)
            {
                _lines.RemoveRange(MaxLines, _lines.Count - MaxLines);
            }
        }

        private void SetBarCode(byte[] barcode)
        {
            if (_lines != null && _lines.Any())
            {
                // Body lines are renumbered from 1, so the first line with Order 0 is the header
                // added by FillHeader.
                _lines.First(t => t.Order == 0).BarCode = barcode;
            }
        }

    }
}
