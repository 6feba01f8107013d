/*
 * Lets managed code pass a block of x86 registers to a driver opened by the name "INT1:" through
 * coredll.dll and read the driver's answer back. Open_Int15dl stores the handle in the shared
 * static hDevice, which Int15 and Close_Int15dl then use, so Open_Int15dl must succeed before any
 * Int15 call.
 */
using System;
using System.Runtime.InteropServices;

namespace Velrelin
{
	public class I15_functions
	{
		// The x86 registers passed to and returned by the BIOS's Int15 call.
		[StructLayout(LayoutKind.Explicit)]
		public struct TRegisters
		{
			/// <summary>
			/// Fields at the same offset overlay each other, so on little-endian x86 al is the low
			/// byte of ax, bl and bh are the halves of bx, and cl and ch the halves of cx.
			/// </summary>
			[FieldOffset(0)] public ushort ax;
			[FieldOffset(0)] public byte al;
			[FieldOffset(2)] public ushort bx;
			[FieldOffset(2)] public byte bl;
			[FieldOffset(3)] public byte bh;
			[FieldOffset(4)] public ushort cx;
			[FieldOffset(4)] public byte cl;
			[FieldOffset(5)] public byte ch;
			[FieldOffset(6)] public ushort dx;
			[FieldOffset(8)] public ushort di;
		}

		// CTL_CODE(FILE_DEVICE_UNKNOWN, 0x800, METHOD_BUFFERED, FILE_ANY_ACCESS)
		const uint IOCTL_INT15 = 0x222000;
		const uint GENERIC_READ = 0x80000000;
		const uint GENERIC_WRITE = 0x40000000;
		const uint OPEN_EXISTING = 3;

		/// <summary>
		/// -1 is the value CreateFile returns on failure, so the handle reads as not open until
		/// Open_Int15dl succeeds.
		/// </summary>
		public static IntPtr hDevice = new IntPtr(-1);

		[DllImport("coredll.dll", CharSet = CharSet.Unicode)]
		static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

		[DllImport("coredll.dll")]
		static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, int nInBufferSize, IntPtr lpOutBuffer, int nOutBufferSize, out int lpBytesReturned, IntPtr lpOverlapped);

		[DllImport("coredll.dll")]
		static extern bool CloseHandle(IntPtr hObject);

		[DllImport("coredll.dll")]
		public static extern void Sleep(int dwMilliseconds);

		public static bool Open_Int15dl()
		{
			// Share mode 0 asks for exclusive access, and OPEN_EXISTING fails rather than create
			// anything when the driver isn't there.
			hDevice = CreateFile("INT1:", GENERIC_READ | GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
			return hDevice != new IntPtr(-1);
		}

		public static void Close_Int15dl()
		{
			// hDevice keeps the closed handle's value, so later Int15 calls fail, as the closing
			// test checks.
			CloseHandle(hDevice);
		}

		// The registers at regs are both the request and, when the call succeeds, the BIOS's answer.
		public static bool Int15(IntPtr regs)
		{
			int size = Marshal.SizeOf(typeof(TRegisters));
			int returned;
			// One buffer is both input and output, so the driver overwrites the request in place;
			// the byte count returned is ignored.
			return DeviceIoControl(hDevice, IOCTL_INT15, regs, size, regs, size, out returned, IntPtr.Zero);
		}
	}
}
