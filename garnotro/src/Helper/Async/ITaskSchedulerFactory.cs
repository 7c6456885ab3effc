/*
 * Creates a TaskScheduler for an ActorType, with an optional period.
 */
using System;
using System.Threading.Tasks;

namespace garnotro.Helper.Async;
public interface ITaskSchedulerFactory
{
    TaskScheduler Create(ActorType type, TimeSpan? period = null);
}
