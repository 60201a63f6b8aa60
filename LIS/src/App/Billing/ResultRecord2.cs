/*
 * Carries one test result as text, with its alphabetic flag, the reference range as one string, a
 * report comment, an effective date and a current marker. The properties are plain field
 * accessors, so the flag is not worked out from the result or the range here.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace App.Billing;

internal class ResultRecord2 : LISDTO
{
    private string _result;

    private ResultFlagAlpha _flag;

    private string _referenceRange;

    private string _reportComment;

    /// <summary>
    /// Nothing here keeps only one record current, so the value is whatever the caller sets, false
    /// by default.
    /// </summary>
    private bool _isCurrent;

    private DateTime _effectiveDate;

    public string Result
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

    public ResultFlagAlpha Flag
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

    public string ReferenceRange
    {
        get
        {
            return _referenceRange;
        }
        set
        {
            _referenceRange = value;
        }
    }

    public string ReportComment
    {
        get
        {
            return _reportComment;
        }
        set
        {
            _reportComment = value;
        }
    }

    public bool IsCurrent
    {
        get
        {
            return _isCurrent;
        }
        set
        {
            _isCurrent = value;
        }
    }

    public DateTime EffectiveDate
    {
        get
        {
            return _effectiveDate;
        }
        set
        {
            _effectiveDate = value;
        }
    }
}
