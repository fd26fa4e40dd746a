/*
 * Tracks named lifetimes that each run their registered callbacks once, when they end. Define
 * creates a Lifetime, links it under an optional parent and returns a LifetimeDefinition, the
 * public handle that can terminate it. DefineOr builds a lifetime that ends with the first of
 * several others, and DefineAnd one that ends with the last of them. DefineScope ties termination
 * to Dispose. Termination detaches from the parent, runs callbacks newest first, then terminates
 * the children, and only then marks the lifetime terminated. Logging goes through Splat's
 * IEnableLogger.
 */
using Splat;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics
{
	/// <summary>Lifetime definition</summary>
	public class LifetimeDefinition
	{
		/// <summary>
		/// Reads through to the wrapped lifetime's flag.
		/// </summary>
		public bool IsTerminated { get { return this.Lifetime.IsTerminated; } }
		public Lifetime Lifetime { get { return m_lifetime; } }

		/// <summary>Terminate the lifetime</summary>
		public void Terminate()
		{
			this.Lifetime.terminate();
		}

		internal LifetimeDefinition(Lifetime x_lifetime)
		{
			// The constructor is internal, so definitions come only from Define.
			if (x_lifetime == null)
				throw new ArgumentNullException("x_lifetime");
			m_lifetime = x_lifetime;
		}

		private readonly Lifetime m_lifetime;

	}
	/// <summary>
	/// Represents infos about a lifetime.
	/// </summary>
	public class Lifetime : IEnableLogger
	{

		/// <summary>Add an action callback to this lifetime</summary>
		/// <param name="f">callback</param>
		/// <returns>This lifetime</returns>
		public Lifetime AddAction(Action f)
		{
			if (f == null)
				throw new ArgumentNullException("f");

			// Inserting at the front makes callbacks run in reverse order of registration: A then
			// B added run as B then A. Callbacks added after termination are stored but never run,
			// because terminate returns early.
			m_actions.Insert(0, f);

			return this;
		}

		public Lifetime AddDispose(IDisposable item)
		{
			if (item == null)
				throw new System.ArgumentNullException("item");

			// Stores the Dispose method so the item is disposed when this lifetime terminates.
			return AddAction(item.Dispose);
		}

		/// <summary>Lifetime termination status</summary>
		public bool IsTerminated { get; private set; }

		/// <summary>
		/// Pending callbacks, cleared after they run.
		/// </summary>
		private readonly List<Action> m_actions = new List<Action>();

		/// <summary>
		/// Child lifetimes terminated after this one's callbacks.
		/// </summary>
		private readonly List<Lifetime> m_children = new List<Lifetime>();

		private Lifetime m_parent;

		private string m_id;

		private bool m_terminating;

		// Actual terminaison of the lifetime
		// we should not allow extern to call this method
		internal void terminate()
		{
			// IsTerminated is set only after callbacks and children finish, so this guard covers
			// calls made after a completed termination and calls made while termination runs.
			if (IsTerminated || m_terminating)
				return;
			m_terminating = true;

			this.Log().Info("Terminating Lifetime : " + m_id);
			{
				if (m_parent != null)
				{
					// Detaching first keeps the parent's own child loop from reaching this
					// lifetime a second time.
					m_parent.m_children.Remove(this);
				}
			}

			// Runs over a copy, so callbacks that change action lists do not disturb the loop; an
			// exception from a callback stops the rest and leaves IsTerminated false.
			m_actions.ToList().ForEach(a => a());
			m_actions.Clear();

			// A copy is needed because each child's terminate removes that child from this list.
			m_children.ToList().ForEach(a => a.terminate());
			m_children.Clear();

			IsTerminated = true;
		}


		/// <summary>Return a basic representation of the lifetime</summary>
		/// <returns>formatted string</returns>
		public override string ToString()
		{
			return string.Format("m_id= {0} State= {1}", m_id, IsTerminated);
		}

		/// <summary>Define a lifetime</summary>
		/// <param name="id">Name you want to apply to this lifetime</param>
		/// <param name="parent">Lifetime parent of this one</param>
		/// <param name="action">Callback functon called on this lifetime termination. Important note : You should give a callback here. Otherwise this lifetime never <br/> end since no one would call Lifetime.Terminate() method on its</param>
		/// <returns></returns>
		public static LifetimeDefinition Define(string id, Lifetime parent, Action<LifetimeDefinition, Lifetime> action = null)
		{
			// check arguments
			if (id == null)
				throw new ArgumentNullException("x_id");

			// create result
			Lifetime lifetime = new Lifetime();
			lifetime.Log().Info("Define new Lifetime : " + id);

			// define result
			lifetime.m_parent = parent;
			lifetime.m_id = id;
			// The definition exists before the callback runs, so the callback can hold on to it
			// and terminate the lifetime later.
			LifetimeDefinition lifetimeDef = new LifetimeDefinition(lifetime);

			// update hierarchy
			parent?.m_children.Add(lifetime);

			// process callback
			if (action != null)
			{
				// The callback receives both the terminating handle and the lifetime, for example
				// to wire termination to an external event.
				action(lifetimeDef, lifetime);
			}

			// done
			return lifetimeDef;
		}

		/// <summary>Define a new lifetime who is a logically OR between all lifetimes</summary>
		/// <param name="id">Name you want to apply to this lifetime</param>
		/// <param name="lifetimes">List of lifetimes to associate ("OR") to this new one</param>
		/// <returns>The LifetimeDefinition associated to</returns>
		public static LifetimeDefinition DefineOr(string id, params Lifetime[] lifetimes)
		{
			// create result
			if (id == null)
				throw new ArgumentNullException("id");

			if (lifetimes == null)
				throw new ArgumentNullException("lifetimes");

			// The OR lifetime has no parent. Each non-null input gets result.Terminate, so the
			// first input to end terminates it. When the OR ends, its own callbacks remove those
			// entries from the remaining inputs, which works because delegates for the same target
			// and method compare equal.
			LifetimeDefinition result = Define(id, null);

			// create "or" behaviour between all given life times
			foreach (var l in lifetimes.Where(candidate => candidate != null))
			{
				// on end of a child lifetime , terminate the or
				l.AddAction(result.Terminate);

				// on end of or, remove not interesting action on child
				result.Lifetime.AddAction(() => { l.m_actions.Remove(result.Terminate); });
			}

			// done
			return result;
		}

		/// <summary>Define a new lifetime who is a logically AND between all lifetimes</summary>
		/// <param name="id">Name you want to apply to this lifetime</param>
		/// <param name="lifetimes">List of lifetimes to associate ("AND") to this new one</param>
		/// <returns>The LifetimeDefinition associated to</returns>
		public static LifetimeDefinition DefineAnd(string id, params Lifetime[] lifetimes)
		{
			// create result
			if (id == null)
				throw new ArgumentNullException("id");
			if (lifetimes == null)
				throw new ArgumentNullException("lifetimes");

			// init data
			int nbToDispose = lifetimes.Length;
			// The counter includes every array entry. A null entry throws at AddAction, and an
			// empty array leaves the AND with nothing to end it.
			LifetimeDefinition nextAnd = Define(id, null);

			// create "and" behaviour between all given life times
			foreach (var lifetime in lifetimes)
			{
				lifetime.AddAction(() =>
										{
											// With three inputs the counter goes 3→2→1→0, so the
											// third termination ends the AND lifetime.
											if (--nbToDispose == 0)
											{
												// this is the last lifetime on which we wait for termination, we can now terminate the and lifetime
												nextAnd.Terminate();
											}
										}
									);
			}

			// done
			return nextAnd;
		}

		public static ILifetimeScope DefineScope(string id)
		{
			if (id == null)
				throw new ArgumentNullException("id");

			// The scope owns a parentless lifetime and, being nested, can call the internal
			// terminate directly.
			return new LifetimeScope(Define(id, null).Lifetime);
		}

		private class LifetimeScope : ILifetimeScope
		{
			readonly Lifetime m_lifetime;

			public LifetimeScope(Lifetime lifetime)
			{
				m_lifetime = lifetime;
			}

			public Lifetime Lifetime
			{
				get { return m_lifetime; }
			}

			public void Dispose()
			{
				var lifetime = Lifetime;

				// Repeated Dispose calls do nothing more once the lifetime has finished
				// terminating.
				lifetime?.terminate();
			}

		}
	}
}
