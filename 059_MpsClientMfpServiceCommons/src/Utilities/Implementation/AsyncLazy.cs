/*
 * Defers a synchronous or task-returning factory until Value is first read, then runs it through
 * Task.Factory.StartNew; GetAwaiter lets callers await the instance itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public class AsyncLazy<T> : Lazy<Task<T>>
    {
        public AsyncLazy(Func<T> valueFactory, LazyThreadSafetyMode lazyThreadSafetyMode) : base(() => Task.Factory.StartNew(valueFactory), lazyThreadSafetyMode) { }

        /// <summary>
        /// Unwrap flattens the Task&lt;Task&lt;T&gt;&gt; that StartNew returns for an async
        /// factory.
        /// </summary>
        public AsyncLazy(Func<Task<T>> taskFactory, LazyThreadSafetyMode lazyThreadSafetyMode) : base(() => Task.Factory.StartNew(taskFactory).Unwrap(), lazyThreadSafetyMode) { }

        public TaskAwaiter<T> GetAwaiter() { return Value.GetAwaiter(); }
    }
}
