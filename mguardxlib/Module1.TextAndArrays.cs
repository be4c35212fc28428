/*
 * Low-level helpers over raw native memory: converters between code points and UTF-8 or UTF-16
 * units, in-place edits of NUL-terminated byte strings, decimal parsers, and growable arrays kept
 * as four 32-bit words (data pointer, count, capacity, grow step) at fixed offsets. Resize methods
 * empty an array and preallocate, Grow methods realloc to a larger capacity, AddFileRef appends,
 * and RemoveAll methods free the block and zero count and capacity while keeping the grow step.
 * Parameter helpers read a named value from a parameter store into a target reached through fixed
 * offsets, falling back to a stored default. Clone helpers allocate a fixed-size block, copy a
 * command into it and free the block if the copy throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads one code point from UTF-16 units at s, where l is the number of units available.
	/// Returns 0 at a NUL unit or when a high surrogate has no second unit, 1 for a single unit or
	/// for an invalid one (with *uc set to 0 so the caller can skip it), and 2 for a surrogate
	/// pair.
	/// </summary>
	internal static unsafe uint DecodeUtf16(uint* uc, ushort* s, uint l)
	{
		uint unit = (uint)(*s);
		*uc = unit;
		uint result;
		if (unit == 0U)
		{
			result = 0U;
		}
		else
		{
			// 55296 to 57343 is the surrogate range 0xD800–0xDFFF; values below 56320 (0xDC00) are
			// high surrogates, and the rest are low surrogates, which are invalid as a first unit.
			if (unit >= 55296U && unit < 57344U)
			{
				if (unit < 56320U)
				{
					if (l < 2U)
					{
						*uc = 0U;
						result = 0U;
						return result;
					}
					uint next = (uint)(*(ushort*)((byte*)s + 2));
					// Unsigned subtraction wraps values below 0xDC00 to huge numbers, so this
					// single test checks that next lies in 0xDC00–0xDFFF.
					if (next - 56320U <= 1023U)
					{
						*uc = ((unit & 1023U) + 64U) * 1024U + (next & 1023U);
						result = 2U;
						return result;
					}
				}
				*uc = 0U;
				result = 1U;
			}
			else
			{
				result = 1U;
			}
		}
		return result;
	}
	/// <summary>
	/// Byte count that EncodeUtf8 would write for uc; 0 for 0 and for values above 0x10FFFF.
	/// </summary>
	internal static uint Utf8Length(uint uc)
	{
		// Example: 0x20AC passes the first three tests and stops at the fourth, giving 3.
		return (uint)((uc <= 0U) ? 0 : ((uc < 128U) ? 1 : ((uc < 2048U) ? 2 : ((uc <= 65535U) ? 3 : ((int)((uc <= 1114111U) ? 4 : 0))))));
	}
	/// <summary>
	/// Writes uc as UTF-8 to d and returns the byte count, matching Utf8Length, so d needs room for
	/// that many bytes. 0 and values above 0x10FFFF write nothing and return 0.
	/// </summary>
	internal static unsafe uint EncodeUtf8(uint uc, byte* d)
	{
		uint result;
		if (uc == 0U)
		{
			result = 0U;
		}
		else
		{
			if (uc < 128U)
			{
				*d = (byte)uc;
				result = 1U;
			}
			else
			{
				if (uc < 2048U)
				{
					*d = (byte)((uc >> 6 & 1023U) | 192U);
					*(d + 1) = (byte)((uc & 63U) | 128U);
					result = 2U;
				}
				else
				{
					// Example for 0x20AC (8364): 8364 >> 12 = 2 gives 0xE2, (8364 >> 6) & 63 = 2
					// gives 0x82, and 8364 & 63 = 44 gives 0xAC.
					if (uc < 65536U)
					{
						*d = (byte)((uc >> 12 & 1048575U) | 224U);
						*(d + 1) = (byte)((uc >> 6 & 63U) | 128U);
						*(d + 2) = (byte)((uc & 63U) | 128U);
						result = 3U;
					}
					else
					{
						if (uc <= 1114111U)
						{
							*d = (byte)((uc >> 18 & 16777215U) | 240U);
							*(d + 1) = (byte)((uc >> 12 & 63U) | 128U);
							*(d + 2) = (byte)((uc >> 6 & 63U) | 128U);
							*(d + 3) = (byte)((uc & 63U) | 128U);
							result = 4U;
						}
						else
						{
							result = 0U;
						}
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Forwards to ReleaseAutoUpdateMessageCommand, only changing the pointer's declared type.
	/// </summary>
	internal static unsafe void DestroyAutoUpdateMessageCommand(mguardxlib.CAutoUpdateMessageCommand2* command)
	{
		ReleaseAutoUpdateMessageCommand((guardxlib.commands.guardx.CAutoUpdateMessageCommand2*)command);
	}
	/// <summary>
	/// Empties the array, then sets the grow step (offset 12, at least 1) and the capacity (offset
	/// 8), and preallocates nStartCount 4-byte slots. Count stays 0 from RemoveAllUInts. With
	/// nStartCount 0 no block is made and the result is true; if malloc fails, capacity and count
	/// are zeroed and false is returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ResizeUIntArray(bn* array, uint nStartCount, uint nGrowCount)
	{
		RemoveAllUInts(array);
		uint growCount = (nGrowCount > 1U) ? nGrowCount : 1U;
		*(int*)((byte*)array + 12) = (int)growCount;
		*(int*)((byte*)array + 8) = (int)nStartCount;
		if (nStartCount != 0U)
		{
			void* buffer = malloc(nStartCount << 2);
			*(int*)array = (int)buffer;
			if (buffer == null)
			{
				*(int*)((byte*)array + 8) = 0;
				*(int*)((byte*)array + 4) = 0;
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Raises capacity by nGrow elements and leaves the count alone. When nGrow is 0, the step is
	/// the larger of the stored grow step and a quarter of the count. Example: count 40 and step 4
	/// give 10, so capacity 40 becomes 50 and realloc asks for 400 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GrowKnownVirusArray(KnownVirusArray* array, uint nGrow)
	{
		if (nGrow == 0U)
		{
			uint quarterSize = (uint)(*((int*)array + 1) / 4);
			uint growCount = (uint)(*((int*)array + 3));
			nGrow = (growCount > quarterSize) ? growCount : quarterSize;
		}
		// Array layout is a data pointer, count, capacity and grow step, four bytes each. Pointers
		// are stored as 32-bit ints, so this layout holds only for blocks below 2 GiB. Elements here
		// are 8 bytes. On realloc failure, the old block and capacity are kept.
		guardxlib.commands.guardx.KnownVirusEntry* newData = (guardxlib.commands.guardx.KnownVirusEntry*)realloc((void*)(*(int*)array), ((uint)(*((int*)array + 2)) + nGrow) * 8U);
		bool grown;
		if (newData == null)
		{
			grown = false;
		}
		else
		{
			*(int*)array = (int)newData;
			*((int*)array + 2) += (int)nGrow;
			grown = true;
		}
		return grown;
	}
	/// <summary>
	/// Strips, in place, each leading and trailing character of In that appears in the
	/// NUL-terminated set noChars, and returns In. Leading ones are removed by shifting the rest
	/// left, trailing ones by overwriting them with NUL. An empty set trims nothing, and a string
	/// made only of set characters becomes empty. Example: " ab " with set " " becomes "ab".
	/// </summary>
	internal unsafe static sbyte* TrimChars(sbyte* In, sbyte* noChars)
	{
		int leading = 0;
		if (*In != 0)
		{
			sbyte first = *noChars;
			for (;;)
			{
				// Scans the set until it matches the current character or reaches its terminator;
				// setIndex ends on the terminator exactly when the character is not in the set.
				int setIndex = 0;
				if (first != 0)
				{
					sbyte current = *(In + leading);
					sbyte candidate = first;
					while (current != candidate)
					{
						setIndex++;
						candidate = *(noChars + setIndex);
						if (candidate == 0)
						{
							break;
						}
					}
				}
				if (*(noChars + setIndex) == 0)
				{
					break;
				}
				leading++;
				// Stopping at the terminator keeps the scan inside the string when every character
				// is in the set.
				if (*(In + leading) == 0)
				{
					break;
				}
			}
			if (leading != 0)
			{
				sbyte* rest = In + leading;
				sbyte* end = rest;
				while (*end != 0)
				{
					end++;
				}
				// The length plus one also moves the terminator.
				memmove(In, rest, (uint)(end - rest + 1));
			}
		}
		sbyte* last = In;
		while (*last != 0)
		{
			last++;
		}
		// position starts at the last character, or at -1 for an empty string, which skips the
		// trailing pass.
		int position = (int)(last - In) - 1;
		if (position >= 0)
		{
			do
			{
				int setIndex = 0;
				sbyte first = *noChars;
				if (first != 0)
				{
					sbyte current = *(In + position);
					sbyte candidate = first;
					while (current != candidate)
					{
						setIndex++;
						candidate = *(noChars + setIndex);
						if (candidate == 0)
						{
							break;
						}
					}
				}
				if (*(noChars + setIndex) == 0)
				{
					break;
				}
				*(In + position) = 0;
				position--;
			}
			while (position >= 0);
		}
		return In;
	}
	internal unsafe static void DestroyHeap(container.cs* heap)
	{
		FreeHeapBlocks((CMyHeapLocal*)heap);
	}
	internal unsafe static void DestroyCu(container.cu* item)
	{
		DestroyCt((container.ct*)item);
	}
	/// <summary>
	/// Resets the target string, whose pointer is at offset 12, to the default held at offset 20.
	/// </summary>
	internal unsafe static void SetWideStringParamDefault(guardxlib.commands.WideStringParam* param)
	{
		CopyWideString((WideString*)(*(int*)((byte*)param + 12)), (WideString*)((byte*)param + 20));
	}
	/// <summary>
	/// Looks up the parameter named by the pointer at offset 8. If it is present, its UTF-8 text is
	/// converted into the target string; if it is absent, the default is assigned. The target is
	/// written in both cases, and the result tells whether the store held the name.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadWideStringParam(guardxlib.commands.WideStringParam* param, guardxlib.CParameterStore* @params)
	{
		// The default is read as the character pointer stored in the first word of the string
		// object at offset 20.
		char* defaultValue = (char*)(*(int*)((byte*)param + 20));
		WideString* target = (WideString*)(*(int*)((byte*)param + 12));
		sbyte* name = (sbyte*)(*(int*)((byte*)param + 8));
		sbyte* text = GetParameter(@params, name);
		bool found;
		if (text == null)
		{
			AssignWideString(target, defaultValue);
			found = false;
		}
		else
		{
			AssignUtf8ToWideString(target, text);
			found = true;
		}
		return found;
	}
	/// <summary>
	/// Stores the name pointer at offset 8, assigns the default into the string object at offset 20
	/// and sets the byte at offset 4 to 1. The target pointer at offset 12 is not set here.
	/// </summary>
	internal unsafe static guardxlib.commands.WideStringParam* ConstructWideStringParam(guardxlib.commands.WideStringParam* param, sbyte* pName, char* defaultValue)
	{
		*((int*)param + 2) = (int)pName;
		AssignWideString((WideString*)((byte*)param + 20), defaultValue);
		*((byte*)param + 4) = 1;
		return param;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GrowVirusActionArray(VirusActionArray* array, uint nGrow)
	{
		// Same growth rule as GrowKnownVirusArray, for 8-byte elements.
		if (nGrow == 0U)
		{
			uint quarterSize = (uint)(*((int*)array + 1) / 4);
			uint growCount = (uint)(*((int*)array + 3));
			nGrow = (growCount > quarterSize) ? growCount : quarterSize;
		}
		guardxlib.commands.guardx.CVirusListActionCommand.Action* newData = (guardxlib.commands.guardx.CVirusListActionCommand.Action*)realloc((void*)(*(int*)array), ((uint)(*((int*)array + 2)) + nGrow) * 8U);
		bool grown;
		if (newData == null)
		{
			grown = false;
		}
		else
		{
			*(int*)array = (int)newData;
			*((int*)array + 2) += (int)nGrow;
			grown = true;
		}
		return grown;
	}
	/// <summary>
	/// Frees the block without per-element cleanup and zeroes count and capacity. The grow step at
	/// offset 12 is kept, so later growth still uses it. A second call finds a null pointer and
	/// only rezeroes the counts.
	/// </summary>
	internal unsafe static void RemoveAllVirusActions(VirusActionArray* array)
	{
		uint data = (uint)(*(int*)array);
		if (data != 0U)
		{
			free((void*)data);
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyVirusActionArray(VirusActionArray* array)
	{
		RemoveAllVirusActions(array);
	}
	/// <summary>
	/// Same as ResizeUIntArray, but held LicenseRef entries are destroyed first through
	/// RemoveAllLicenseRefs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ResizeLicenseRefArray(LicenseRefArray* array, uint nStartCount, uint nGrowCount)
	{
		RemoveAllLicenseRefs(array);
		uint growCount = (nGrowCount > 1U) ? nGrowCount : 1U;
		*(int*)((byte*)array + 12) = (int)growCount;
		*(int*)((byte*)array + 8) = (int)nStartCount;
		if (nStartCount != 0U)
		{
			// Slots are 4-byte pointers and malloc leaves them uninitialised; the count stays 0
			// from RemoveAllLicenseRefs, and that method only visits the first count slots.
			void* buffer = malloc(nStartCount << 2);
			*(int*)array = (int)buffer;
			if (buffer == null)
			{
				*(int*)((byte*)array + 8) = 0;
				*(int*)((byte*)array + 4) = 0;
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// The slot is not cleared; RemoveAllLicenseRefs frees the whole block right after.
	/// </summary>
	internal unsafe static void DeleteLicenseRef(guardxlib.commands.guardxservice.LicenseRef** pa)
	{
		guardxlib.commands.guardxservice.LicenseRef* reference = (guardxlib.commands.guardxservice.LicenseRef*)(*(int*)pa);
		if (reference != null)
		{
			DestroyLicenseRef(reference);
			delete(reference, 40U);
		}
	}
	/// <summary>
	/// Each slot points to a LicenseRef that DeleteLicenseRef destroys and deletes before the block
	/// itself is freed. Count and capacity end at 0 even when no block was held.
	/// </summary>
	internal unsafe static void RemoveAllLicenseRefs(LicenseRefArray* array)
	{
		if (*(int*)array != 0)
		{
			uint index = 0U;
			if (0U < (uint)(*(int*)((byte*)array + 4)))
			{
				do
				{
					// Slot index sits at data + index * 4, and the count is reread on each pass.
					DeleteLicenseRef((guardxlib.commands.guardxservice.LicenseRef**)(*(int*)array + (int)(index * 4U)));
					index += 1U;
				}
				while (index < (uint)(*(int*)((byte*)array + 4)));
			}
			free((void*)(*(int*)array));
			*(int*)array = 0;
		}
		*(int*)((byte*)array + 4) = 0;
		*(int*)((byte*)array + 8) = 0;
	}
	internal unsafe static void DestroyLicenseRefArray(bw* array)
	{
		RemoveAllLicenseRefs((LicenseRefArray*)array);
	}
	/// <summary>
	/// Copies the named parameter, or Default when the store lacks it, into dest, and returns the
	/// pointer stored in dest's first word, so the result points into dest's current buffer.
	/// pDefaultUsed may be null; otherwise it receives true exactly when Default was used.
	/// </summary>
	internal unsafe static sbyte* GetParameterOrDefault(guardxlib.CParameterStore* store, NarrowString* dest, sbyte* pName, sbyte* Default, bool* pDefaultUsed)
	{
		sbyte* text = GetParameter(store, pName);
		sbyte* result;
		bool found;
		if (text == null)
		{
			AssignString(dest, Default);
			found = false;
		}
		else
		{
			AssignString(dest, text);
			found = true;
		}
		if (pDefaultUsed != null)
		{
			int defaultUsed = ((!found) ? 1 : 0);
			*(byte*)pDefaultUsed = (byte)defaultUsed;
		}
		result = (sbyte*)(*(int*)dest);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GrowFileRefArray(FileRefArray* array, uint nGrow)
	{
		// Same growth rule as GrowKnownVirusArray, for 8-byte elements.
		if (nGrow == 0U)
		{
			uint quarterSize = (uint)(*((int*)array + 1) / 4);
			uint growCount = (uint)(*((int*)array + 3));
			nGrow = (growCount > quarterSize) ? growCount : quarterSize;
		}
		guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef* newData = (guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef*)realloc((void*)(*(int*)array), ((uint)(*((int*)array + 2)) + nGrow) * 8U);
		bool grown;
		if (newData == null)
		{
			grown = false;
		}
		else
		{
			*(int*)array = (int)newData;
			*((int*)array + 2) += (int)nGrow;
			grown = true;
		}
		return grown;
	}
	internal unsafe static uint AddFileRef(FileRefArray* array, guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef* NewElement)
	{
		// A full array (count at offset 4 reaching capacity at offset 8) first grows by the
		// default rule. The element is then copied into slot count and its index is returned.
		// Example: count 3 copies to byte 24 of the block, returns 3 and leaves count 4.
		if ((uint)(*((int*)array + 1)) >= (uint)(*((int*)array + 2)))
		{
			GrowFileRefArray(array, 0U);
		}
		CopyFileRef((guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef*)(*((int*)array + 1) * 8 + *(int*)array), NewElement);
		uint index = (uint)(*((int*)array + 1));
		*((int*)array + 1) = (int)index + 1;
		return index;
	}
	/// <summary>
	/// Elements are 8 bytes wide, and each goes to DestroyFileRef first.
	/// </summary>
	internal unsafe static void RemoveAllFileRefs(FileRefArray* array)
	{
		if (*(int*)array != 0)
		{
			uint index = 0U;
			if (0U < (uint)(*((int*)array + 1)))
			{
				do
				{
					DestroyFileRef((guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef*)(*(int*)array + (int)(index * 8U)));
					index += 1U;
				}
				while (index < (uint)(*((int*)array + 1)));
			}
			free((void*)(*(int*)array));
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyFileRefArray(FileRefArray* array)
	{
		RemoveAllFileRefs(array);
	}
	/// <summary>
	/// Parses a decimal string with an optional single leading '+' and no spaces. A leading '-', an
	/// empty digit run, or any non-digit before the terminator returns false with dest unwritten.
	/// Values past 4294967295 wrap modulo 2^32. Example: "+42" skips the sign, builds 4 then 42,
	/// and returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryParseUInt32(sbyte* text, uint* dest)
	{
		sbyte ch = *text;
		if (ch == 45)
		{
			return false;
		}
		if (ch == 43)
		{
			text++;
		}
		ch = *text;
		if (ch >= 48 && ch <= 57)
		{
			uint value = 0U;
			while (ch != 0)
			{
				if (ch < 48 || ch > 57)
				{
					return false;
				}
				// ch - 48 is the digit value; for example '7' (55) adds 7.
				value = (uint)ch + value * 10U - 48U;
				text++;
				ch = *text;
			}
			*dest = value;
			return true;
		}
		return false;
	}
	/// <summary>
	/// The name pointer is at offset 8, the target pointer at 12 and the default at 20. A missing
	/// name writes the default and returns false. A present but unparseable value also returns
	/// false but leaves the target as it was, since TryParseUInt32 writes only on success.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadUIntParam(guardxlib.commands.bp* param, guardxlib.CParameterStore* @params)
	{
		uint* target = (uint*)(*((int*)param + 3));
		uint defaultValue = (uint)(*((int*)param + 5));
		sbyte* name = (sbyte*)(*((int*)param + 2));
		sbyte* text = GetParameter(@params, name);
		byte parsed;
		if (text == null)
		{
			*target = defaultValue;
			parsed = 0;
		}
		else
		{
			parsed = (byte)(TryParseUInt32(text, target) ? 1 : 0);
		}
		return parsed != 0;
	}
	/// <summary>
	/// Copies source into a fresh 608-byte block. If CopyAddLicenseCommand throws, the finally
	/// block frees it, so the size given to delete must match the one given to new. Returns null
	/// when allocation fails.
	/// </summary>
	internal unsafe static guardxlib.commands.guardx.CAddLicenseCommand2* CloneAddLicenseCommand(guardxlib.commands.guardx.CAddLicenseCommand2* source, [MarshalAs(UnmanagedType.U1)] bool fGenerateNewId)
	{
		guardxlib.commands.guardx.CAddLicenseCommand2* memory = (guardxlib.commands.guardx.CAddLicenseCommand2*)@new(608U);
		bool constructed = false;
		guardxlib.commands.guardx.CAddLicenseCommand2* result;
		try
		{
			if (memory != null)
			{
				result = CopyAddLicenseCommand(memory, source, fGenerateNewId);
				constructed = true;
			}
			else
			{
				// Without memory the result is null, and setting constructed keeps the finally
				// block from calling delete on a null block.
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 608U);
			}
		}
		return result;
	}
	/// <summary>
	/// Clears the string list at offset 440 first, so entries from an earlier read are dropped
	/// before reading. The header is read with ReadCommandData and, only if that succeeds, the list
	/// is read from the stream at offset 28 of in; true requires both.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetConfigFileReadData(guardxlib.commands.guardx.CGetConfigFileCommand* command, GuardxPipe* @in)
	{
		ClearStringList((container.StringList*)(*(int*)((byte*)command + 440)));
		bool result = false;
		if (ReadCommandData((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in))
		{
			container.StringList* daveStringList = (container.StringList*)(*(int*)((byte*)command + 440));
			if (ReadStringList((CMyStream*)((byte*)@in + 28), daveStringList))
			{
				result = true;
			}
		}
		return result;
	}
	/// <summary>
	/// Walks the linked list whose head pointer is at offset 84. Each node's first word is the next
	/// pointer, and its text starts at byte 8 and is read as UTF-8. Items keep list order, and an
	/// empty list gives an empty List.
	/// </summary>
	internal unsafe static List<string> GetStringListItems(container.StringList* daveStringList)
	{
		List<string> list = new List<string>();
		NODE* node = (NODE*)(*(int*)((byte*)daveStringList + 84));
		if (node != null)
		{
			do
			{
				list.Add(Utf8ToString((sbyte*)node + 8));
				node = (NODE*)(*(int*)node);
			}
			while (node != null);
		}
		return list;
	}
	/// <summary>
	/// Builds a new node in target from each text of l, in l's order, and links it onto target
	/// through AppendNode; the nodes of l are only read.
	/// </summary>
	internal unsafe static void AppendStringList(container.StringList* target, container.StringList* l)
	{
		NODE* node = (NODE*)(*(int*)((byte*)l + 84));
		if (node != null)
		{
			do
			{
				sbyte* text = (sbyte*)node + 8;
				node = (NODE*)(*(int*)node);
				AppendNode((container.NodeList*)target, AllocateNode(target, text, uint.MaxValue));
			}
			while (node != null);
		}
	}
	/// <summary>
	/// Same pattern as CloneAddLicenseCommand with a 596-byte block.
	/// </summary>
	internal unsafe static guardxlib.commands.guardx.CStartScanCommand2* CloneStartScanCommand(guardxlib.commands.guardx.CStartScanCommand2* source, [MarshalAs(UnmanagedType.U1)] bool fGenerateNewId)
	{
		guardxlib.commands.guardx.CStartScanCommand2* memory = (guardxlib.commands.guardx.CStartScanCommand2*)@new(596U);
		bool constructed = false;
		guardxlib.commands.guardx.CStartScanCommand2* result;
		try
		{
			if (memory != null)
			{
				result = CopyStartScanCommand(memory, source, fGenerateNewId);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 596U);
			}
		}
		return result;
	}
	/// <summary>
	/// Empties the list whose pointer is at offset 8.
	/// </summary>
	internal unsafe static void DestroyStringListParam(guardxlib.commands.CStringListParam* param)
	{
		ClearStringList((container.StringList*)(*(int*)((byte*)param + 8)));
	}
	/// <summary>
	/// Registers the binary parameter at offset 432 with the command, then adds two progress
	/// messages to the return-message table at offset 52, both under ContinueProcessing.
	/// </summary>
	internal unsafe static void InitGetSupportfileCommand(guardxlib.commands.guardxservice.CGetSupportfileCommand* command)
	{
		SetBinaryParam((guardxlib.commands.internal_.CGuardxPipeCommand*)command, (guardxlib.commands.CBinaryParam*)((byte*)command + 432));
		guardxlib.commands.CReturnMessages* messages = (guardxlib.commands.CReturnMessages*)((byte*)command + 52);
		AddReturnMessage(messages, guardxlib.commands.StdReturnValue.ContinueProcessing, guardxlib.i18n.StringId._GuardXService_GetSupportfilesCommand_progressCompressing);
		AddReturnMessage(messages, guardxlib.commands.StdReturnValue.ContinueProcessing, guardxlib.i18n.StringId._GuardXService_GetSupportfilesCommand_progressCreating);
	}
	/// <summary>
	/// Same as LoadUIntParam, with TryParseInt32 parsing into the permission value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadPermissionParam(guardxlib.commands.PermissionParam* param, guardxlib.CParameterStore* @params)
	{
		guardxlib.commands.guardxservice.EPERMISSION* target = (guardxlib.commands.guardxservice.EPERMISSION*)(*((int*)param + 3));
		uint defaultValue = (uint)(*((int*)param + 5));
		sbyte* name = (sbyte*)(*((int*)param + 2));
		sbyte* text = GetParameter(@params, name);
		byte parsed;
		if (text == null)
		{
			*(int*)target = (int)defaultValue;
			parsed = 0;
		}
		else
		{
			parsed = (byte)(TryParseInt32(text, (int*)target) ? 1 : 0);
		}
		return parsed != 0;
	}
	/// <summary>
	/// Same rules as TryParseUInt32 for ulong, wrapping modulo 2^64.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryParseUInt64(sbyte* text, ulong* dest)
	{
		sbyte ch = *text;
		if (ch == 45)
		{
			return false;
		}
		if (ch == 43)
		{
			text++;
		}
		ch = *text;
		if (ch >= 48 && ch <= 57)
		{
			ulong value = 0UL;
			while (ch != 0)
			{
				if (ch < 48 || ch > 57)
				{
					return false;
				}
				value = (ulong)((long)(ch - 48)) + value * 10UL;
				text++;
				ch = *text;
			}
			*dest = value;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Same layout steps as ConstructWideStringParam, with the 8-byte default stored at offset 24.
	/// </summary>
	internal unsafe static guardxlib.commands.UInt64Param* ConstructUInt64Param(guardxlib.commands.UInt64Param* param, sbyte* pName, ulong defaultValue)
	{
		*((int*)param + 2) = (int)pName;
		*(long*)((byte*)param + 24) = (long)defaultValue;
		*((byte*)param + 4) = 1;
		return param;
	}
	/// <summary>
	/// Same steps as ResizeUIntArray, with the array emptied first through RemoveAllEl.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ResizeElArray(el* array, uint nStartCount, uint nGrowCount)
	{
		RemoveAllEl(array);
		uint growCount = (nGrowCount > 1U) ? nGrowCount : 1U;
		*(int*)((byte*)array + 12) = (int)growCount;
		*(int*)((byte*)array + 8) = (int)nStartCount;
		if (nStartCount != 0U)
		{
			void* buffer = malloc(nStartCount << 2);
			*(int*)array = (int)buffer;
			if (buffer == null)
			{
				*(int*)((byte*)array + 8) = 0;
				*(int*)((byte*)array + 4) = 0;
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Same as RemoveAllVirusActions: frees the block without per-element cleanup, zeroes count and
	/// capacity, and keeps the grow step.
	/// </summary>
	internal unsafe static void RemoveAllEg(eg* array)
	{
		uint data = (uint)(*(int*)array);
		if (data != 0U)
		{
			free((void*)data);
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyEgArray(eg* array)
	{
		RemoveAllEg(array);
	}
	/// <summary>
	/// Same as RemoveAllEg.
	/// </summary>
	internal unsafe static void RemoveAllEi(ei* array)
	{
		uint data = (uint)(*(int*)array);
		if (data != 0U)
		{
			free((void*)data);
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyEiArray(ei* array)
	{
		RemoveAllEi(array);
	}
	/// <summary>
	/// Same as RemoveAllEg.
	/// </summary>
	internal unsafe static void RemoveAllEl(el* array)
	{
		uint data = (uint)(*(int*)array);
		if (data != 0U)
		{
			free((void*)data);
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyElArray(el* array)
	{
		RemoveAllEl(array);
	}
	/// <summary>
	/// Same pattern as CloneAddLicenseCommand with a 452-byte block.
	/// </summary>
	internal unsafe static guardxlib.commands.guardx.CCleanBadlistCommand* CloneCleanBadlistCommand(guardxlib.commands.guardx.CCleanBadlistCommand* source, [MarshalAs(UnmanagedType.U1)] bool fGenerateNewId)
	{
		guardxlib.commands.guardx.CCleanBadlistCommand* memory = (guardxlib.commands.guardx.CCleanBadlistCommand*)@new(452U);
		bool constructed = false;
		guardxlib.commands.guardx.CCleanBadlistCommand* result;
		try
		{
			if (memory != null)
			{
				result = CopyCleanBadlistCommand(memory, source, fGenerateNewId);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 452U);
			}
		}
		return result;
	}
	/// <summary>
	/// Copies the 4-byte value at offset 16 of in into offset 432 of command before SendPipeCommand
	/// runs, so the command carries it when sent.
	/// </summary>
	internal unsafe static void SendEsCommand(guardxlib.commands.es* command, GuardxPipe* @in, GuardxPipe* @out, guardxlib.CGuardxSessionContext* context)
	{
		*(int*)((byte*)command + 432) = *(int*)((byte*)@in + 16);
		SendPipeCommand((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in, @out, context);
	}
	/// <summary>
	/// Same copy as SendEsCommand, made before ExecutePipeCommand.
	/// </summary>
	internal unsafe static void ExecuteEsCommand(guardxlib.commands.es* command, GuardxPipe* @in, GuardxPipe* @out, guardxlib.CGuardxSessionContext* context)
	{
		*(int*)((byte*)command + 432) = *(int*)((byte*)@in + 16);
		ExecutePipeCommand((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in, @out, context);
	}
	/// <summary>
	/// Same pattern as CloneAddLicenseCommand with a 456-byte block.
	/// </summary>
	internal unsafe static guardxlib.commands.guardx.CCleanSystemCommand* CloneCleanSystemCommand(guardxlib.commands.guardx.CCleanSystemCommand* source, [MarshalAs(UnmanagedType.U1)] bool fGenerateNewId)
	{
		guardxlib.commands.guardx.CCleanSystemCommand* memory = (guardxlib.commands.guardx.CCleanSystemCommand*)@new(456U);
		bool constructed = false;
		guardxlib.commands.guardx.CCleanSystemCommand* result;
		try
		{
			if (memory != null)
			{
				result = CopyCleanSystemCommand(memory, source, fGenerateNewId);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 456U);
			}
		}
		return result;
	}
	/// <summary>
	/// Narrow-string counterpart of ConstructWideStringParam: the name goes to offset 8, the
	/// default is assigned into the string object at offset 20, and byte 4 is set to 1.
	/// </summary>
	internal unsafe static guardxlib.commands.StringParam* ConstructStringParam(guardxlib.commands.StringParam* param, sbyte* pName, sbyte* defaultValue)
	{
		*((int*)param + 2) = (int)pName;
		AssignString((NarrowString*)((byte*)param + 20), defaultValue);
		*((byte*)param + 4) = 1;
		return param;
	}
	/// <summary>
	/// Returns a pointer into Path just past the last '\', '/' or ':', or Path itself when none
	/// occurs or Path is empty; nothing is modified. Example: "C:\dir\a.txt" returns a pointer to
	/// "a.txt", and a trailing separator gives a pointer to the terminator.
	/// </summary>
	internal unsafe static sbyte* FindFileName(sbyte* Path)
	{
		sbyte* end = Path;
		while (*end != 0)
		{
			end++;
		}
		uint length = (uint)(end - Path);
		if (length != 0U)
		{
			// Starting one before Path lets length index the character just before the returned
			// position.
			sbyte* before = Path - 1;
			do
			{
				// 92, 47 and 58 are '\', '/' and ':'.
				sbyte ch = *(before + length);
				if (ch == 92 || ch == 47 || ch == 58)
				{
					break;
				}
				length -= 1U;
			}
			while (length != 0U);
		}
		return Path + length;
	}
	/// <summary>
	/// Cuts Path in place at its last '\' or at its last '/' not preceded by a space or tab, and
	/// returns Path. With bAfter the separator is kept; otherwise it is cut too. With no such
	/// separator Path is unchanged. Example: "a\b.txt" becomes "a\" with bAfter and "a" without.
	/// </summary>
	internal unsafe static sbyte* StripFileName(sbyte* Path, [MarshalAs(UnmanagedType.U1)] bool bAfter)
	{
		sbyte* end = Path;
		while (*end != 0)
		{
			end++;
		}
		uint length = (uint)(end - Path);
		if (length != 0U)
		{
			bool found = false;
			do
			{
				// The scan starts on the terminator and stops at index 1, so a separator at index
				// 0 is never found.
				sbyte ch = *(Path + length);
				if (ch == 92)
				{
					found = true;
					break;
				}
				if (ch == 47)
				{
					sbyte previous = *(Path + length - 1);
					if (previous != 32 && previous != 9)
					{
						found = true;
						break;
					}
				}
				length -= 1U;
			}
			while (length != 0U);
			if (found)
			{
				if (bAfter)
				{
					*(Path + length + 1) = 0;
				}
				else
				{
					*(Path + length) = 0;
				}
			}
		}
		return Path;
	}
	/// <summary>
	/// Reads one code point from at most l UTF-8 bytes at s. Returns 0 at a NUL byte or when the
	/// sequence needs more bytes than l, and the byte count for a valid sequence. An invalid lead
	/// or continuation byte gives *uc = 0 and a result of 1, so a caller can skip one byte and
	/// resync.
	/// </summary>
	internal unsafe static uint DecodeUtf8(uint* uc, byte* s, uint l)
	{
		uint lead = (uint)(*s);
		*uc = lead;
		uint result;
		if (lead == 0U)
		{
			result = 0U;
		}
		else
		{
			if (lead < 128U)
			{
				result = 1U;
			}
			else
			{
				// Leads 0x80–0xC1 are continuation bytes or would encode values below 0x80 in two
				// bytes, so they are rejected.
				if (lead < 194U)
				{
					*uc = 0U;
					result = 1U;
				}
				else
				{
					if (lead < 224U)
					{
						if (l < 2U)
						{
							*uc = 0U;
							result = 0U;
						}
						else
						{
							byte second = *(s + 1);
							if ((second & 192) != 128)
							{
								*uc = 0U;
								result = 1U;
							}
							else
							{
								*uc = (uint)((second & 63) | (((int)lead & 31) << 6));
								result = 2U;
							}
						}
					}
					else
					{
						if (lead < 240U)
						{
							if (l < 3U)
							{
								*uc = 0U;
								result = 0U;
							}
							else
							{
								byte second = *(s + 1);
								if ((second & 192) == 128)
								{
									byte third = *(s + 2);
									if ((third & 192) == 128)
									{
										*uc = (uint)(((second & 63) + ((int)lead & 15) * 64) * 64 + (third & 63));
										result = 3U;
										return result;
									}
								}
								*uc = 0U;
								result = 1U;
							}
						}
						else
						{
							// Leads 0xF5 and up would exceed 0x10FFFF and fall to the invalid
							// case.
							if (lead <= 244U)
							{
								if (l < 4U)
								{
									*uc = 0U;
									result = 0U;
									return result;
								}
								byte second = *(s + 1);
								if ((second & 192) == 128)
								{
									byte third = *(s + 2);
									if ((third & 192) == 128)
									{
										byte fourth = *(s + 3);
										if ((fourth & 192) == 128)
										{
											*uc = (uint)((((second & 63) + ((int)lead & 7) * 64) * 64 + (third & 63)) * 64 + (fourth & 63));
											result = 4U;
											return result;
										}
									}
								}
							}
							*uc = 0U;
							result = 1U;
						}
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Writes uc as one or two UTF-16 units to d and returns the unit count. 0 and values above
	/// 0x10FFFF write nothing and return 0.
	/// </summary>
	internal unsafe static uint EncodeUtf16(uint uc, ushort* d)
	{
		uint result;
		if (uc == 0U)
		{
			result = 0U;
		}
		else
		{
			if (uc < 65536U)
			{
				*d = (ushort)uc;
				result = 1U;
			}
			else
			{
				if (uc <= 1114111U)
				{
					// Example: 0x1F600 minus 0x10000 is 62976; its top ten bits, 61, give 0xD83D,
					// and its low ten bits, 512, give 0xDE00.
					uc -= 65536U;
					*d = (ushort)((uc >> 10 & 1023U) | 55296U);
					*(d + 1) = (ushort)((uc & 1023U) | 56320U);
					result = 2U;
				}
				else
				{
					result = 0U;
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Same as RemoveAllVirusActions.
	/// </summary>
	internal unsafe static void RemoveAllKnownViruses(KnownVirusArray* array)
	{
		uint data = (uint)(*(int*)array);
		if (data != 0U)
		{
			free((void*)data);
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyKnownVirusArray(KnownVirusArray* array)
	{
		RemoveAllKnownViruses(array);
	}
	/// <summary>
	/// Elements are 52 bytes wide, and each is passed to DestroyEyElement before the block is freed.
	/// </summary>
	internal unsafe static void RemoveAllEy(ey* array)
	{
		if (*(int*)array != 0)
		{
			uint index = 0U;
			if (0U < (uint)(*((int*)array + 1)))
			{
				int offset = 0;
				do
				{
					// The element address is passed as an int, and offset advances 52 bytes with
					// each index.
					DestroyEyElement(offset + *(int*)array);
					index += 1U;
					offset += 52;
				}
				while (index < (uint)(*((int*)array + 1)));
			}
			free((void*)(*(int*)array));
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyEyArray(ey* array)
	{
		RemoveAllEy(array);
	}
	/// <summary>
	/// Empties the array stored inline at byte 8 of param, freeing its block.
	/// </summary>
	internal unsafe static void DestroyUIntListParam(guardxlib.commands.bm* param)
	{
		RemoveAllUInts((bn*)((byte*)param + 8));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool dom(sbyte* text, uint* dest)
	{
		sbyte ch = *text;
		if (ch == 45)
		{
			return false;
		}
		if (ch == 43)
		{
			text++;
		}
		ch = *text;
		if (ch >= 48 && ch <= 57)
		{
			uint value = 0U;
			while (ch != 0)
			{
				if (ch < 48 || ch > 57)
				{
					return false;
				}
				value = (uint)ch + value * 10U - 48U;
				text++;
				ch = *text;
			}
			*dest = value;
			return true;
		}
		return false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GrowUIntArray(bn* array, uint nGrow)
	{
		// Same growth rule as GrowKnownVirusArray, for 4-byte elements.
		if (nGrow == 0U)
		{
			uint quarterSize = (uint)(*((int*)array + 1) / 4);
			uint growCount = (uint)(*((int*)array + 3));
			nGrow = (growCount > quarterSize) ? growCount : quarterSize;
		}
		// The realloc size is the new capacity times 4; for example, capacity 10 grown by 5 asks
		// for 60 bytes.
		uint* newData = (uint*)realloc((void*)(*(int*)array), ((uint)(*((int*)array + 2)) + nGrow) * 4U);
		bool grown;
		if (newData == null)
		{
			grown = false;
		}
		else
		{
			*(int*)array = (int)newData;
			*((int*)array + 2) += (int)nGrow;
			grown = true;
		}
		return grown;
	}
	/// <summary>
	/// Same as RemoveAllVirusActions: frees the block without element cleanup and keeps the grow
	/// step at offset 12.
	/// </summary>
	internal unsafe static void RemoveAllUInts(bn* array)
	{
		uint data = (uint)(*(int*)array);
		if (data != 0U)
		{
			free((void*)data);
			*(int*)array = 0;
		}
		*((int*)array + 1) = 0;
		*((int*)array + 2) = 0;
	}
	internal unsafe static void DestroyUIntArray(bn* array)
	{
		RemoveAllUInts(array);
	}
}
