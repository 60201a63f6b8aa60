/*
 * Adds a mutable run number to the members inherited from OrderResultBase.
 */
namespace App.Billing
{
    internal class RunInfoEntity : OrderResultBase
    {

        private int runNumber;
        public int RunNumber
        {
            get { return runNumber; }
            set { runNumber = value; }
        }
    }
}
