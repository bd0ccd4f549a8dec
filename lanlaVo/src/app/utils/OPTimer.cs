/*
 * Runs a task-based timer: after dueTime milliseconds it starts the callback on the thread pool,
 * then repeats every period milliseconds until cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace lanlaVo.cs.app.utils
{
	public sealed class OPTimer : CancellationTokenSource, IDisposable
	{

		public OPTimer(TimerCallback callback, object state, int dueTime, int period)
		{
			var t = Task.Delay(dueTime, Token)
			.ContinueWith(async (tt, s) => {
				var tuple = (s as Tuple<TimerCallback, object>);
				while(true)
				{
					if (IsCancellationRequested) break;

					// Keep runing in background
					var task = Task.Run(() =>
					{
						tuple.Item1(tuple.Item2);
					});

					// A period below 1 makes a one-shot timer. Callbacks are not awaited, so slow
					// ones can overlap the next tick.
					if (period < 1) break;

					await Task.Delay(period);
				}
			}, 
			Tuple.Create<TimerCallback, object>(callback, state)
			, CancellationToken.None
			, TaskContinuationOptions.OnlyOnRanToCompletion | 
			TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
		}

		public void Dispose()
		{
			Cancel();
		}
	}
}
