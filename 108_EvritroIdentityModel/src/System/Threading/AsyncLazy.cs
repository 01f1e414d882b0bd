/*
 * Runs an async factory on first await and shares the resulting task, but discards a failed run so
 * the next await starts the factory again.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System;

namespace System.Threading
{
    public class AsyncLazy<T> : Lazy<Task<T>>
    {
        private readonly object _mutex;
        private readonly Func<Task<T>> _factory;
        private Lazy<Task<T>> _instance;

        public AsyncLazy(
            Func<Task<T>> factory)
        {
            _mutex = new object();
            // Storing the wrapped factory means every replacement Lazy reuses the same retry
            // wrapper.
            _factory = RetryOnFailure(factory);
            _instance = new Lazy<Task<T>>(_factory);
        }

        private Func<Task<T>> RetryOnFailure(
            Func<Task<T>> factory)
        {
            return async () =>
            {
                try
                {
                    return await factory().ConfigureAwait(false);
                }
                catch
                {
                    // Later awaiters get a fresh Lazy and retry, while awaiters of the failed task
                    // still receive the rethrown exception.
                    lock (_mutex)
                        _instance = new Lazy<Task<T>>(_factory);

                    throw;
                }
            };
        }

        private Task<T> Task
        {
            get
            {
                lock (_mutex)
                    return _instance.Value;
            }
        }

        public TaskAwaiter<T> GetAwaiter()
        {
            return Task.GetAwaiter();
        }
    }
}
