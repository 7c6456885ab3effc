/*
 * Names the scheduling styles that actors and task schedulers are created with.
 */
namespace garnotro.Helper.Async;

public enum ActorType
{
    MostRecentAsync,
    OrderedAsync,
    OrderedSync,
    PeriodicAsync,
    UnorderedAsync
}
