using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing;

/// <summary>Gestione degli eventi sulla selezione e sul contenuto di una sorgente dati</summary>
/// <typeparam name="TEntity">Entità di riferimento per l'operazione</typeparam>
internal class EntityEventHub<TEntity> where TEntity: LISEntity
{
	/// <summary>Stati di taglio degli eventi</summary>
	private AccessRights _selectionCutState;

	private List<Action<SelectionChangingArgs<TEntity>>> _selectingHandlers = new List<Action<SelectionChangingArgs<TEntity>>>();

	private List<Action<SelectionChangedArgs<TEntity>>> _selectedHandlers = new List<Action<SelectionChangedArgs<TEntity>>>();

	private List<Action> _initializedHandlers = new List<Action>();

	private List<Action> _releasedHandlers = new List<Action>();

	private List<Action<IPageItems<TEntity>>> _pageItemsHandlers = new List<Action<IPageItems<TEntity>>>();

	/// <summary>Registra un gestore invocato prima del cambio della selezione</summary>
	public EntityEventHub<TEntity> AddSelectingHandler(Action<SelectionChangingArgs<TEntity>> handler)
	{
		if(handler == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString2(8812));
		}
		this._selectingHandlers.Add(handler);
		return this;
	}

	/// <summary>Cambio della selezione</summary>
	/// <param name="oldSelection">Selezione attuale</param>
	/// <param name="newSelection">Nuovo contenuto della selezione</param>
	/// <returns>True se un gestore ha annullato il cambio</returns>
	public bool TrySelect(TEntity[] oldSelection, TEntity[] newSelection)
	{
		var cancelled = false;
		// Selection changes are muted while the Read flag is set; in that case no handler runs and
		// the result is false, so the change is not vetoed.
		this.InvokeIfNotSet(AccessRights.Read, () =>
		{
			var selectionChangingEvent = new SelectionChangingArgs<TEntity>(oldSelection, newSelection);
			// Handlers run in registration order and stop at the first one that sets Cancel; later
			// handlers never see a cancelled change.
			foreach(var handler in this._selectingHandlers)
			{
				handler(selectionChangingEvent);
				if(selectionChangingEvent.Cancel)
				{
					break;
				}
			}
			cancelled = selectionChangingEvent.Cancel;
		});
		return cancelled;
	}

	/// <summary>Registra un gestore invocato dopo il cambio della selezione</summary>
	public EntityEventHub<TEntity> AddSelectedHandler(Action<SelectionChangedArgs<TEntity>> handler)
	{
		if(handler == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString2(8812));
		}
		this._selectedHandlers.Add(handler);
		return this;
	}

	public void NotifySelectionChanged(TEntity[] selection)
	{
		// Muted by the Write flag, which is separate from the Read flag that mutes TrySelect, so
		// the pre-change and post-change notifications can be cut independently.
		this.InvokeIfNotSet(AccessRights.Write, () =>
		{
			var selectionChangedEvent = new SelectionChangedArgs<TEntity>(selection);
			this._selectedHandlers.ForEach(handler => handler(selectionChangedEvent));
		});
	}

	public EntityEventHub<TEntity> AddInitializedHandler(Action handler)
	{
		if(handler == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString2(8812));
		}
		this._initializedHandlers.Add(handler);
		return this;
	}

	public void Initialize()
	{
		// Initialize and RaisePageItemsChanged share the Create flag, so setting it mutes both
		// together.
		this.InvokeIfNotSet(AccessRights.Create, () => this._initializedHandlers.ForEach(handler => handler()));
	}

	public EntityEventHub<TEntity> AddReleasedHandler(Action handler)
	{
		if(handler == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString2(8812));
		}
		this._releasedHandlers.Add(handler);
		return this;
	}

	public void Release()
	{
		// Release is muted by the Delete flag.
		this.InvokeIfNotSet(AccessRights.Delete, () => this._releasedHandlers.ForEach(handler => handler()));
	}

	public EntityEventHub<TEntity> AddPageItemsHandler(Action<IPageItems<TEntity>> handler)
	{
		if(handler == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString2(8812));
		}
		this._pageItemsHandlers.Add(handler);
		return this;
	}

	public void RaisePageItemsChanged(IPageItems<TEntity> pageItems)
	{
		this.InvokeIfNotSet(AccessRights.Create, () => this._pageItemsHandlers.ForEach(handler => handler(pageItems)));
	}

	/// <summary>Esegue il comando solo se lo stato indicato è attivo</summary>
	/// <param name="forcedIfTrue">Stato richiesto</param>
	/// <param name="action">Comando da eseguire</param>
	public void InvokeIfSet(AccessRights forcedIfTrue, Action action)
	{
		// HasFlag is true only when every bit of the argument is set; passing several flags
		// requires all of them, and passing zero always counts as set.
		if(!this._selectionCutState.HasFlag(forcedIfTrue))
		{
			return;
		}
		action();
	}

	/// <summary>Esegue il comando solo se lo stato indicato non è attivo</summary>
	/// <param name="forcedIfFalse">Stato che taglia il comando</param>
	/// <param name="action">Comando da tagliare se si verificano le condizioni</param>
	public void InvokeIfNotSet(AccessRights forcedIfFalse, Action action)
	{
		// Same HasFlag rule as InvokeIfSet: a combined argument cuts the action only when all its
		// bits are set, and a zero argument always cuts it.
		if(this._selectionCutState.HasFlag(forcedIfFalse))
		{
			return;
		}
		action();
	}

	/// <summary>Aggiunta flag di taglio</summary>
	/// <param name="or">Stato da aggiungere</param>
	public void SetFlag(AccessRights or)
	{
		// Flags accumulate; setting one already present has no effect, and there is no nesting
		// count, so one ClearFlag undoes any number of SetFlag calls.
		this._selectionCutState |= or;
	}

	/// <summary>Rimozione flag di taglio</summary>
	/// <param name="and">Stato da rimuovere</param>
	public void ClearFlag(AccessRights and = AccessRights.All)
	{
		// With no argument every flag is cleared through AccessRights.All; a specific argument
		// removes only those bits.
		this._selectionCutState = this._selectionCutState & ~and;
	}
}
