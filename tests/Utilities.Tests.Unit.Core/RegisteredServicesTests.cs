/*
 * Integration tests that build a real service provider from AddUtilities and resolve the
 * registered services. They check the natural ordering of the alphanumeric comparer, which
 * interfaces share one instance, event routing and output forwarding. They also cover file-system
 * queries, schedulers, the stopwatch, the clock and random sources, the run mode and environment
 * variables. xUnit creates a new class instance per test, so every test gets its own provider,
 * disposed through IDisposable afterwards.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Environment;
    using Events;
    using Extensions;
    using FileSystem;
    using Microsoft.Extensions.DependencyInjection;
    using Scheduling;
    using Xunit;

    public class RegisteredServicesTests : IDisposable
    {
        private readonly ServiceProvider provider = new ServiceCollection().AddUtilities().BuildServiceProvider();

        /// <summary>
        /// Disposing the provider also disposes the IDisposable singletons it created.
        /// </summary>
        public void Dispose() => provider.Dispose();

        private T Get<T>() => provider.GetRequiredService<T>();

        [Fact]
        public void AlphaNumericComparerSortsNaturally()
        {
            // Digit runs compare numerically, so file2 precedes file10, and a bare prefix sorts
            // before longer names. Leading digits come before letters. Item and Items are expected
            // before file, so letters are not compared case-insensitively.
            var names = new[] { "file10", "file2", "x", "file1", "file", "Items", "2go", "Item" };

            Assert.Equal(
                new[] { "2go", "Item", "Items", "file", "file1", "file2", "file10", "x" },
                names.OrderBy(name => name, Get<IAlphaNumericComparer>()));
        }

        [Theory]
        [InlineData("Item", "Items")]
        [InlineData("ab1", "abc1")]
        [InlineData("file", "file1")]
        [InlineData("file2", "file10")]
        [InlineData("9", "a")]
        public void AlphaNumericComparerIsAntisymmetric(string smaller, string larger)
        {
            var comparer = Get<IAlphaNumericComparer>();

            // Each pair must order the same way in both directions; only the sign is checked, so
            // any negative or positive magnitude passes.
            Assert.Equal(-1, Math.Sign(comparer.Compare(smaller, larger)));
            Assert.Equal(1, Math.Sign(comparer.Compare(larger, smaller)));
        }

        [Fact]
        public void SharesOneInstanceBehindAllInterfacesButNewStopwatches()
        {
            // Each forwarding registration must resolve to the very singleton instance of the
            // interface it forwards to.
            Assert.Same(Get<IDevOutput>(), Get<IDevOutputWriter>());
            Assert.Same(Get<IEventAggregator>(), Get<IEventObserver>());
            Assert.Same(Get<IEventAggregator>(), Get<IEventPublisher>());
            Assert.Same(Get<IEventAggregator>(), Get<IEventSubjectFactory>());
            Assert.Same(Get<IHaveBackgroundScheduler>(), Get<ICreateSchedulerWithDedicatedThread>());
            Assert.Same(Get<IFileSystem>(), Get<IFileSystem>());
            // IStopwatch is transient, so two resolutions give two distinct objects.
            Assert.NotSame(Get<IStopwatch>(), Get<IStopwatch>());
        }

        [Fact]
        public void PublishedEventsReachObserversOfTheirTypeOnly()
        {
            var strings = new List<string>();
            var numbers = new List<int>();
            // Subscribers of a subject from the factory receive published ints as well as values
            // pushed into the subject directly.
            var subject = Get<IEventSubjectFactory>().CreateSubject<int>();

            using (Get<IEventObserver>().Observe<string>().Subscribe(strings.Add))
            using (subject.Subscribe(numbers.Add))
            {
                Get<IEventPublisher>().Publish("a");
                Get<IEventPublisher>().Publish(1);
                subject.OnNext(2);
                subject.OnCompleted();
                // Completion and error on the subject must not end the int stream, because the
                // later Publish(3) still arrives.
                subject.OnError(new Exception());
                Get<IEventPublisher>().Publish(3);
            }

            // The string observer sees only "a", so events reach only observers of their own type.
            Assert.Equal(new[] { "a" }, strings);
            Assert.Equal(new[] { 1, 2, 3 }, numbers);
        }

        [Fact]
        public void WrittenLinesReachOutputObserver()
        {
            var lines = new List<string>();

            using (Get<IDevOutput>().ObserveOutput.Subscribe(lines.Add))
                Get<IDevOutputWriter>().WriteLine("hello");

            Assert.Equal(new[] { "hello" }, lines);
        }

        [Fact]
        public void FileSystemChecksFilesAndFolders()
        {
            var fileSystem = Get<IFileSystem>();
            var folder = Path.GetTempPath();
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            var missing = Path.Combine(folder, Path.GetRandomFileName());

            Assert.True(fileSystem.IsFileExists(file));
            // Three ASCII characters written as UTF-8 without a byte-order mark give a size of 3
            // bytes.
            Assert.Equal(3, fileSystem.DetermineFileSizeBytes(file));
            Assert.True(fileSystem.IsDirectoryExists(folder));
            Assert.True(fileSystem.IsDirectoryWritable(folder));
            File.Delete(file);

            // Empty, null and missing paths give false or 0 rather than exceptions.
            Assert.False(fileSystem.IsFileExists(""));
            Assert.False(fileSystem.IsFileExists(missing));
            Assert.Equal(0, fileSystem.DetermineFileSizeBytes(missing));
            Assert.False(fileSystem.IsDirectoryExists(null));
            Assert.False(fileSystem.IsDirectoryExists(missing));
            Assert.False(fileSystem.IsDirectoryWritable(""));
            Assert.False(fileSystem.IsDirectoryWritable(missing));
        }

        /// <summary>
        /// The 10-second timeout fails the test if any scheduled action never runs and its task
        /// never completes.
        /// </summary>
        [Fact(Timeout = 10000)]
        public async Task WorkRunsOnBackgroundAndDedicatedThread()
        {
            var scheduler = Get<IHaveBackgroundScheduler>().BackgroundScheduler;
            var background = new TaskCompletionSource<string>();
            var delayed = new TaskCompletionSource<string>();
            var asynchronous = new TaskCompletionSource<string>();
            var dedicated = new TaskCompletionSource<string>();

            scheduler.Schedule(() => background.SetResult("background"));
            scheduler.Schedule(() => delayed.SetResult("delayed"), TimeSpan.FromMilliseconds(10));
            scheduler.ScheduleAsync(async () =>
            {
                await Task.Yield();
                asynchronous.SetResult("asynchronous");
            });
            // The first argument names the dedicated thread, which the scheduled action reads back
            // as "worker".
            var worker = Get<ICreateSchedulerWithDedicatedThread>().CreateSchedulerWithDedicatedThread("worker", ThreadPriority.Normal, true);
            worker.Schedule(() => dedicated.SetResult(Thread.CurrentThread.Name));

            Assert.Equal(
                new[] { "background", "delayed", "asynchronous", "worker" },
                await Task.WhenAll(background.Task, delayed.Task, asynchronous.Task, dedicated.Task));
            ((IDisposable)worker).Dispose();
        }

        [Fact]
        public void StopwatchRunsStopsAndRestarts()
        {
            var stopwatch = Get<IStopwatch>();

            stopwatch.Start();
            Thread.Sleep(50);
            stopwatch.Stop();
            var stopped = stopwatch.Elapsed;
            Thread.Sleep(20);

            Assert.False(stopwatch.IsRunning);
            // The lower bound is 40 ms instead of 50 to allow for sleep and timer imprecision.
            Assert.True(stopped >= TimeSpan.FromMilliseconds(40));
            // After Stop, Elapsed stays fixed despite the extra 20 ms sleep.
            Assert.Equal(stopped, stopwatch.Elapsed);
            stopwatch.Restart();
            Assert.True(stopwatch.IsRunning);
            // Restart resets Elapsed to near zero and keeps running, so the value falls below the
            // stopped value of at least 40 ms.
            Assert.True(stopwatch.Elapsed < stopped);
        }

        [Fact]
        public void ValuesComeFromClockRandomAndEnvironment()
        {
            var before = DateTimeOffset.UtcNow;
            var now = Get<IDateTimeSource>().UtcNow;
            var offsetNow = Get<IDateTimeOffsetSource>().Now;
            var after = DateTimeOffset.UtcNow;
            var random = Get<IRandomSource>();
            var first = random.NextDouble();
            var variables = new EnvironmentVariableManager();
            // A GUID in the name keeps the variable unique to this run.
            var name = "DEEPL_TEST_" + Guid.NewGuid().ToString("N");

            // Each source is read between two UtcNow samples, so its value must fall inside that
            // window.
            Assert.InRange(now, before.UtcDateTime, after.UtcDateTime);
            Assert.InRange(offsetNow, before, after);
            Assert.InRange(Get<IDateTimeSource>().Now, before.LocalDateTime, DateTime.Now);
            Assert.InRange(first, 0, 1);
            Assert.NotEqual(first, random.NextDouble());
            Assert.False(Get<IRunMode>().IsDebug);
            variables.SetEnvironmentVariable(name, "on");
            Assert.Equal("on", variables.GetEnvironmentVariable(name));
            // Setting null removes the variable, so reading it afterwards gives null.
            variables.SetEnvironmentVariable(name, null);
            Assert.Null(variables.GetEnvironmentVariable(name));
        }
    }
}
