using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	/// <summary>
	/// Wraps a Document for display and file-name formatting. Every member assumes Document is set.
	/// </summary>
	[Obsolete("This wont be used anymore.")]
    public class DocumentViewModel
    {
		#region Document Properties

		public Document Document { get; set; }

		/// <inheritdoc cref="Document.Name"/>
		public string Name => Document.Name;

        /// <inheritdoc cref="Document.Tags"/>
		public string Tags => Document.Tags;

		/// <inheritdoc cref="Document.CreationDate"/>
		public DateTime CreationDate => Document.CreationDate;

		/// <inheritdoc cref="Document.Description"/>
		public string Description => Document.Description;

		/// <inheritdoc cref="Document.WebAccess"/>
		public bool WebAccess => Document.WebAccess;

		/// <inheritdoc cref="Document.Size"/>
		public long Size => Document.Size;

		/// <inheritdoc cref="Document.CreatedById"/>
		public int? CreatedById => Document.CreatedById;

		/// <inheritdoc cref="Document.CreatedBy"/>
		public virtual Employee CreatedBy => Document.CreatedBy;

		/// <inheritdoc cref="Document.AllowExportOnHl7Files"/>
		public bool AllowExportOnHl7Files => Document.AllowExportOnHl7Files;

		/// <inheritdoc cref="Document.AllowExportOnHl7Orders"/>
		public bool AllowExportOnHl7Orders => Document.AllowExportOnHl7Orders;

		/// <inheritdoc cref="Document.DocumentId"/>
		public Guid DocumentId => Document.DocumentId;

		/// <inheritdoc cref="Document.Type"/>
		public DocumentType DocumentType => Document.Type;

		/// <inheritdoc cref="Document.InternalComments"/>
		public virtual ICollection<DocumentInternalComment> InternalComments => Document.InternalComments;

		/// <inheritdoc cref="Document.Patients"/>
		public virtual ICollection<Patient> Patients => Document.Patients;

		/// <inheritdoc cref="Document.Clients"/>
		public virtual ICollection<Client> Clients => Document.Clients;

		/// <inheritdoc cref="Document.Cases"/>
		public virtual ICollection<Case> Cases => Document.Cases;

		/// <inheritdoc cref="Document.Orders"/>
		public virtual ICollection<Order> Orders => Document.Orders;

		/// <inheritdoc cref="Document.Requisitions"/>
		public virtual ICollection<Requisition> Requisitions => Document.Requisitions;

		/// <inheritdoc cref="Document.StandingOrders"/>
		public virtual ICollection<StandingOrder> StandingOrders => Document.StandingOrders;

		/// <inheritdoc cref="Document.Transactions"/>
		public virtual ICollection<Transaction> Transactions => Document.Transactions;

		/// <inheritdoc cref="Document.QCControls"/>
		public virtual ICollection<QCControl> QCControls => Document.QCControls;

		/// <inheritdoc cref="Document.QCLots"/>
		public virtual ICollection<QCLot> QCLots => Document.QCLots;
		#endregion
		#region Auxiliar Properties

		/// <summary>
		/// Is the name format with datetime
		/// </summary>
		public string FormatedName
		{
			// The name is split so the timestamp sits before the extension.
			get
			{
				var extension = Path.GetExtension(Name);
				var truName = Path.GetFileNameWithoutExtension(Name);

				// Date parts are not zero-padded. "lab.pdf" created 3 Jan 2020 at 09:05:07 becomes
				// "lab (1-3-2020 9h 5m 7s).pdf".
				return $"{truName} ({CreationDate.Month}-{CreationDate.Day}-{CreationDate.Year} {CreationDate.Hour}h {CreationDate.Minute}m {CreationDate.Second}s){extension}";
			}
		}

		/// <summary>
		/// Get the path with datetime from directory
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		public string GetPathWithDatetimeFromDirectory(string directory)
		{
			// A null directory gives "\\name", a path rooted at the current drive. The separator
			// is always a backslash.
			return (directory ?? "") + "\\" + FormatedName;
		}

		/// <summary>
		/// Get the basic path from directory
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		public string GetBasicPathFromDirectory(string directory)
		{
			// This uses the stored name without the timestamp. It is the other candidate checked
			// by ExistPathFromDirectory.
			return (directory ?? "") + "\\" + Name;
		}

		/// <summary>
		/// Get the first name of the owner
		/// </summary>
		public string OwnerFirstName
		{
			// Returns an empty string rather than null when there is no creator.
			get => CreatedBy == null ? string.Empty : CreatedBy.FirstName;
		}

		/// <summary>
		/// Get the last name of the owner
		/// </summary>
		public string OwnerLastName
		{
			get => CreatedBy == null ? string.Empty : CreatedBy.LastName;
		}

		#endregion
		#region Associations Methods

		/// <summary>
		/// Sets Patient for this view entity
		/// </summary>
		/// <param name="patients"></param>
		public void SetPatients(IList<Patient> patients)
		{
			// Despite its name, this only adds patients that are missing and never removes
			// existing ones.
			foreach (var patient in patients.Except(Patients))
			{
				Patients.Add(patient);
			}
		}

		/// <summary>
		/// Sets Patient for this view entity
		/// </summary>
		/// <param name="patient"></param>
		public void SetPatients(Patient patient)
		{
			// Membership uses Contains on the collection, so equality is whatever the entity
			// defines.
			if (!Patients.Contains(patient))
			{
				Patients.Add(patient);
			}
		}

		/// <summary>
		/// Sets the client for this view entity
		/// </summary>
		/// <param name="client"></param>
		public void SetClients(Client client)
		{
			// Adds the client only if it is not already linked.
			if (!Clients.Contains(client))
			{
				Clients.Add(client);
			}
		}

		/// <summary>
		/// Sets the client for this view entity
		/// </summary>
		/// <param name="clients"></param>
		public void SetClients(IList<Client> clients)
		{
			// Adds only missing clients. Duplicates in the argument collapse to one.
			foreach (var client in clients.Except(Clients))
			{
				Clients.Add(client);
			}
		}

		#endregion
		#region Transaction Methods

		/// <summary>
		/// Get the Transactions
		/// </summary>
		/// <returns></returns>
		public IList<Transaction> GetTransactions()
		{
			return Transactions
				.ToList();
		}

		/// <summary>
		/// Set the transactions
		/// </summary>
		/// <param name="transactions"></param>
		public void SetTransactions(IList<Transaction> transactions)
		{
			// When Transactions is null, the new list is not assigned.
			if (Transactions == null)
			{
				return;
			}

			// This replaces the Document's collection outright rather than merging into it.
			Document.Transactions = transactions;
		}

		/// <summary>
		/// Add new transactions
		/// </summary>
		/// <param name="transactions"></param>
		public void AddTransactions(IList<Transaction> transactions)
		{
			// Adds only transactions that are not already linked.
			foreach (var transaction in transactions.Except(Transactions))
			{
				Transactions.Add(transaction);
			}
		}

		#endregion


		/// <summary>
		/// Exist path from Directory
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		public bool ExistPathFromDirectory(string directory)
		{
			// The timestamped file name is checked first, then the plain name. Either one counts
			// as existing.
			return File.Exists(GetPathWithDatetimeFromDirectory(directory)) || File.Exists(GetBasicPathFromDirectory(directory));
		}

	}
}
