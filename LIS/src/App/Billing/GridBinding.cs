using DevExpress.Utils.Behaviors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class GridBinding<TEntity> : IItemList, IDisposable where TEntity : LISDTO
    {
        private List<TEntity> feedbackSource;
		private IEnumerable<TEntity> query;
        private List<int> idList = new List<int>();
		private string groupByField;
		private const string USER_ID_COLUMN = "Database Id";
        private BehaviorManager behaviorManager;
        private readonly GridView gridView;
        private readonly GridControl gridControl;

        #region Constructor

        public GridBinding(GridControl chargeGrid, GridView grid, BehaviorManager behaviorManager)
        {
            this.gridControl = chargeGrid;
            this.gridView = grid;
            this.behaviorManager = behaviorManager;
            // The drag-and-drop behaviour must already be attached to the grid in the behavior
            // manager, because its events are subscribed here.
            var dragDrop = this.behaviorManager.GetBehavior<DevExpress.Utils.DragDrop.DragDropBehavior>(grid);
            dragDrop.DragDrop += HandleDragDrop;
            dragDrop.DragOver += HandleDragOver;
        }

        #endregion

        #region Override Methods

        #region Public

        /// <summary>
        /// Obtiene una lista de claves primarias obtenidas de la fuente de datos.
        /// </summary>
        /// <value>
        /// Una <see cref="IEnumerable{Int32}"/> que representa las claves primarias obtenidas de la fuente de datos.
        /// </value>
        /// <symmary>
        /// Esta propiedad recupera una lista de claves primarias de la fuente de datos subyacente, facilitando la identificación y el manejo de registros específicos.
        /// </symmary>
        public IEnumerable<int> SelectedIds
        {
            // This is evaluated lazily, so it reflects the list at the time it is enumerated.
            get { return feedbackSource.Select(c => c.Id); }
        }

        /// <summary>
        /// Obtiene todos los elementos de la fuente de datos IList conectada al <see cref="GridView"/>.
        /// </summary>
        /// <value>A <see cref="IEnumerable{Object}"/> que contiene los elementos de la fuente de datos.</value>
        public IEnumerable<object> Items
        {
            get { return feedbackSource; }
        }

        /// <summary>
        /// Recupera los elementos actualmente seleccionados en un <see cref="GridView"/> que está conectado a una fuente de datos IList.
        /// </summary>
        public IEnumerable<object> SelectedRows
        {
            // Each selected row handle is mapped to its row object.
            get { return gridView.GetSelectedRows().Select(GetRowObject); }
        }

        /// <summary>
        /// Enlaza la fuente de datos al <see cref="GridControl"/> y establece las columnas de búsqueda y filtro.
        /// </summary>
        /// <remarks>
        /// Este método realiza varias operaciones:
        /// <list type="bullet">
        ///     <item><description>Establece <see cref="GridView.AutoFillColumn"/> en la columna configurada, si existe.</description></item>
        ///     <item><description>Establece <see cref="GridControl.DataSource"/> en la fuente de datos cargada o, si no la hay, en una vacía.</description></item>
        ///     <item><description>Activa el indicador de espera de la vista.</description></item>
        ///     <item><description>Establece la lista de Búsqueda y Filtro de Columnas separada por comas.</description></item>
        /// </list>
        /// </remarks>
        public void Show()
        {
            // Obtener nombres de columnas de la vista.
            var columnNames = gridView.Columns.Select(c => c.Name);
            // Asignar columna de encontrado automático
            if (columnNames.Contains(groupByField))
                gridView.AutoFillColumn = gridView.Columns[groupByField];
            // Inicializar la fuente de datos.
            feedbackSource = feedbackSource ?? new List<TEntity>();
            // Establecer la fuente de datos.
            gridControl.DataSource = feedbackSource;

            // Muestra el indicador de espera durante la carga de datos.
            gridView.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Indicator;

            // Crea una lista separada por comas de los nombres de las columnas que permiten búsqueda y filtrado.
            gridView.OptionsFind.FindFilterColumns = string.Join(",", gridView.Columns.Where(c => c.OptionsFilter.AllowFilter).Select(c => c.FieldName));
            
            // Maneja el evento que se lanza cuando un valor proporcionado por un usuario durante la edición en un control de edición no es válido.
            gridView.InvalidValueException += OnInvalidValue;
        }

        #endregion

        #region Events

        private void HandleDragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            // The drop is ignored when the drag-over handler rejected it.
            if (e.Action == DevExpress.Utils.DragDrop.DragDropActions.None)
                return;

            OnDragDrop(e);
        }

        private void HandleDragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e)
        {
            var view = e.Target as GridView;
            // When the grid has rows, the standard grid drag-over logic picks the insert position.
            // An empty grid has no row to insert next to, so the whole data area is marked as the
            // drop target instead.
            if (view.RowCount > 0)
            {
                DragOverGridEventArgs args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
                e.InsertType = args.InsertType;
                e.InsertIndicatorLocation = args.InsertIndicatorLocation;
                e.Action = args.Action;
                Cursor.Current = args.Cursor;
                args.Handled = true;
            }
            else
            {
                var info = view.GetViewInfo() as GridViewInfo;
                Cursor.Current = Cursors.Cross;
                e.InsertType = DevExpress.Utils.DragDrop.InsertType.AsChild;
                // The indicator covers the data area below the column headers and group panel.
                // Example: bounds 400 high, header 20 and group panel 30 give a height of 350.
                e.InsertIndicatorSize = new Size(info.Bounds.Width,
                    info.Bounds.Height - info.ViewRects.ColumnPanelActual.Height - info.ViewRects.GroupPanel.Height);
                e.InsertIndicatorLocation = (e.Target as GridView).GridControl.PointToScreen(new Point(info.Bounds.X,
                    info.Bounds.Y + info.ViewRects.ColumnPanelActual.Height + info.ViewRects.GroupPanel.Height));
                e.Handled = true;
            }
        }

        #endregion

        #region Private

        private void OnDragDrop(DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            var targetView = e.Target as GridView;
            var sourceView = e.Source as GridView;

            // The source grid must be bound to a List<TEntity>. When rows are dragged inside the
            // same grid, source and target share this list.
            var ds = sourceView.GridControl.DataSource as List<TEntity>;

            // Get the mouse pointer position relative to the grid.
            Point p = targetView.GridControl.PointToClient(Cursor.Position);

            // Determine the drop target grid row.
            GridHitInfo hitTarget = targetView.CalcHitInfo(p);

            // These are row handles in the source view, not list indices. Each one goes through
            // GetDataSourceRowIndex before it indexes into ds.
            var sourceRowHandles = e.GetData<int[]>();

            var insertToRow = hitTarget.RowHandle;
            var insertToSourceRow = targetView.GetDataSourceRowIndex(insertToRow);

            // Collect the dragged items.
            List<TEntity> list = new List<TEntity>();
            foreach (var handle in sourceRowHandles)
            {
                var sourceDataSourceRow = sourceView.GetDataSourceRowIndex(handle);
                var o = ds[sourceDataSourceRow];
                list.Add(o);
            }

            int newTargetRowHandle;
            switch (e.InsertType)
            {
                case DevExpress.Utils.DragDrop.InsertType.After:
                    // Rule for "After": if the drop row's list index is below the first dragged
                    // handle, the item goes one slot past it. Otherwise it goes at that index,
                    // because removing the dragged rows above it shifts it up by one. Example:
                    // dragging row 5 after row 2 gives index 3.
                    newTargetRowHandle = insertToSourceRow < sourceRowHandles[0]
                        ? insertToSourceRow + 1
                        : insertToSourceRow;

                    // The first dragged item is reinserted at newTargetRowHandle, and each later
                    // item right after the one before it.
                    for (var i = 0; i < list.Count; i++)
                    {
                        var o = list[i];
                        var removedItem = ds.Remove(o);
                        ds.Insert(i == 0 ? newTargetRowHandle : ds.IndexOf(list[i - 1]) + 1, o);

                        // The view is refreshed after every move, so its row handles follow the
                        // list as it changes.
                        gridView.RefreshData();
                    }
                    break;
                case DevExpress.Utils.DragDrop.InsertType.Before:
                    // Rule for "Before": if the drop row lies past the last dragged handle,
                    // subtract one, because removing the earlier rows moves the target up.
                    // Example: dragging row 1 before row 5 gives index 4, which is where row 5
                    // sits after the removal.
                    newTargetRowHandle = insertToSourceRow > sourceRowHandles[sourceRowHandles.Length - 1]
                        ? insertToSourceRow - 1
                        : insertToSourceRow;

                    // Items are taken from last to first. The last one is reinserted at
                    // newTargetRowHandle, and each earlier one right before the one after it.
                    for (var i = list.Count - 1; i >= 0; i--)
                    {
                        var o = list[i];
                        var removedItem = ds.Remove(o);
                        ds.Insert(i == list.Count - 1 ? newTargetRowHandle : ds.IndexOf(list[i + 1]), o);

                        gridView.RefreshData();
                    }
                    break;
                default:
                    newTargetRowHandle = -1;
                    break;
            }

            gridView.ClearSelection();
            // newTargetRowHandle is a list index and is turned back into a row handle here. For
            // any insert type other than Before or After it is -1.
            var hs = targetView.GetRowHandle(newTargetRowHandle);
            targetView.FocusedRowHandle = hs;
            
            targetView.SelectRow(targetView.FocusedRowHandle);

            e.Handled = true;
        }

        #endregion

        #endregion

        #region Common Methods

        #region Public

        /// <summary>
        /// Agrega un objeto a una fuente de datos IList.
        /// </summary>
        /// <param name="o">El objeto a añadir. Debe ser de tipo <typeparamref name="TEntity"/> para poder añadirlo a la fuente de datos.</param>
        /// <remarks>
        /// Si <paramref name="o"/> no es del tipo especificado o ya existe un objeto con el mismo Id, se omitirá y no se añadirá.
        /// Si el objeto está inactivo, se muestra un aviso y no se añade.
        /// </remarks>
        public void Add(object o)
        {
            if (o is TEntity entity)
            {
                // The duplicate Id check runs before the active check, so an inactive entity whose
                // Id is already present is skipped without a message.
                if (!feedbackSource.Select(c => c.Id).Contains(entity.Id))
                {
                    if (!entity.Active)
                    {
                        MessageDialogs.ShowMessage("Registro inactivo.", ReviewStage.Rejected, MessageBoxButtons.OK, "", ControlExtensions.FindParentForm(gridControl));
                        return;
                    }

                    feedbackSource.Add(entity);
                    RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// Añade un rango de objetos a una fuente de datos IList.
        /// </summary>
        /// <param name="o">Conjunto de objetos a añadir. Cada objeto debe ser de tipo <typeparamref name="TEntity"/> para poder añadirlo a la fuente de datos.</param>
        public void RemoveRange(IEnumerable<object> o)
        {
            // Cast throws InvalidCastException for any element that is not a TEntity. ToList
            // completes the cast before anything is added, so a bad element leaves the list
            // unchanged.
            foreach (TEntity c in o.Cast<TEntity>().ToList())
                feedbackSource.Add(c);

            RefreshDataSource();
        }

        /// <summary>
        /// Obtiene, para cada fila del grid, el valor devuelto por el selector indicado.
        /// </summary>
        public IEnumerable<object> SelectItems<T>(Func<T, object> action)
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                // The loop index is used directly as a row handle, and every row must cast to T.
                var row = (T)gridView.GetRow(i);
                yield return action(row);
            }
        }

        /// <summary>
        /// Elimina un rango de objetos de una fuente de datos IList.
        /// </summary>
        /// <param name="o">Un conjunto de objetos a eliminar. Cada objeto debe ser de tipo <typeparamref name="TEntity"/> para poder eliminarlo de la fuente de datos.</param>
        /// <remarks>
        /// Aquellos objetos del rango que no sean del tipo especificado o la instancia de <typeparamref name="TEntity"/> no exista, se saltarán y no se eliminarán.
        /// </remarks>
        public void AddRange(IEnumerable<object> o)
        {
            foreach (object o2 in o)
            {
                // Objects that are not TEntity, or are not in the list, are skipped without error.
                if (o2 is TEntity entity)
                    _ = feedbackSource.Remove(entity);
            }

            RefreshDataSource();
        }

        /// <summary>
        /// Elimina los objetos correspondientes a los ids proporcionados.
        /// </summary>
        /// <param name="ids">Ids de los objetos a eliminar.</param>
        public void AddRange(IEnumerable<int> ids)
        {
            // ToList takes a snapshot, so removing from feedbackSource does not break the
            // enumeration.
            foreach (var entity in feedbackSource.Where(c => ids.Contains(c.Id)).ToList())
                _ = feedbackSource.Remove(entity);

            RefreshDataSource();
        }

        /// <summary>
        /// Forza el GridControl vinculado del control a que actualice su contenido.
        /// </summary>
        void RefreshDataSource() => gridControl.RefreshDataSource();

        /// <summary>
        /// Borra todos los objetos de la fuente de datos.
        /// </summary>
        public void Refresh()
        {
            feedbackSource.Clear();
            RefreshDataSource();
        }

        /// <summary>
        /// Limpia la selección de las filas del grid.
        /// </summary>
        public void Clear5()
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// Sustituye en la fuente de datos los objetos con el mismo Id por los proporcionados.
        /// </summary>
        /// <param name="entities">Los elementos que sustituyen a los existentes</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation</returns>
        /// <remarks>Each object keeps the position of the object with the same Id in the <see cref="IList"/> data source</remarks>
        public Task SaveItemsAsync(IEnumerable<object> entities)
        {
            // The replacement is run on the UI thread, and the returned task completes after
            // the refresh.
            Task task = Task.Run(() => gridControl.Invoke(() =>
            {
                foreach (TEntity o2 in entities.Cast<TEntity>().ToList())
                {
                    // FindIndex returns -1 when no entity has this Id. RemoveAt(-1) then throws
                    // ArgumentOutOfRangeException and faults the task.
                    var index = feedbackSource.FindIndex(c => c.Id == o2.Id);
                    feedbackSource.RemoveAt(index);
                    // Inserting at the same index keeps the row's position in the list.
                    feedbackSource.Insert(index, o2);
                }

                RefreshDataSource();
            }));
            return task;
        }

        /// <summary>
        /// Establece el origen de los datos del control y carga sus elementos en segundo plano.
        /// </summary>
        /// <param name="dtos">Lista de objetos a mapear</param>
        /// <param name="idColumnName">Nombre de la columna desde la que se va obtener el Id del objeto para su utilización en el control</param>
        /// <returns>Objeto de tipo <see cref="GridBinding{TEntity}"/></returns> 
        public GridBinding<TEntity> LoadFrom(IEnumerable<TEntity> dtos, string idColumnName = "Id")
        {
            // The sequence is kept so that WithFilter and ReloadRowsAsync can build on it later.
            query = dtos;
            // Inicializar la fuente de datos no navegacional
            Task<List<TEntity>> task = Task.Run(() => dtos.ToList());
            BindWhenLoaded(task);
            return this;
        }

        /// <summary>
        /// Configura el control para mostrar las columnas adecuadas.
        /// </summary>
        /// <typeparam name="T">El tipo de la propiedad de la entidad de <typeparamref name="TEntity"/> para la columna que se creará.</typeparam>
        /// <param name="entityProperty">La propiedad que se utilizará para sacar los valores de una entidad de <typeparamref name="TEntity"/>.</param>
        /// <param name="configureAction">Acción que permite configurar la columna que se creará.</param>
        /// <param name="customRowCellEditAction">Acción que se ejecutará en el evento <see cref="GridView.CustomRowCellEdit"/> de la vista.</param>
        /// <param name="displayTextAction">Delegate que proporciona el texto a mostrar en las celdas de la columna que se creará.</param>
        /// <param name="fieldValueSelector">Delegate que obtiene el texto a mostrar a partir de la entidad de la fila.</param>
        /// <returns>Un objeto <see cref="GridBinding{TEntity}"/></returns>
        public GridBinding<TEntity> WithColumn<T>(
            Expression<Func<TEntity, T>> entityProperty,
            Action<GridColumnBuilder2<TEntity, T>> configureAction = null,
            Action<object, CustomRowCellEditEventArgs> customRowCellEditAction = null,
            Func<T, string> displayTextAction = null,
            Func<TEntity, string> fieldValueSelector = null)
        {
            var name = new GridColumnBuilder2<TEntity, T>(entityProperty, displayTextAction, null, null, null, null, null, fieldValueSelector, true);

            // Permite la configuración de la columna a crear.
            configureAction?.Invoke(name);
            // Asigna una acción para el evento RowCellEdit de la vista del control.
            if (customRowCellEditAction != null)
                gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(customRowCellEditAction);
            // Asigna una acción para el evento CustomColumnDisplayText de la vista del control.
            if (displayTextAction != null)
                gridView.CustomColumnDisplayText += (s, e) => OnCustomDisplayText(name, e);

            // Removes the existing column with the same Name
            var existingColumn = gridView.Columns[name.Column.Name];
            // Removing any column with the same name before adding avoids a duplicate column when
            // a column is configured twice.
            gridView.Columns.Remove(existingColumn);

            // Adds the new Column to the Columns collection of the grid control
            int columnIndex = gridView.Columns.Add(name.Column);
            return this;
        }

        /// <summary>
        /// Modifica la propiedad OptionsView.ColumnAutoWidth de la vista para indicar si la anchura de las columnas será calculada automáticamente.
        /// </summary>
        /// <param name="autoWidth">Si tiene <see langword="true"/>, la anchura de las columnas se adaptará automáticamente a la vista.</param>
        public GridBinding<TEntity> WithAutoWidth(bool autoWidth)
        {
            gridView.OptionsView.ColumnAutoWidth = autoWidth;
            return this;
        }

        /// <summary>
        /// Establece el nombre de la columna que ocupará el espacio libre de la vista.
        /// </summary>
        public GridBinding<TEntity> WithFilterColumn(string columnName)
        {
            groupByField = columnName;
            return this;
        }

        /// <summary>
        /// Aplica un filtro a los objetos que representa el control
        /// </summary>
        /// <param name="expr">La expresión que representa el filtro (lambda expression)</param>
        /// <example>
        /// control.WithFilter(j => j.Id >= 0);
        /// </example>
        public GridBinding<TEntity> WithFilter(Expression<Func<TEntity, bool>> expr)
        {
            // The filter requires the loaded sequence to be an IQueryable. Otherwise asQueryable
            // is null and Where throws ArgumentNullException.
            var asQueryable = query as IQueryable<TEntity>;
            query = asQueryable.Where(expr);

            return this;
        }

        /// <summary>
        /// Crear formato de condición para el color de la fila
        /// </summary>
        /// <example>
        /// Este ejemplo muestra cómo establecer el color rojo en las filas cuyo objeto está inactivo.
        /// <code>
        /// control.WithRowStyle(c => !c.Active, c => Color.Red);
        /// </code>
        /// </example>
        public GridBinding<TEntity> WithRowStyle(Func<TEntity, bool> condition, Func<TEntity, Color> color = null)
        {
            // Without a condition no handler is attached, and the call only returns the builder.
            if (condition == null)
                return this;
            
            // Crear formato de condición para el color de la fila.
            gridView.RowStyle += (s, e) =>
            {
                // Ignora las filas de agrupación.
                if (e.RowHandle < 0)
                    return;

                var view = s as CustomGridView;

                // Obtiene el objeto asociado a la fila.
                var entity = (TEntity)view.GetRow(e.RowHandle);
                if (entity == null)
                    return;

                // Verifica si la fila está resaltada para aplicar estilos.
                if (condition(entity))
                {
                    // An alpha of 150 out of 255 blends the colour with the background. The colour
                    // is red when no selector is given.
                    e.Appearance.BackColor = Color.FromArgb(150, color?.Invoke(entity) ?? Color.Red);
                    e.Appearance.ForeColor = Color.White;
                    // HighPriority lets this appearance override the view's own row styles.
                    e.HighPriority = true;
                }

                // Verifica si la fila está seleccionada.
                if (view.IsRowSelected(e.RowHandle))
                {
                    // Verifica si la fila es de agrupación para aplicar estilos específicos.
                    var parentHandle = view.GetParentRowHandle(e.RowHandle);
                    // A selected row becomes light sky blue only when it is a data row whose
                    // parent group row is also selected. Every other selected row becomes blue.
                    e.Appearance.BackColor = view.IsGroupRow(e.RowHandle) || !view.IsGroupRow(parentHandle) || !view.IsRowSelected(parentHandle) ? Color.Blue : Color.LightSkyBlue;
                    e.Appearance.ForeColor = Color.White;
                    e.HighPriority = true;
                }
            };
            return this;
        }

        /// <summary>
        /// Recarga en segundo plano los objetos a partir del origen de datos.
        /// </summary>
        public void ReloadRowsAsync() => BindWhenLoaded(Task.Run(() => query.ToList()));

        #endregion

        #region Private

        private void OnCustomDisplayText<T>(GridColumnBuilder2<TEntity, T> name, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == name.Column)
            {
                // The event gives a list index, which is converted to a row handle before the row
                // is loaded.
                int listRow = gridView.GetRowHandle(e.ListSourceRowIndex);
                gridView.EnsureRowLoaded(listRow, o =>
                {
                    // In async mode the row arrives as a thread-safe proxy, and OriginalRow holds
                    // the entity. A missing proxy yields a null entity passed to the selector.
                    e.DisplayText = name.FieldValueSelector?.Invoke(o as TEntity ?? (o as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as TEntity);
                });
            }
        }

        private void OnInvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, MessageBoxButtons.OK, e.WindowCaption, ControlExtensions.FindParentForm(gridControl));
        }

        private object GetRowObject(int rowHandle) { return gridView.GetRow(rowHandle); }

        private void BindWhenLoaded(Task<List<TEntity>> load)
        {
            load.ContinueWith(t =>
            {
                feedbackSource = t.Result;
                gridControl.DataSource = feedbackSource;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        #endregion

        #region Interface

        /// <summary>
        /// Libera los recursos utilizados por la clase actual.
        /// </summary>
        public void Dispose()
        {
            // Clearing and nulling the list leaves later calls that use feedbackSource failing
            // with NullReferenceException.
            feedbackSource?.Clear();
            feedbackSource = null;

            idList?.Clear();
            idList = null;
            query = null;
        }

        #endregion
    }
}
