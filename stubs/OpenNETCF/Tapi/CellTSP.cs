// Stand-in for the cellular parts of OpenNETCF.Tapi of the Smart Device Framework: the TAPI
// structures that the cellular service provider fills, and its calls. This host has no phone
// line, so the calls throw TapiException. The structures keep the TAPI layout: a buffer whose
// first four bytes hold its total size and whose strings are UTF-16 text found by a
// size-and-offset pair of 32-bit numbers.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OpenNETCF.Tapi
{
    public static class CellTSP
    {
        public static int lineGetCurrentOperator(IntPtr hLine, byte[] lpOperator)
        {
            throw new TapiException("TAPI: no phone line on this host");
        }

        public static int lineGetGeneralInfo(IntPtr hLine, byte[] lpLineGeneralInfo)
        {
            throw new TapiException("TAPI: no phone line on this host");
        }
    }

    public class LINEDEVCAPS
    {
        private readonly byte[] data;

        public LINEDEVCAPS(int size)
        {
            data = new byte[size];
        }

        public void Store()
        {
            BitConverter.GetBytes(data.Length).CopyTo(data, 0);
        }

        // dwProviderInfoSize and dwProviderInfoOffset.
        public string ProviderName
        {
            get { return ByteCopy.ReadString(data, 12); }
        }
    }

    public class LINEGENERALINFO
    {
        public LINEGENERALINFO(int size)
        {
            Data = new byte[size];
        }

        public byte[] Data { get; private set; }

        public string Manufacturer { get; private set; }

        public string Model { get; private set; }

        public string Revision { get; private set; }

        public void Store()
        {
            BitConverter.GetBytes(Data.Length).CopyTo(Data, 0);
        }

        public void Load()
        {
            Manufacturer = ByteCopy.ReadString(Data, 12);
            Model = ByteCopy.ReadString(Data, 20);
            Revision = ByteCopy.ReadString(Data, 28);
        }
    }

    // The current network operator; src/ reads none of its fields.
    [StructLayout(LayoutKind.Sequential)]
    public class LINEOPERATOR
    {
        public int SizeOf
        {
            get { return Marshal.SizeOf(this); }
        }
    }

    public static class ByteCopy
    {
        public static void ByteArrayToStruct(byte[] data, object target)
        {
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                Marshal.PtrToStructure(handle.AddrOfPinnedObject(), target);
            }
            finally
            {
                handle.Free();
            }
        }

        internal static string ReadString(byte[] data, int at)
        {
            int size = BitConverter.ToInt32(data, at);
            int offset = BitConverter.ToInt32(data, at + 4);
            return Encoding.Unicode.GetString(data, offset, size).TrimEnd('\0');
        }
    }
}
