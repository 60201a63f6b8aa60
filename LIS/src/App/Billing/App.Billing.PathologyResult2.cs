/*
 * Tracks whether a pathology result has unsaved edits by keeping a checksum over its report items
 * and its pending flag. UpdateCheckSum stores a snapshot of the current state. HasChanges then
 * reports true if the base result has changes or, when reports exist, if a freshly computed
 * checksum differs from that snapshot. Callers should call UpdateCheckSum after loading the
 * result, so the comparison has a baseline.
 */
namespace App.Billing;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using LIS.Express.ViewModels.Results.Pathology;

internal class PathologyResult2: EditableResult
{

    private String checkSum;

    private TestRunDTO validRun;

    private List<PathologyReportItem> reports;

    private Boolean stillPending;


    public PathologyResult2()
    {
    }


    private String resultCheckSum
    {
        get
        {
            return this.checkSum;
        }
        set
        {
            this.checkSum = value;
        }
    }

    public TestRunDTO ValidRun
    {
        get
        {
            return this.validRun;
        }
        set
        {
            this.validRun = value;
        }
    }

    public List<PathologyReportItem> Reports
    {
        get
        {
            return this.reports;
        }
        set
        {
            this.reports = value;
        }
    }

    /// <summary>
    /// Base changes win. With an empty Reports list the checksum is never consulted, so toggling
    /// StillPending alone reports no changes.
    /// </summary>
    public override Boolean HasChanges
    {
        get
        {
            if (!base.HasChanges)
            {
                if (this.Reports.Any())
                {
                    return this.resultCheckSum != this.ComputeCheckSum();
                }

                return false;
            }

            return true;
        }
    }

    public Boolean StillPending
    {
        get
        {
            return this.stillPending;
        }
        set
        {
            this.stillPending = value;
        }
    }

    /// <summary>
    /// True when at least one report item already has Final status, and false for an empty list.
    /// </summary>
    public Boolean IsAddendum
    {
        get
        {
            return this.Reports.Any(report => report.Status == PathologyReportStatus.Final);
        }
    }


    /// <summary>
    /// Makes the current reports and pending flag the baseline that HasChanges compares against.
    /// </summary>
    internal void UpdateCheckSum()
    {
        this.resultCheckSum = this.ComputeCheckSum();
    }

    /// <summary>
    /// Appends each report's name, comment, status, deleted flag and sort in list order, then the
    /// pending flag, with no separators. Reordering the list or changing any of these fields
    /// therefore changes the string and usually the checksum.
    /// </summary>
    private String ComputeCheckSum()
    {
        StringBuilder builder = new StringBuilder();
        foreach (PathologyReportItem report in this.Reports)
        {
            builder.Append(report.ReportName);
            builder.Append(report.ResultComment);
            builder.Append(report.Status);
            builder.Append(report.Deleted);
            builder.Append(report.Sort);
        }

        builder.Append(this.StillPending);
        return Checksum.GetCheckSum(builder.ToString());
    }
}
