namespace App.Billing
{
    internal partial class EntityEditor<TEntity, TDto>
    {
        /// <summary>
        /// Saves the entity being edited (or, with several rows selected, the pending changes of
        /// all of them), as the editor's own save does; false when nothing was saved.
        /// </summary>
        public bool SaveEdited()
        {
            return SaveEntity_Click();
        }

        /// <summary>
        /// Cancels the edit in progress and returns the editor to its idle state, as the editor's
        /// own cancel does.
        /// </summary>
        public void CancelEdit()
        {
            ResetAfterCancel();
        }
    }
}
