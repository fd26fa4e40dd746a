namespace Zenrolia.Robotics
{
	using System;
	using System.IO;
	using System.Reactive;
	using System.Reactive.Concurrency;
	using System.Reactive.Linq;

	using ReactiveUI;

	/// <summary>Extensions for TextReader</summary>
	public static class TextReaderExtension
	{
		/// <summary>Reads each line asynchronous.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="scheduler">The scheduler.</param>
		/// <returns>An observable with all lines read.</returns>
		/// <exception cref="ArgumentNullException">reader</exception>
		/// <example>
		/// <code>StreamReader.ReadEachLineAsync(CurrentThreadScheduler.Instance).Subscribe(text => Console.WriteLine(text));</code>
		/// </example>
		public static IObservable<string> ReadEachLineAsync(this TextReader reader, IScheduler scheduler = null)
		{
			// Checked eagerly so that a null reader fails at the call, not at subscription.
			if (reader == null)
			{
				throw new ArgumentNullException(nameof(reader));
			}

			// See also http://reactivextensions.net/reactive-io.html.
			// and http://www.introtorx.com/.
			return Observable.Create<string>(observer =>
			{
				// Runs on the scheduler for each subscription. Two subscriptions on one reader
				// would compete for its lines.
				Action action = () =>
				{
					string s;

					try
					{
						// It's better/more secure to indicate that the end has been reached with null rather than string.empty.
						while ((s = reader.ReadLine()) != null)
						{
							// A ReadLine exception is passed to the observer's OnError.
							observer.OnNext(s);
						}
					}
					catch (Exception ex)
					{
						observer.OnError(ex);
						return;
					}

					observer.OnCompleted();
				};

				// Without a scheduler, reading runs on the ReactiveUI task pool. Disposing the
				// returned subscription does not stop a loop that has already started.
				return Observable.Start(action, scheduler ?? RxApp.TaskpoolScheduler).Subscribe();
			});
		}
	}
}
