#pragma warning disable 108,114

namespace mguardxlib
{
	public class CMLanguage : global::System.IDisposable
	{
		private unsafe LanguageManager* m_pLangManager;

		public unsafe CMLanguage()
		{
			// If the native setup throws, the finally frees the 32-byte block, because flag turns
			// true only after that setup returns.
			LanguageManager* ptr2 = (LanguageManager*)Module1.@new(32uL);
			bool flag = false;
			LanguageManager* ptr;
			try
			{
				if (ptr2 != null)
				{
					ptr = Module1.ConstructLanguageManager(ptr2);
				}
				else
				{
					ptr = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr2, 32uL);
				}
			}
			m_pLangManager = ptr;
		}

		private void Destruct()
		{
			DoDestruction();
		}

		private void FinalizeNative()
		{
			DoDestruction();
		}

		/// <summary>
		/// Valid only before disposal, which sets the manager pointer to null.
		/// </summary>
		public unsafe string GetString(uint uId)
		{
			return new global::System.String(Module1.GetLanguageString(m_pLangManager, (LangSup.StringId)uId));
		}

		public unsafe string GetWString(uint uId)
		{
			return new global::System.String(Module1.GetLanguageString(m_pLangManager, (LangSup.StringId)uId));
		}

		/// <summary>
		/// Nulling the pointer turns repeat calls into no-ops, so Dispose and FinalizeNative can
		/// both run this.
		/// </summary>
		private unsafe void DoDestruction()
		{
			LanguageManager* ptr = m_pLangManager;
			if (ptr != null)
			{
				Module1.DestroyLanguageManager(ptr);
				Module1.delete(ptr, 32uL);
			}
			m_pLangManager = null;
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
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
