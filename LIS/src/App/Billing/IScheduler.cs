/*
 * A scheduler contract to start, stop, pause and query running state.
 */
namespace App.Billing
{
    internal interface IScheduler
    {
        void Start();

        void Stop2();

        bool IsRunning();

        void Pause();
    }
}
