/*
 * Binds iecore.dll functions that build a native stream from five managed callbacks (write, read,
 * seek, get length, set length) and release it; CreateTIEXStream returns the ulong handle that
 * DestroyTIEXStream takes.
 */
using System;
using System.Runtime.InteropServices;

namespace RenviTra.IEvolution
{
	internal class TIEXStreamContainer
	{
		internal delegate void StreamWriteCallBack(IntPtr buffer,int bytecount);
		internal delegate int StreamReadCallBack(IntPtr buffer,int bytecount);
		internal delegate int StreamSeekCallBack(int offset,int origin);
		internal delegate int StreamGetLengthCallBack();
		internal delegate void StreamSetLengthCallBack(int length);

		/// <summary>
		/// If native code keeps these callbacks, callers must hold references to the delegate
		/// instances until destruction, since marshaled function pointers don't keep delegates
		/// alive.
		/// </summary>
		[DllImport("iecore.dll",EntryPoint="CreateTIEXStream")]
		public static extern ulong CreateTIEXStream(StreamWriteCallBack WriteCB, 
			StreamReadCallBack ReadCB, 
			StreamSeekCallBack SeekCB, 
			StreamGetLengthCallBack GetLengthCB, 
			StreamSetLengthCallBack SetLengthCB
			);
		
		[DllImport("iecore.dll",EntryPoint="DestroyTIEXStream")]
		public static extern void DestroyTIEXStream(ulong Stream);
	}
}
