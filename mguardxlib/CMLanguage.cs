/*
 * Wraps a native LanguageManager held by raw pointer. The constructor allocates a 32-byte block
 * and builds the manager in it. GetString and GetWString look up a numeric id and copy the result
 * into a managed string. DoDestruction tears the manager down and frees the block.
 */
#pragma warning disable 108,114

namespace mguardxlib
{
	public class CMLanguage : global::System.IDisposable
	{
		/// <summary>
		/// Null when allocation returned null or after DoDestruction has run.
		/// </summary>
		private unsafe LanguageManager* m_pLangManager;

		public unsafe CMLanguage()
		{
			// If the native setup throws, the finally frees the 32-byte block, because constructed
			// turns true only after that setup returns.
			LanguageManager* memory = (LanguageManager*)Module1.@new(32uL);
			bool constructed = false;
			LanguageManager* manager;
			try
			{
				if (memory != null)
				{
					manager = Module1.ConstructLanguageManager(memory);
				}
				else
				{
					manager = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 32uL);
				}
			}
			m_pLangManager = manager;
		}

		private void Destruct()
		{
			DoDestruction();
		}

		private void FinalizeNative()
		{
			DoDestruction();
		}

		public unsafe string GetString(uint uId)
		{
			// The uint is cast straight to LangSup.StringId with no range check here.
			return new global::System.String(Module1.GetLanguageString(m_pLangManager, (LangSup.StringId)uId));
		}

		public unsafe string GetWString(uint uId)
		{
			return new global::System.String(Module1.GetLanguageString(m_pLangManager, (LangSup.StringId)uId));
		}

		private unsafe void DoDestruction()
		{
			LanguageManager* manager = m_pLangManager;
			if (manager != null)
			{
				Module1.DestroyLanguageManager(manager);
				// Freed with the same 32-byte size used by the constructor's allocation.
				Module1.delete(manager, 32uL);
			}
			// Clearing the pointer turns any later DoDestruction call into a no-op, so the block
			// is never freed twice.
			m_pLangManager = null;
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Both branches call DoDestruction, so the value of disposing does not change the
			// outcome.
			if (disposing)
			{
				DoDestruction();
				return;
			}
			DoDestruction();
		}

		public void Dispose()
		{
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
		}
	}
}
