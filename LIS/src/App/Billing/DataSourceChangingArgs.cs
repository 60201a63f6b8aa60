/*
 * Carries a cancel flag and the old and new data source objects as plain settable properties,
 * which default to false and null.
 */
namespace App.Billing
{
    class DataSourceChangingArgs
    {
        private bool _cancel;
        private object _newDataSource;
        private object _oldDataSource;

        public DataSourceChangingArgs()
        {
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        /// <summary>
        /// Typed as object, so any value, including null, is stored without checks.
        /// </summary>
        public object NewDataSource
        {
            get { return _newDataSource; }
            set { _newDataSource = value; }
        }

        public object OldDataSource
        {
            get { return _oldDataSource; }
            set { _oldDataSource = value; }
        }
    }
}
