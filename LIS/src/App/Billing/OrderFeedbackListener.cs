/*
 * Connects to a real-time order-creation feedback hub on construction and re-raises each finished
 * job as the JobFinished event. The base address comes from the hub setting: the remote URL for
 * client profiles, otherwise the local URL. The client is subscribed and starts listening before
 * the connection is awaited. Setup failures are logged by a continuation rather than thrown.
 * Dispose releases the client.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing;

internal class OrderFeedbackListener : IDisposable
{
    public event EventHandler<JobFinishedEventArgs> JobFinished;
    private const string LocalHubUrl = "http://127.0.0.1:5000";
    private readonly Task task;
    private readonly string url;
    private readonly Form parentForm;
    private MIVITIX.WebServices.RealTimeFeedback.Client.OrderCreation.OrderCreationClient client;

    public OrderFeedbackListener(Form parentForm)
    {
        this.parentForm = parentForm;
        url = GetHubUrl();
        // FromCurrentSynchronizationContext throws when the constructing thread has no
        // synchronization context, so this must be constructed on the UI thread.
        task = ConfigureSignalR().ContinueWith(HandleTaskResult, TaskScheduler.FromCurrentSynchronizationContext());
    }

    public void Dispose()
    {
        this.client?.Dispose();
    }

    private async Task ConfigureSignalR()
    {
        // The second client argument is a fixed local address joined with "clientHub".
        var url = $"{"http://127.0.0.1:5000"}/{"clientHub"}";

        this.client = new MIVITIX.WebServices.RealTimeFeedback.Client.OrderCreation.OrderCreationClient(this.url, url);
        this.client.JobFinished += HandleWhenJobFinished;
        this.client.StartListeningForFinishedJobs();

        var connected = await this.client.StartConnection()
            .ConfigureAwait(false);

        // A refused connection is only logged with the configured URL, and the listener stays
        // alive.
        if (!connected)
        {
            MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(string.Format(NotificationStrings.NotificationHubConnection, this.url));
        }
    }

    private void HandleTaskResult(Task task)
    {
        // A faulted task also reports IsCompleted as true, so on failure both handlers run.
        if (task.IsFaulted)
        {
            HandleFaultedTask(task);
        }

        if (task.IsCompleted)
        {
            HandleCompletedTask(task);
        }
    }

    private void HandleCompletedTask(Task task)
    {
    }

    private void HandleFaultedTask(Task task)
    {
        MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(task.Exception, NotificationStrings.NotificationHubError);
    }

    private Task HandleWhenJobFinished(int jobId)
    {
        // Ensure that the event handler is not null before invoking it
        var task = Task.Run(() => JobFinished?.Invoke(this, new JobFinishedEventArgs(jobId)));

        return task;
    }

    private string GetHubUrl()
    {
        var hubSetting = SettingsStore.LoadSetting<LIS.Services.Setting.HubSetting>();

        bool isClient = MIVITIX.LIS.System.Server.Services.ProfileService.Instance.GetProfileType() == MIVITIX.LIS.System.Core.Enums.Profiles.ProfileType.CLIENT;

        // Without a hub setting, this placeholder text is passed to the client as its URL.
        if (hubSetting == null)
        {
            return "NoHubConfigured";
        }

        return isClient ? hubSetting.RemoteUrl : hubSetting.Url;
    }
}

internal class JobFinishedEventArgs : EventArgs
{
    public readonly int JobId;

    public JobFinishedEventArgs(int jobId)
    {
        JobId = jobId;
    }
}
