/*
 * Contract for a service started on a given Rx scheduler that reports through an observable of
 * Unit.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;

namespace TalriZo.Services {

    public interface IStartupService {
        IObservable<Unit> Start(IScheduler scheduler);
    }
}
