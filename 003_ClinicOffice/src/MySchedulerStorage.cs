/*
 * Subclasses the DevExpress scheduler storage; both constructors only hand off to the base
 * constructors.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
	public class MySchedulerStorage : SchedulerStorage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySchedulerStorage()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySchedulerStorage(IContainer components)
			: base(components)
		{
		}

		/// <summary>
		/// The empty override replaces the base RaiseBeforeDispose, so the base behaviour does not
		/// run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RaiseBeforeDispose()
		{
		}
	}
}
