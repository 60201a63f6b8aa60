/*
 * A flat record for one result-history entry. It holds patient and test identity, collection date,
 * status, the result text with its flag and units, reporting hints, cutoff, reference range and a
 * toxicology verification value. ResultHistoryProfile fills it from both the standard and the
 * toxicology history DTOs through AutoMapper, matching members by name, so any member a source
 * type has no match for keeps its default value.
 */
namespace App.Billing;

using System;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels.Results.Pathology;

internal class ResultHistoryItem: LISDTO
{

    /// <summary>
    /// Nullable, so an entry can have no collection date, and code that sorts or formats by date
    /// must handle null.
    /// </summary>
    private Nullable<DateTime> collectionDate;

    private String firstName;

    /// <summary>
    /// As an enum, the status defaults to its zero value if a source does not supply it.
    /// </summary>
    private TestStatus status;

    private String lastName;

    private String orderCode;

    /// <summary>
    /// The integer ids default to 0 when a source does not supply them, so 0 cannot be told apart
    /// from a missing id.
    /// </summary>
    private Int32 patientId;

    private Int32 testId;

    private String testCode;

    private String testName;

    /// <summary>
    /// The result is held as text, and ResultType travels alongside it.
    /// </summary>
    private String result;

    private String flag;

    private String units;

    /// <summary>
    /// Like Status, this falls back to the enum's zero value if it is not mapped.
    /// </summary>
    private ResultType resultType;

    private String reportAs;

    private String cutOff;

    private String referenceRange;

    /// <summary>
    /// Expected to be filled from toxicology history. For standard rows it stays null unless the
    /// standard DTO has a member with the same name.
    /// </summary>
    private String toxicologyVerificationValue;


    public ResultHistoryItem()
    {
    }


    public Nullable<DateTime> CollectionDate
    {
        get
        {
            return this.collectionDate;
        }
        set
        {
            this.collectionDate = value;
        }
    }

    public String FirstName
    {
        get
        {
            return this.firstName;
        }
        set
        {
            this.firstName = value;
        }
    }

    public TestStatus Status
    {
        get
        {
            return this.status;
        }
        set
        {
            this.status = value;
        }
    }

    public String LastName
    {
        get
        {
            return this.lastName;
        }
        set
        {
            this.lastName = value;
        }
    }

    public String OrderCode
    {
        get
        {
            return this.orderCode;
        }
        set
        {
            this.orderCode = value;
        }
    }

    public Int32 PatientId
    {
        get
        {
            return this.patientId;
        }
        set
        {
            this.patientId = value;
        }
    }

    public Int32 TestId
    {
        get
        {
            return this.testId;
        }
        set
        {
            this.testId = value;
        }
    }

    public String TestCode
    {
        get
        {
            return this.testCode;
        }
        set
        {
            this.testCode = value;
        }
    }

    public String TestName
    {
        get
        {
            return this.testName;
        }
        set
        {
            this.testName = value;
        }
    }

    public String Result
    {
        get
        {
            return this.result;
        }
        set
        {
            this.result = value;
        }
    }

    public String Flag
    {
        get
        {
            return this.flag;
        }
        set
        {
            this.flag = value;
        }
    }

    public String Units
    {
        get
        {
            return this.units;
        }
        set
        {
            this.units = value;
        }
    }

    public ResultType ResultType
    {
        get
        {
            return this.resultType;
        }
        set
        {
            this.resultType = value;
        }
    }

    public String ReportAs
    {
        get
        {
            return this.reportAs;
        }
        set
        {
            this.reportAs = value;
        }
    }

    public String CutOff
    {
        get
        {
            return this.cutOff;
        }
        set
        {
            this.cutOff = value;
        }
    }

    public String ReferenceRange
    {
        get
        {
            return this.referenceRange;
        }
        set
        {
            this.referenceRange = value;
        }
    }

    public String ToxicologyVerificationValue
    {
        get
        {
            return this.toxicologyVerificationValue;
        }
        set
        {
            this.toxicologyVerificationValue = value;
        }
    }
}
