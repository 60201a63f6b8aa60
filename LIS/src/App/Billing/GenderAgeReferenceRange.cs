/*
 * Holds one reference-range entry for a test, identified by test id, gender, an age span and an
 * effective date, with the normal and critical values each kept as text beside its own sign
 * string, plus a report comment and unit. Every property only reads or writes its backing field,
 * so no rule between them, such as min age staying below max age, is enforced here.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;
using System;

namespace App.Billing;

internal class GenderAgeReferenceRange : LISDTO
{
    /// <summary>
    /// The sign is kept apart from the normal value, and nothing in this class joins the two into
    /// one string.
    /// </summary>
    private string _normalSign;

    private string _normal;

    private string _criticalSign;

    private string _critical;

    /// <summary>
    /// Holds the default Gender value until a caller sets it.
    /// </summary>
    private Gender _gender;

    /// <summary>
    /// Stays DateTime.MinValue until set, so an unset entry compares as older than any real date.
    /// </summary>
    private DateTime _effectiveDate;

    private Age _minAge;

    private Age _maxAge;

    /// <summary>
    /// Zero until set, and the class does not check it against any test.
    /// </summary>
    private int _testId;

    private string _reportComment;

    private string _unitOfMeasure;

    public string NormalSign
    {
        get
        {
            return _normalSign;
        }
        set
        {
            _normalSign = value;
        }
    }

    public string Normal
    {
        get
        {
            return _normal;
        }
        set
        {
            _normal = value;
        }
    }

    public string CriticalSign
    {
        get
        {
            return _criticalSign;
        }
        set
        {
            _criticalSign = value;
        }
    }

    public string Critical
    {
        get
        {
            return _critical;
        }
        set
        {
            _critical = value;
        }
    }

    public Gender Gender
    {
        get
        {
            return _gender;
        }
        set
        {
            _gender = value;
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

    public Age MinAge
    {
        get
        {
            return _minAge;
        }
        set
        {
            _minAge = value;
        }
    }

    public Age MaxAge
    {
        get
        {
            return _maxAge;
        }
        set
        {
            _maxAge = value;
        }
    }

    public int TestId
    {
        get
        {
            return _testId;
        }
        set
        {
            _testId = value;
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
}
