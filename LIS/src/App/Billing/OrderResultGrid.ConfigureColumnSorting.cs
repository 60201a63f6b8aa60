/*
 * Registers the columns of the order result grid on a GridColumnBuilder5 of OrderResultDTO, in one
 * fluent chain that maps thirteen DTO properties to text columns. The method keeps no state of its
 * own: it works only through the builder passed in, the shared DelegateCache.Instance and the
 * GetResultCommentUrl and GetDescription members it references.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Linq.Expressions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class OrderResultGrid
	{
    
        /// <summary>
        /// Each call passes a lambda that selects the column's property, then a per-column delegate
        /// read from DelegateCache.Instance. Most of the remaining arguments stay null or false,
        /// apart from the exceptions the inner comment names. Each call's return value receives the
        /// next AddTextColumn call, so the chain only works while AddTextColumn keeps returning a
        /// builder. The whole chain ends at the lone semicolon.
        /// </summary>
        private void ConfigureColumnSorting(GridColumnBuilder5<OrderResultDTO> builder)
        {
            // Only Comments and Status pass a formatter in the fourth argument, GetResultCommentUrl and
            // GetDescription. Only Comments uses Priority2.Urgent; every other column keeps
            // Priority2.None. Flag and Unit pass no delegate, so they take whatever defaults
            // AddTextColumn gives. Reordering the calls changes the order in which columns are
            // registered.
            builder
			.AddTextColumn(d => d.Id, DelegateCache.Instance.SortIntColumnDescendingCopy, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.TestCode, DelegateCache.Instance.ReadTextColumnD, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.TestName, DelegateCache.Instance.SetTextColumnWidth200Copy, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.ResultFormatted, DelegateCache.Instance.ReadTextColumnE, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.CuttFormatted, DelegateCache.Instance.ReadTextColumnF, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.ReportAs, DelegateCache.Instance.DisableColumnEditingTextB, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.Flag, null, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.Unit, null, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.RefRange, DelegateCache.Instance.SelectTextColumnA, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.Comments, DelegateCache.Instance.ReadTextColumnG, null, GetResultCommentUrl, null, null, false, Priority2.Urgent, null, false)
			.AddTextColumn(d => d.Status, DelegateCache.Instance.AlignStatusColumnCenterB, null, GetDescription, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.OrderCode, DelegateCache.Instance.DisableColumnEditingTextC, null, null, null, null, false, Priority2.None, null, false)
			.AddTextColumn(d => d.Sort, DelegateCache.Instance.DisableColumnEditingIntB, null, null, null, null, false, Priority2.None, null, false)
			;
        }

	}
}
