/*
 * Implements IDisposable, but the constructor, Destruct, FinalizeNative and Dispose(bool) all have
 * empty bodies, so creating or disposing an instance acquires or releases nothing.
 */
#pragma warning disable 108,114

namespace mguardxlib
{
	public class CMChangeEventCommandHelper : global::System.IDisposable
	{
		public CMChangeEventCommandHelper()
		{
		}

		private void Destruct()
		{
		}

		private void FinalizeNative()
		{
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			// The caller has already done the cleanup through Dispose(true), so the runtime is
			// asked to skip finalization for this instance.
			global::System.GC.SuppressFinalize(this);
		}
	}
}
