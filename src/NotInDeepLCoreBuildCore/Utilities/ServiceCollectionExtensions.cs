/*
 * Registers the utility services in a dependency-injection container and returns the same
 * collection, so calls can be chained. All services are singletons except IStopwatch. Several
 * interfaces are mapped by factory lambdas onto an instance that is already registered. As a
 * result, the event aggregator, the dev output and the schedulers owner each exist once per
 * provider, whichever interface a caller resolves.
 */
namespace DeepL.Utilities
{
    using Environment;
    using Events;
    using FileSystem;
    using Microsoft.Extensions.DependencyInjection;
    using Scheduling;

    public static class ServiceCollectionExtensions
    {
        #region public members

        public static IServiceCollection AddUtilities(this IServiceCollection services)
        {
            services.AddSingleton<IAlphaNumericComparer, AlphaNumericComparer>();
            services.AddSingleton<IDateTimeSource, DateTimeSource>();
            services.AddSingleton<IDateTimeOffsetSource, DateTimeOffsetSource>();
            services.AddSingleton<IDevOutput, DevOutput>();
            // The cast relies on IDevOutput being registered as DevOutput; registering another
            // implementation would make resolving IDevOutputWriter throw InvalidCastException.
            services.AddSingleton<IDevOutputWriter>(provider => (DevOutput)provider.GetRequiredService<IDevOutput>());
            services.AddSingleton<IFileSystem, FileSystem.FileSystem>();
            services.AddSingleton<IRandomSource, RandomSource>();
            services.AddSingleton<IRunMode, RunMode>();
            services.AddSingleton<IEventAggregator, EventAggregator>();
            services.AddSingleton<IEventObserver>(provider => provider.GetRequiredService<IEventAggregator>());
            services.AddSingleton<IEventPublisher>(provider => provider.GetRequiredService<IEventAggregator>());
            services.AddSingleton<IEventSubjectFactory>(provider => provider.GetRequiredService<IEventAggregator>());
            services.AddSingleton<IHaveBackgroundScheduler, AppIndependentSchedulersOwner>();
            services.AddSingleton<ICreateSchedulerWithDedicatedThread>(
                provider => (AppIndependentSchedulersOwner)provider.GetRequiredService<IHaveBackgroundScheduler>());
            // Transient, so every resolution yields a separate stopwatch with its own running
            // state.
            services.AddTransient<IStopwatch, Stopwatch>();
            return services;
        }

        #endregion
    }
}
