// Stands in for Android.OS Looper and Handler (Mono.Android): the main thread is a queue of work that the host runs.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		public static Looper MainLooper { get; } = new Looper();

		readonly object gate = new object();
		readonly List<(long due, long seq, Action work)> queue = new List<(long, long, Action)>();
		long seq, clock;
		Thread thread;

		public bool IsCurrentThread => thread == Thread.CurrentThread;

		/// <summary>Queues work; a delay orders it after the work due sooner.</summary>
		internal void Post(Action work, long delayMillis = 0)
		{
			lock (gate)
			{
				queue.Add((clock + Math.Max(0, delayMillis), seq++, work));
				queue.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
				Monitor.PulseAll(gate);
			}
		}

		/// <summary>Makes the calling thread the main thread: work and awaits of the app come back to it. Clear drops the queued work.</summary>
		internal void Attach(bool clear = false)
		{
			if (clear) lock (gate) queue.Clear();
			thread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(new MainContext(this));
		}

		/// <summary>Runs the work due now that was queued before the call, not what it queues in turn.</summary>
		internal void RunPending()
		{
			if (thread == null) Attach();
			List<(long due, long seq, Action work)> now;
			lock (gate) { now = queue.Where(q => q.due <= clock).ToList(); queue.RemoveAll(q => q.due <= clock); }
			foreach (var q in now) q.work();
		}

		/// <summary>Runs queued work, delayed work included, until none is left and none arrives for settleMillis.</summary>
		internal void RunUntilIdle(int settleMillis)
		{
			if (thread == null) Attach();
			while (true)
			{
				Action work;
				lock (gate)
				{
					if (queue.Count == 0 && (settleMillis <= 0 || !Monitor.Wait(gate, settleMillis) || queue.Count == 0))
						return;
					(clock, _, work) = queue[0];
					queue.RemoveAt(0);
				}
				work();
			}
		}

		sealed class MainContext : SynchronizationContext
		{
			readonly Looper looper;
			public MainContext(Looper looper) { this.looper = looper; }
			public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));
			public override void Send(SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread) { d(state); return; }
				using (var done = new ManualResetEventSlim())
				{
					looper.Post(() => { try { d(state); } finally { done.Set(); } });
					done.Wait();
				}
			}
			public override SynchronizationContext CreateCopy() => this;
		}
	}

	public class Handler : Java.Lang.Object
	{
		public Handler() { }
		public Handler(Looper looper) { }

		public bool Post(Action action) { Looper.MainLooper.Post(action); return true; }
		public bool PostDelayed(Action action, long delayMillis) { Looper.MainLooper.Post(action, delayMillis); return true; }
	}
}
