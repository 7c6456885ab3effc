/*
 * Defines actors that take values through Push or PushMany and return a Task. The two-type form
 * hides these methods with versions that yield a result for a single value, or an array of results
 * for a batch.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace garnotro.Helper.Async;

public interface IActor<in T>
{
    Task Push(T value);

    Task PushMany(IReadOnlyList<T> values);

    Task Push(T value, CancellationToken token);

    Task PushMany(IReadOnlyList<T> values, CancellationToken token);
}

public interface IActor<in T, R> : IActor<T>
{
    new Task<R> Push(T value);

    new Task<R[]> PushMany(IReadOnlyList<T> values);

    new Task<R> Push(T value, CancellationToken token);

    new Task<R[]> PushMany(IReadOnlyList<T> values, CancellationToken token);
}
