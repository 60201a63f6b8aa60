/*
 * Wraps a SyncMode value in a shared reference, so every holder of the instance sees changes to
 * Priority.
 */
namespace App.Billing
{
   internal class PriorityHolder
    {
        private SyncMode _priority;

        public PriorityHolder(SyncMode priority) 
        {
            Priority = priority;
        }
        public SyncMode Priority 
        {
            get => _priority;
            set => _priority = value; 
        }
    }
}
