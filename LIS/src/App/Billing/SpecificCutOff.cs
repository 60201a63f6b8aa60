/*
 * Describes one cut-off rule for a numeric result: a sign and threshold that decide whether a
 * result falls under it, and the text to report when it does. IsMatch tests a result, the two text
 * methods build display strings, and GetSignOrder gives a sort key. The methods read only the
 * properties, so those must be set first.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Globalization;

namespace App.Billing;

internal class SpecificCutOff : LISDTO
{
    private bool _useInterfaceResult;

    private SpecificCutResultType _result;

    private SpecificCutOffFlag? _flag;

    private string _reportAs;

    private string _cutOff;

    /// <summary>
    /// The numeric threshold that IsMatch compares against; CutOff is separate text that takes its
    /// place only in GetCutOffText.
    /// </summary>
    private decimal _resultComparer;

    private ClinicalRangeSpecificCutSign _sign;

    private string _comment;

    private string _unitOfMeasure;

    public bool UseInterfaceResult
    {
        get
        {
            return _useInterfaceResult;
        }
        set
        {
            _useInterfaceResult = value;
        }
    }

    public SpecificCutResultType Result
    {
        get
        {
            return _result;
        }
        set
        {
            _result = value;
        }
    }

    public SpecificCutOffFlag? Flag
    {
        get
        {
            return _flag;
        }
        set
        {
            _flag = value;
        }
    }

    public string ReportAs
    {
        get
        {
            return _reportAs;
        }
        set
        {
            _reportAs = value;
        }
    }

    public string CutOff
    {
        get
        {
            return _cutOff;
        }
        set
        {
            _cutOff = value;
        }
    }

    public decimal ResultComparer
    {
        get
        {
            return _resultComparer;
        }
        set
        {
            _resultComparer = value;
        }
    }

    public ClinicalRangeSpecificCutSign Sign
    {
        get
        {
            return _sign;
        }
        set
        {
            _sign = value;
        }
    }

    public string Comment
    {
        get
        {
            return _comment;
        }
        set
        {
            _comment = value;
        }
    }

    public string UnitOfMeasure
    {
        get
        {
            return _unitOfMeasure;
        }
        set
        {
            _unitOfMeasure = value;
        }
    }

    public bool IsMatch(decimal result)
    {
        // With ResultComparer 5.0, a result of 5.0 matches GreaterThanEquals but not GreaterThan.
        // Any sign not listed throws.
        switch (Sign)
        {
            case ClinicalRangeSpecificCutSign.LessThan:
                return result < ResultComparer;
            case ClinicalRangeSpecificCutSign.GreaterThan:
                return result > ResultComparer;
            case ClinicalRangeSpecificCutSign.LessThanEquals:
                return result <= ResultComparer;
            case ClinicalRangeSpecificCutSign.GreaterThanEquals:
                return result >= ResultComparer;
            case ClinicalRangeSpecificCutSign.Equal:
                return result == ResultComparer;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    public string GetReportText(decimal result)
    {
        // When the interface result is not used, the passed result is ignored and the text comes
        // from ReportAs, or from the Result enum if ReportAs is null or empty.
        if (!UseInterfaceResult)
        {
            if (!string.IsNullOrEmpty(ReportAs))
            {
                return ReportAs;
            }
            return EnumUtils.ValueToString(Result, true);
        }
        // Invariant culture keeps the decimal point of the result the same whatever the current
        // culture is.
        return string.Format(ResourceStrings.GetString2(6470), result.ToString(CultureInfo.InvariantCulture), UnitOfMeasure);
    }

    public string GetCutOffText()
    {
        if (!string.IsNullOrEmpty(CutOff))
        {
            // Plain concatenation with no separator: CutOff "10" and unit "mg" give "10mg".
            return CutOff + UnitOfMeasure;
        }
        // ResultComparer goes to string.Format without a culture, so it is formatted with the
        // current culture.
        return string.Format(ResourceStrings.GetString2(6470), ResultComparer, UnitOfMeasure);
    }

    public int GetSignOrder()
    {
        // Sorting ascending puts Equal first and GreaterThan last; any other sign gets
        // int.MaxValue and sorts after them all.
        return Sign switch
        {
            ClinicalRangeSpecificCutSign.Equal => 0, 
            ClinicalRangeSpecificCutSign.LessThanEquals => 1, 
            ClinicalRangeSpecificCutSign.GreaterThanEquals => 2, 
            ClinicalRangeSpecificCutSign.LessThan => 3, 
            ClinicalRangeSpecificCutSign.GreaterThan => 4, 
            _ => int.MaxValue, 
        };
    }
}
