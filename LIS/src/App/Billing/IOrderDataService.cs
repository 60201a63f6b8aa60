/*
 * Broad service contract over an order. It covers selecting and filtering ids, amount, price, tax
 * and discount operations, text fields with matching getters and setters, and internal, order and
 * invoice comments. It also declares lifecycle actions such as open, submit, complete, archive,
 * print and close. The interface states no call order itself, and a change to any member affects
 * every implementation.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal interface IOrderDataService
    {
        /// <summary>
        /// Selected ids are returned as a HashSet, so they hold no duplicates and have no
        /// guaranteed order.
        /// </summary>
        HashSet<int> GetSelectedIds();
        void SetFilter(string filter);
        IEnumerable<int> GetIds();
        void SetRange(int start, int end);
        void Recalculate();
        void Reload();
        void Lock();
        void Unlock();
        void Archive();
        void Publish();
        decimal GetTotal();
        void ResetTotals();
        bool IsComplete();
        /// <summary>
        /// The allowed amount range is given as a minimum and a maximum, while the next three calls
        /// change or replace the amount itself.
        /// </summary>
        void SetAmountRange(decimal minimum, decimal maximum);
        void AddAmount(decimal value);
        void SubtractAmount(decimal value);
        void SetAmount(decimal amount);
        void ApplyDiscount(decimal discount);
        IEnumerable<LISInternalComments> GetComments();
        void Refresh();
        string GetCode();
        string GetName();
        string GetDescription();
        string GetNotes();
        string GetReference();
        string GetStatusText();
        /// <summary>
        /// The getter returns a nullable int although SetSequence takes a plain int, so callers
        /// must handle a missing sequence.
        /// </summary>
        int? GetSequence();
        string GetCustomerName();
        /// <summary>
        /// The due date is nullable in both directions, and SetDueDate accepts null.
        /// </summary>
        DateTime? GetDueDate();
        void Validate();
        bool IsActive { get; set; }
        bool IsDirty { get; set; }
        void Save();
        void SetCode(string code);
        void SetName(string name);
        void SetDescription(string description);
        void SetNotes(string notes);
        void SetReference(string reference);
        void SetStatusText(string statusText);
        void SetSequence(int sequence);
        void SetCustomerName(string customerName);
        void SetDueDate(DateTime? dueDate);
        void SetComments(IEnumerable<LISInternalComments> comments);
        /// <summary>
        /// The generic form takes no arguments: the comment type is chosen by TComment, which must
        /// derive from LISInternalComments.
        /// </summary>
        void AttachComments<TComment>() where TComment : LISInternalComments;
        void SetPriority(int value);
        bool CanClose();
        void Close();
        void SetSelectedIds(IEnumerable<int> ids);
        void Open();
        /// <summary>
        /// ContainsAll takes a HashSet, while Contains checks a single id.
        /// </summary>
        bool ContainsAll(HashSet<int> ids);
        bool Contains(int id);
        void AddNote(string note);
        void Start();
        void Stop();
        void SetEnabled(bool value);
        void SetVisible(bool value);
        void SetReadOnly(bool value);
        void SetHeader(string header);
        /// <summary>
        /// Order comments and invoice comments are passed as concrete lists of two distinct comment
        /// types.
        /// </summary>
        void AddOrderComments(List<OrderInternalComment> comments);
        void Print();
        void Preview();
        void Restore();
        void Delete();
        void Duplicate();
        void Submit();
        void SetLabel(string label);
        void AddInvoiceComments(List<InvoiceInternalComment> comments);
        void Complete();
        bool IsFinal();
        /// <summary>
        /// The price map is optional and defaults to null, with its keys given as integers
        /// alongside the id set.
        /// </summary>
        void ApplyPrices(HashSet<int> ids, Dictionary<int, decimal> prices = null);
        void RemoveId(int id);
        void RemoveIds(IEnumerable<int> ids);
        void ClearAll();
        void SetTag(string value);
        void SetColor(string value);
        void SetIcon(string value);
        void SetFormat(string value);
        void SetLanguage(string value);
        void SetCurrency(string value);
        /// <summary>
        /// Returns the LocationType enum rather than text.
        /// </summary>
        LocationType GetLocationType();
        void SetTax(decimal tax);
        void Normalize();
        /// <summary>
        /// Takes a parameterless Action callback.
        /// </summary>
        void RunWhenDone(Action action);
    }
}
