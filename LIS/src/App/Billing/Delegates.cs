/*
 * Declares the event delegate types for the billing code; most take a sender and plain EventArgs,
 * and two progress handlers carry a PriorityHolder instead.
 */
using System;

namespace App.Billing;

internal delegate void StatusChangedHandler2(object sender, EventArgs args);

internal delegate void ItemChangedHandler2(object sender, EventArgs args);

internal delegate void ValidatedHandler(object sender, EventArgs args);

internal delegate void ProgressHandler(object sender, PriorityHolder args);

internal delegate void ClosedHandler(object sender, EventArgs args);

internal delegate void SavedHandler(object sender, EventArgs args);

internal delegate void DataChangedHandler(object sender, FilteredTestsEventArgs eventArgs);

/// <summary>
/// The fourth argument is passed by ref, so a handler can replace the caller's value as well as
/// return a result.
/// </summary>
internal delegate TResult TransformHandler<T1, T2, T3, T4, TResult>(T1 arg1, T2 arg2, T3 arg3, ref T4 arg4);

internal delegate void LoadedHandler(object sender, EventArgs args);

internal delegate void ProgressChangedHandler(object sender, PriorityHolder args);
