/*
 * Extends IOrderDataService with batch controls for starting, stopping, executing and processing
 * id arrays, plus running state, pending ids and validation of transaction view models.
 */
using MIVITIX.Core.BusinessLogic.Archive;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal interface IBatchProcessor : IOrderDataService
    {
        void Start2();
        void Stop3();
        void Execute(bool value = false);
        Task ProcessAsync(int[] ids);
        void Initialize();
        void Finish();
        bool IsRunning();
        int[] GetPendingIds();
        bool Validate(List<TransactionManagerViewModel> transactions);
    }
}
