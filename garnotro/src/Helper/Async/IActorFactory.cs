/*
 * Builds an actor of an ActorType around a SetAction or SetFunc, with an optional period.
 */
using System;

namespace garnotro.Helper.Async;

public interface IActorFactory
{
    IActor<T> Create<T>(ActorType type, SetAction<T> action, TimeSpan? period = null);

    IActor<T, R> Create<T, R>(ActorType type, SetFunc<T, R> action, TimeSpan? period = null);
}
