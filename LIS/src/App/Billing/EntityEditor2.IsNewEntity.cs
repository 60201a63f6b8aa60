namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem>
    {
        /// <summary>
        /// True when the editor holds a record that has not been stored yet: ids are given on
        /// save (SaveEntityAsync copies the stored id back), so an unsaved record still has Id 0.
        /// </summary>
        private bool IsNewEntity()
        {
            return currentEntity != null && currentEntity.Id == 0;
        }
    }
}
