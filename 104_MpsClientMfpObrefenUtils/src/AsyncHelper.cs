/*
 * Runs an async delegate on the default thread-pool scheduler and blocks the caller until it
 * finishes, so synchronous code can call asynchronous APIs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.Obrefen.Utils
{
	public static class AsyncHelper
	{
		private static readonly TaskFactory _taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

		public static TResult RunSync<TResult>(Func<Task<TResult>> func)
		{
			// Unwrap gives back the inner task that StartNew wraps, and GetResult rethrows that
			// task's exception directly rather than as an AggregateException.
			return _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
		}

		public static void RunSync(Func<Task> func)
		{
			_taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
		}
	}
}
