/*
 * Defines per-item actor callbacks; optional flags, false by default, mark an item as first or
 * last in its set.
 */
using System.Threading;

namespace garnotro.Helper.Async;

public delegate void SetAction<in T>(T value, CancellationToken token, bool isFirstInSet = false, bool isLastInSet = false);

public delegate R SetFunc<in T, out R>(T value, CancellationToken token, bool isFirstInSet = false, bool isLastInSet = false);
