using System;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class QCControlEditor
	{
		/// <summary>
		/// The services this editor queries are created in the constructor; they are ready once both exist. A
		/// missing one fails the wait, so the caller (ControlsLoader.LoadControlsAsync) returns no query.
		/// </summary>
		internal Task EnsureServicesAsync()
		{
			if (qcControlService == null || unitOfMeasureService == null)
			{
				return Task.FromException(new InvalidOperationException(nameof(EnsureServicesAsync)));
			}

			return Task.CompletedTask;
		}
	}
}
