/*
 * Keeps one process-wide stack of cleanup handlers and runs them when the application domain
 * unloads or the process exits. The static constructor creates the lock, then the single instance,
 * whose constructor subscribes one delegate to both events. AddHandler pushes under that lock, and
 * the unload handler takes the same lock and runs the handlers newest first, in stack order.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Reflection.Emit;

namespace ModuleSupport
{
	internal class ModuleUninitializer : Stack
	{
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// The ref form sets lockTaken only once the lock is held, so the finally releases
				// only a lock this call took.
				Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
				// Prepares the handler ahead of time so it can run in a constrained region during
				// unload.
				RuntimeHelpers.PrepareDelegate(handler);
				base.Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// Created before the instance, so the lock exists whenever the singleton can be
			// reached.
			ModuleUninitializer.@lock = new object();
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}

		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler unloadHandler = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += unloadHandler;
			AppDomain.CurrentDomain.ProcessExit += unloadHandler;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}
	}

	[Serializable]
	internal class OpenMPWithMultipleAppdomainsException : Exception
	{
		protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}
