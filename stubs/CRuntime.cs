// Stand-in for the C runtime that Module1 calls: malloc, realloc, free, operator new and delete,
// memmove and strchr. Module1 stores every pointer as a 32-bit int, so every block comes from one
// region reserved below 2 GiB with libc's mmap; freed blocks are kept on a list and reused.
using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("libc", EntryPoint = "mmap")]
    private static extern nint MapMemory(nint address, nuint length, int protection, int flags, int fd, nint offset);

    [DllImport("libc", EntryPoint = "munmap")]
    private static extern int UnmapMemory(nint address, nuint length);

    private const uint HeapSize = 256U << 20;
    private static readonly object heapLock = new object();
    private static readonly unsafe byte* heapBase = ReserveHeap();
    private static uint heapUsed;
    // Freed blocks, newest first. Each block is preceded by 8 bytes: its capacity, then (while it
    // is free) the address of the next free block's header.
    private static unsafe uint* freeBlocks;

    private static unsafe byte* ReserveHeap()
    {
        // PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE,
        // the same numbers on x86-64 and Arm64.
        for (nint hint = 0x10000000; hint + HeapSize <= 0x80000000L; hint += 0x10000000)
        {
            nint region = MapMemory(hint, HeapSize, 3, 0x02 | 0x20 | 0x4000 | 0x100000, -1, 0);
            if (region != -1 && region + HeapSize <= 0x80000000L)
            {
                return (byte*)region;
            }
            if (region != -1)
            {
                UnmapMemory(region, HeapSize);
            }
        }
        throw new System.OutOfMemoryException("no address range below 2 GiB is free for the heap");
    }

    internal static unsafe void* malloc(uint size)
    {
        if (size > HeapSize)
        {
            return null;
        }
        uint capacity = size == 0U ? 8U : size + 7U & ~7U;
        lock (heapLock)
        {
            uint* previous = null;
            for (uint* header = freeBlocks; header != null; previous = header, header = (uint*)header[1])
            {
                if (*header >= capacity)
                {
                    if (previous == null)
                    {
                        freeBlocks = (uint*)header[1];
                    }
                    else
                    {
                        previous[1] = header[1];
                    }
                    return header + 2;
                }
            }
            if (capacity > HeapSize - 8U - heapUsed)
            {
                return null;
            }
            uint* block = (uint*)(heapBase + heapUsed);
            *block = capacity;
            heapUsed += capacity + 8U;
            return block + 2;
        }
    }

    internal static unsafe void free(void* block)
    {
        if (block != null)
        {
            uint* header = (uint*)block - 2;
            lock (heapLock)
            {
                header[1] = (uint)freeBlocks;
                freeBlocks = header;
            }
        }
    }

    internal static unsafe void free(int block)
    {
        free((void*)block);
    }

    internal static unsafe void free(uint block)
    {
        free((void*)block);
    }

    internal static unsafe void* realloc(void* block, uint size)
    {
        if (block != null && *((uint*)block - 2) >= size)
        {
            return block;
        }
        void* grown = malloc(size);
        if (grown != null && block != null)
        {
            memmove(grown, block, *((uint*)block - 2));
            free(block);
        }
        return grown;
    }

    internal static unsafe void* realloc(int block, uint size)
    {
        return realloc((void*)block, size);
    }

    internal static unsafe void* @new(ulong size)
    {
        return malloc((uint)size);
    }

    internal static unsafe void delete(void* block, ulong size)
    {
        free(block);
    }

    internal static unsafe void* memmove(void* dest, void* src, uint count)
    {
        System.Buffer.MemoryCopy(src, dest, count, count);
        return dest;
    }

    internal static unsafe sbyte* strchr(sbyte* text, int ch)
    {
        for (; *text != (sbyte)ch; text++)
        {
            if (*text == 0)
            {
                return null;
            }
        }
        return text;
    }
}
