using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.QC;
namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	/// <inheritdoc />
	/// <summary>
	/// View Model for Case model
	/// </summary>
	[Obsolete("This wont be used anymore.")]
	public class CaseViewModel : LISEntity
	{
		/// <summary>
		/// Case for this view model
		/// </summary>
		public Case Case { get; set; }
		
		#region GridView Properties

		/// <inheritdoc cref="Case.Code"/>
		public string Code => Case.Code;

		/// <inheritdoc cref="Case.Subject"/>
		public string Subject => Case.Subject;

		/// <inheritdoc cref="Case.Description"/>
		public string Description => Case.Description;

		/// <inheritdoc cref="Case.CreationDate"/>
		public DateTime CreationDate => Case.CreationDate;

		/// <inheritdoc cref="Case.UpdatedDate"/>
		public DateTime UpdatedDate => Case.UpdatedDate;

		/// <inheritdoc cref="Case.Priority"/>
		public CasePriority Priority => Case.Priority;

		/// <inheritdoc cref="Case.Status"/>
		public CaseStatus Status => Case.Status;

		/// <inheritdoc cref="Case.AssigneeId"/>
		public int AssigneeId => Case.AssigneeId;

		/// <inheritdoc cref="Case.Assignee"/>
		public Employee Assignee => Case.Assignee;

		/// <inheritdoc cref="Case.CreatedById"/>
		public int? CreatedById => Case.CreatedById;

		/// <inheritdoc cref="Case.CreatedBy"/>
		public Employee CreatedBy => Case.CreatedBy;

		/// <inheritdoc cref="Case.ClientId"/>
		public int? ClientId => Case.ClientId;

		/// <inheritdoc cref="Case.Client"/>
		public Client Client => Case.Client;

		/// <inheritdoc cref="Case.CaseCategoryId"/>
		public int? CaseCategoryId => Case.CaseCategoryId;

		/// <inheritdoc cref="Case.CaseCategory"/>
		public CaseCategory CaseCategory => Case.CaseCategory;

		/// <inheritdoc cref="Case.CaseSubcategoryId"/>
		public int? CaseSubcategoryId => Case.CaseSubcategoryId;

		/// <inheritdoc cref="Case.CaseSubcategory"/>
		public CaseSubCategory CaseSubcategory => Case.CaseSubcategory;

		/// <inheritdoc cref="Case.CallerName"/>
		public string CallerName => Case.CallerName;

		/// <inheritdoc cref="Case.Phone"/>
		public string Phone => Case.Phone;

		/// <inheritdoc cref="Case.Fax"/>
		public string Fax => Case.Fax;

		/// <inheritdoc cref="Case.Email"/>
		public string Email => Case.Email;

		/// <inheritdoc cref="Case.OthersPhones"/>
		public string OthersPhones => Case.OthersPhones;

		/// <inheritdoc cref="Case.HoldResult"/>
		public bool HoldResult => Case.HoldResult;

		/// <inheritdoc cref="Case.HoldBilling"/>
		public bool HoldBilling => Case.HoldBilling;

		/// <inheritdoc cref="Case.InternalComments"/>
		public ICollection<CaseInternalComment> InternalComments => Case.InternalComments;

		/// <inheritdoc cref="Case.Contacts"/>
		public ICollection<Contact> Contacts => Case.Contacts;

		/// <inheritdoc cref="Case.Destinations"/>
		public ICollection<Destination> Destinations => Case.Destinations;

		/// <inheritdoc cref="Case.Orders"/>
		public ICollection<Order> Orders => Case.Orders;

		/// <inheritdoc cref="Case.Requisitions"/>
		public ICollection<Requisition> Requisitions => Case.Requisitions;

		/// <inheritdoc cref="Case.StandingOrders"/>
		public ICollection<StandingOrder> StandingOrders => Case.StandingOrders;

		/// <inheritdoc cref="Case.Patients"/>
		public ICollection<Patient> Patients => Case.Patients;

		/// <inheritdoc cref="Case.Physicians"/>
		public ICollection<Physician> Physicians => Case.Physicians;

		/// <inheritdoc cref="Case.Salesmen"/>
		public ICollection<Salesman> Salesmen => Case.Salesmen;

		/// <inheritdoc cref="Case.Transactions"/>
		public ICollection<Transaction> Transactions => Case.Transactions;

		/// <inheritdoc cref="Case.PaymentOnHolds"/>
		public ICollection<PaymentOnHold> PaymentOnHolds => Case.PaymentOnHolds;

		/// <inheritdoc cref="Case.Documents"/>
		public ICollection<Document> Documents => Case.Documents;

		/// <inheritdoc cref="Case.SharedEmployees"/>
		public ICollection<Employee> SharedEmployees => Case.SharedEmployees;

		/// <inheritdoc cref="Case.Tests"/>
		public ICollection<Test> Tests => Case.Tests;

		/// <inheritdoc cref="Case.QCControls"/>
		public ICollection<QCControl> QCControls => Case.QCControls;

		/// <inheritdoc cref="Case.QCLots"/>
		public ICollection<QCLot> QCLots => Case.QCLots;

		#endregion

		#region Auxiliar Properties

		/// <summary>
		/// Created by text
		/// </summary>
		public string CreatedByText => Case.CreatedBy == null ? "" : Case.CreatedBy.GetFullName();

		/// <summary>
		/// Others Phones List (';' is the separator)
		/// </summary>
		public IEnumerable<string> OthersPhonesList
		{
			// Splitting drops empty entries, so "555;;777;" yields two phones. A null
			// OthersPhones yields no phones.
			get => (Case.OthersPhones ?? "").Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries);
			set
			{
				// The input is materialized once to count it. An empty sequence stores "" rather
				// than joining nothing.
				var phones = value.ToList();

				// Entries are joined with ';' unchanged, so a phone containing ';' will split into
				// two on the next read.
				Case.OthersPhones = phones.Count == 0 ? "" : string.Join(";", value);
			}
		}

		#endregion

		#region Document Methods

		/// <summary>
		/// Get Documents list
		/// </summary>
		/// <returns>List{Document}</returns>
		public IList<Document> GetDocuments() => Case.Documents.ToList();

		/// <summary>
		/// Sets Documents for this view by Case
		/// </summary>
		/// <param name="documents"></param>
		public void SetDocuments(IList<Document> documents)
		{
			// This replaces the collection reference rather than merging, so items in the old
			// collection are no longer reachable here.
			Case.Documents = documents;
		}

		/// <summary>
		/// Add Documents for this view
		/// </summary>
		/// <param name="documents"></param>
		public void AddDocuments(IList<Document> documents)
		{
			// Except compares with the entities' default equality and also removes duplicates
			// within the argument, so a document listed twice is added once.
			foreach (var document in documents.Except(Case.Documents))
			{
				Case.Documents.Add(document);
			}
		}

		/// <summary>
		/// Get document data
		/// </summary>
		/// <returns><see cref="DocumentData"/></returns>
		public DocumentData GetDocumentData()
		{
			// The client list always has exactly one entry, which is null when the Case has no
			// Client.
			return new DocumentData(Case.Patients.ToList(), new List<Client> {Case.Client});
		}

		#endregion
		#region Transaction Methods

		/// <summary>
		/// Get the Transactions
		/// </summary>
		/// <returns></returns>
		public IList<Transaction> GetTransactions()
		{
			// Returns a snapshot. Adding to the returned list does not change the Case.
			return Case.Transactions.ToList();
		}

		/// <summary>
		/// Set the transactions
		/// </summary>
		/// <param name="transactions"></param>
		public void SetTransactions(IList<Transaction> transactions)
		{
			Case.Transactions = transactions;
		}

		/// <summary>
		/// Add new transactions
		/// </summary>
		/// <param name="transactions"></param>
		public void AddTransactions(IList<Transaction> transactions)
		{
			// Only transactions not already on the Case are added, using Except's default
			// equality.
			foreach (var transaction in transactions.Except(Case.Transactions))
			{
				Case.Transactions.Add(transaction);
			}
		}

		#endregion
		#region Payment On Hold Methods

		/// <summary>
		/// Get the payment on holds
		/// </summary>
		/// <returns></returns>
		public IList<PaymentOnHold> GetPaymentsOnHold()
		{
			return Case.PaymentOnHolds.ToList();
		}

		/// <summary>
		/// Set the payment on holds
		/// </summary>
		/// <param name="paymentOnHolds"></param>
		public void SetPaymentsOnHold(IList<PaymentOnHold> paymentOnHolds)
		{
			Case.PaymentOnHolds = paymentOnHolds;
		}

		/// <summary>
		/// Add new payment on holds
		/// </summary>
		/// <param name="paymentOnHolds"></param>
		public void AddPaymentsOnHold(IList<PaymentOnHold> paymentOnHolds)
		{
			// The loop variable holds a PaymentOnHold despite its name. Duplicates in the argument
			// are added once.
			foreach (var transaction in paymentOnHolds.Except(Case.PaymentOnHolds))
			{
				Case.PaymentOnHolds.Add(transaction);
			}
		}

		#endregion
	}
}
