namespace App.Billing
{
    internal partial class EntityGridController<TEntity, TDTO>
    {
        /// <summary>
        /// Resets the grid's selection state to "nothing selected" (the twin of EntityGrid.Reset2,
        /// called by EntityEditor2 when its filters are reset).
        /// </summary>
        public void Reset()
        {
            OnFocusedRowReset();
        }
    }
}
