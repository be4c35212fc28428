using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace mguardxlib.Tests
{
    /// <summary>
    /// Blocks, texts, lists and pipes for the tests, all from the library's own heap: the code
    /// stores every pointer as a 32-bit int.
    /// </summary>
    internal static unsafe class Native
    {
        public static byte* Block(uint size)
        {
            byte* block = (byte*)Module1.malloc(size);
            new Span<byte>(block, (int)size).Clear();
            return block;
        }

        public static sbyte* Text(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text + "\0");
            byte* block = Block((uint)bytes.Length);
            bytes.CopyTo(new Span<byte>(block, bytes.Length));
            return (sbyte*)block;
        }

        public static string Read(void* text) => Marshal.PtrToStringUTF8((nint)text);

        public static ref int Int(void* block, int offset) => ref *(int*)((byte*)block + offset);

        public static container.StringList* List(params string[] lines)
        {
            container.StringList* list = (container.StringList*)Block(96);
            foreach (string line in lines)
            {
                Module1.AppendNode((container.NodeList*)list, Module1.AllocateNode(list, Text(line), uint.MaxValue));
            }
            return list;
        }

        public static string[] Lines(container.StringList* list) => Module1.GetStringListItems(list).ToArray();

        /// <summary>
        /// The wire form of ints (little-endian), strings (NUL-terminated) and raw bytes.
        /// </summary>
        public static byte[] Wire(params object[] parts)
        {
            List<byte> bytes = new List<byte>();
            foreach (object part in parts)
            {
                bytes.AddRange(part switch
                {
                    int value => BitConverter.GetBytes(value),
                    string text => Encoding.UTF8.GetBytes(text + "\0"),
                    _ => (byte[])part,
                });
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// A pipe whose stream holds bytes, read from the start.
        /// </summary>
        public static GuardxPipe* Pipe(byte[] bytes = null)
        {
            bytes ??= Array.Empty<byte>();
            byte* pipe = Block(44);
            byte* data = Block((uint)bytes.Length);
            bytes.CopyTo(new Span<byte>(data, bytes.Length));
            Int(pipe, 28) = (int)data;
            Int(pipe, 32) = bytes.Length;
            Int(pipe, 36) = bytes.Length;
            return (GuardxPipe*)pipe;
        }

        /// <summary>
        /// What was written to the pipe's stream.
        /// </summary>
        public static byte[] Written(GuardxPipe* pipe) => new Span<byte>((void*)Int(pipe, 28), Int(pipe, 32)).ToArray();
    }
}
