/*
 * Carries one boolean, set in the constructor and exposed read-only, as an event's payload.
 */
namespace App.Billing
{
    internal class StateChangedEventArgs : System.EventArgs
    {
        private readonly bool state;

        public StateChangedEventArgs(bool state)
        {
            this.state = state;
        }

        public bool State
        {
            get
            {
                return state;
            }
        }
    }
}
