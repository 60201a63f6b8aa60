using System;
using System.ComponentModel;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing;

/// <summary>Dati dell'evento lanciato a seguito di un cambio della selezione</summary>
/// <typeparam name="TEntity">Entità di riferimento</typeparam>
internal class SelectionChangedArgs<TEntity> : EventArgs where TEntity : LISEntity
{
	public SelectionChangedArgs(TEntity[] selection)
	{
		this.Selection = selection;
	}

	/// <summary>
	/// Wraps a single entity in a one-element array; a null entity gives an array holding null, not
	/// an empty array.
	/// </summary>
	public SelectionChangedArgs(TEntity selection) : this(new TEntity[] { selection })
	{
	}

	public TEntity[] Selection { get; protected set; }
}

/// <summary>Dati dell'evento lanciato prima di un cambio della selezione</summary>
/// <typeparam name="TEntity">Entità di riferimento</typeparam>
internal class SelectionChangingArgs<TEntity> : CancelEventArgs where TEntity : LISEntity
{
	public SelectionChangingArgs(TEntity[] oldSelection, TEntity[] newSelection)
	{
		this.OldSelection = oldSelection;
		this.NewSelection = newSelection;
	}

	/// <summary>
	/// With no previous selection the old selection is an empty array, never null.
	/// </summary>
	public SelectionChangingArgs(TEntity[] newSelection) : this(new TEntity[0], newSelection)
	{
	}

	/// <summary>
	/// Each entity becomes a one-element array, so a null argument gives an array holding null.
	/// </summary>
	public SelectionChangingArgs(TEntity oldSelection, TEntity newSelection) : this(new TEntity[] { oldSelection }, new TEntity[] { newSelection })
	{
	}

	/// <summary>
	/// Goes through the array-only constructor, so the old selection is empty.
	/// </summary>
	public SelectionChangingArgs(TEntity newSelection) : this(new TEntity[] { newSelection })
	{
	}

	public TEntity[] OldSelection { get; protected set; }

	public TEntity[] NewSelection { get; protected set; }
}
