// Stand-in for the Windows calls that Module1 makes: the file calls (on .NET's file API, with
// Windows' rule that a read-only file is not deleted until its attributes are reset) and
// PostMessageA, which queues each message in PostedMessages for the window's side to read.
using System.Collections.Concurrent;
using System.IO;

internal partial class Module1
{
    internal static readonly ConcurrentQueue<(uint hwnd, uint msg, uint wParam, int lParam)> PostedMessages = new ConcurrentQueue<(uint, uint, uint, int)>();

    private static readonly ConcurrentDictionary<nint, FileStream> openFiles = new ConcurrentDictionary<nint, FileStream>();
    private static int lastHandle;
    [System.ThreadStatic]
    private static uint lastError;

    internal static uint GetLastError()
    {
        return lastError;
    }


    /// <summary>
    /// Opens an existing file for reading, as AddFileLines asks; -1 when it cannot be opened.
    /// </summary>
    internal static unsafe void* CreateFileA(sbyte* fileName, uint desiredAccess, uint shareMode, void* securityAttributes, uint creationDisposition, uint flagsAndAttributes, int templateFile)
    {
        // The access, share, disposition and flag arguments are ignored: this stub always opens an
        // existing file read-only, and any IOException, even a sharing violation, sets error 2,
        // where Windows reports the specific error.
        try
        {
            nint handle = System.Threading.Interlocked.Increment(ref lastHandle);
            openFiles[handle] = new FileStream(Utf8ToString(fileName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return (void*)handle;
        }
        catch (IOException)
        {
            lastError = 2U;
        }
        catch (System.UnauthorizedAccessException)
        {
            lastError = 5U;
        }
        return (void*)-1;
    }

    internal static unsafe uint GetFileSize(void* file, uint* fileSizeHigh)
    {
        long length = openFiles[(nint)file].Length;
        if (fileSizeHigh != null)
        {
            *fileSizeHigh = (uint)(length >> 32);
        }
        return (uint)length;
    }

    /// <summary>
    /// Always returns 1 and ignores overlapped; an unknown handle throws here, where Windows
    /// returns 0.
    /// </summary>
    internal static unsafe int ReadFile(void* file, void* buffer, uint numberOfBytesToRead, uint* numberOfBytesRead, void* overlapped)
    {
        *numberOfBytesRead = (uint)openFiles[(nint)file].Read(new System.Span<byte>(buffer, (int)numberOfBytesToRead));
        return 1;
    }

    internal static unsafe int CloseHandle(void* handle)
    {
        if (!openFiles.TryRemove((nint)handle, out FileStream stream))
        {
            return 0;
        }
        stream.Dispose();
        return 1;
    }

    internal static unsafe int DeleteFileA(sbyte* fileName)
    {
        string path = Utf8ToString(fileName);
        if (!File.Exists(path))
        {
            lastError = 2U;
            return 0;
        }
        if ((File.GetAttributes(path) & FileAttributes.ReadOnly) != 0)
        {
            lastError = 5U;
            return 0;
        }
        File.Delete(path);
        return 1;
    }

    internal static unsafe int SetFileAttributesA(sbyte* fileName, uint fileAttributes)
    {
        string path = Utf8ToString(fileName);
        if (!File.Exists(path))
        {
            lastError = 2U;
            return 0;
        }
        File.SetAttributes(path, fileAttributes == 0U ? FileAttributes.Normal : (FileAttributes)fileAttributes);
        return 1;
    }

    /// <summary>
    /// Never fails, even for a window that does not exist, unlike Windows.
    /// </summary>
    internal static int PostMessageA(uint hWnd, uint msg, uint wParam, int lParam)
    {
        PostedMessages.Enqueue((hWnd, msg, wParam, lParam));
        return 1;
    }
}
