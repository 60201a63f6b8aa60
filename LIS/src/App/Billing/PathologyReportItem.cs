using System.ComponentModel;
using System.Runtime.CompilerServices;
using LIS.Annotations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using JetBrains.Annotations;
#nullable enable

namespace App.Billing
{
	/// <summary>
	/// A report comment shown on a pathology result; only ReportName and ResultComment raise
	/// PropertyChanged, the other properties change silently.
	/// </summary>
	internal class PathologyReportItem : LISDTO, INotifyPropertyChanged
	{
		#region Events

		public event PropertyChangedEventHandler? PropertyChanged;

		#endregion

		#region Fields

		private string? _reportName;
		private int _sort;
		private string? _key;
		private bool _isProtected;
		private bool _deleted;
		private PathologyReportStatus _status;
		/// <summary>
		/// Starts as an empty string rather than null, so a fresh item reads as having no comment
		/// text.
		/// </summary>
		private string _resultComment = string.Empty;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name of the report
		/// </summary>
		public string? ReportName
		{
			get => _reportName;
			set
			{
				// Skipping equal values avoids raising PropertyChanged when nothing changed,
				// including null set over null.
				if (value == _reportName)
				{
					return;
				}

				_reportName = value;
				OnPropertyChanged();
			}
		}
		public string ResultComment
		{
			get => _resultComment;
			set
			{
				// Same equality guard as ReportName, so bound listeners only hear real edits.
				if (value == _resultComment)
				{
					return;
				}
				_resultComment = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the sort order of the associated report
		/// </summary>
		public int Sort
		{
			get => _sort;
			set => _sort = value;
		}

		/// <summary>
		/// Gets or sets the associated key for the report. (Friendly reference name) as it is mapped to the report template itself
		/// </summary>
		public string? Key
		{
			get => _key;
			set => _key = value;
		}

		/// <summary>
		/// Gets or sets whether the report is protected and cannot be deleted
		/// </summary>
		public bool IsProtected
		{
			get => _isProtected;
			set => _isProtected = value;
		}

		/// <summary>
		/// Gets or sets whether the report has been deleted
		/// </summary>
		public bool Deleted
		{
			get => _deleted;
			set => _deleted = value;
		}

		/// <summary>
		/// Gets or sets the pathology report status
		/// </summary>
		public PathologyReportStatus Status
		{
			get => _status;
			set => _status = value;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Invokes any event subscribed to the property changed event for the given property resource
		/// </summary>
		/// <param name="propertyName">The property name</param>
		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			// The null-conditional call makes raising safe when no listener is subscribed.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
