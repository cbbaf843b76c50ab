/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the application domain
 * unloads or the process exits. The single Instance is built in the static constructor and
 * subscribes OnDomainUnload to both events. RegisterHandler pushes handlers under a shared lock.
 * OnDomainUnload takes the same lock and calls the handlers from most to least recently
 * registered.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal class DomainUnloadHandlerStack : Stack
{
	/// <summary>
	/// Shared lock for pushes and for the unload walk; the static constructor creates it before
	/// Instance.
	/// </summary>
	private static object syncRoot;

	internal static DomainUnloadHandlerStack Instance;

	[SecuritySafeCritical]
	internal void RegisterHandler(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Monitor.Enter(DomainUnloadHandlerStack.syncRoot, ref lockTaken);
			// Prepares the handler ahead of time, so invoking it during unload needs no further
			// preparation.
			RuntimeHelpers.PrepareDelegate(handler);
			this.Push(handler);
		}
		finally
		{
			// Monitor.Enter sets lockTaken only once the lock is held, so Exit runs only when the
			// lock is owned.
			if (lockTaken)
			{
				Monitor.Exit(DomainUnloadHandlerStack.syncRoot);
			}
		}
	}

	[SecurityCritical]
	static DomainUnloadHandlerStack()
	{
		DomainUnloadHandlerStack.syncRoot = new object();
		DomainUnloadHandlerStack.Instance = new DomainUnloadHandlerStack();
	}

	[SecuritySafeCritical]
	private DomainUnloadHandlerStack()
	{
		EventHandler value = new EventHandler(this.OnDomainUnload);
		AppDomain.CurrentDomain.DomainUnload += value;
		AppDomain.CurrentDomain.ProcessExit += value;
	}

	[SecurityCritical, PrePrepareMethod]
	private void OnDomainUnload(object sender, EventArgs e)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Monitor.Enter(DomainUnloadHandlerStack.syncRoot, ref lockTaken);
			// Enumerating a Stack starts at the top, so the latest registered handler runs first;
			// if one throws, the rest are skipped and the finally still releases the lock.
			foreach (EventHandler eventHandler in this)
			{
				eventHandler(sender, e);
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(DomainUnloadHandlerStack.syncRoot);
			}
		}
	}
}
