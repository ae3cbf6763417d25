/*
 * Ties native string memory to an IDisposable so that a marshal context can free it:
 * NativeBufferHolder releases a native char array, and UnicodeStringMarshaler copies a managed
 * string into HGlobal memory as UTF-16.
 */
using System;
using System.Runtime.InteropServices;
using msclr.interop;

public class StringConverter
{
}

internal unsafe class NativeBufferHolder : context_node_base, IDisposable
{
	private sbyte* _ptr;

	private void FreeBuffer()
	{
		NativeHeap.DeleteArray(_ptr);
	}

	protected virtual void Dispose(bool disposing)
	{
		FreeBuffer();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

internal unsafe class UnicodeStringMarshaler : context_node_base, IDisposable
{
	private IntPtr _ip;

	/// <summary>
	/// Writes the buffer address into the caller's pointer at once, so the caller must not use that
	/// pointer after Dispose frees the memory.
	/// </summary>
	public UnicodeStringMarshaler(char** _to_object, string _from_object)
	{
		// A null string yields IntPtr.Zero, so the caller's pointer becomes null and FreeString
		// frees nothing.
		_ip = Marshal.StringToHGlobalUni(_from_object);
		*_to_object = (char*)_ip.ToPointer();
	}

	private void FreeString()
	{
		// Clean up and free memory
		if (_ip != IntPtr.Zero)
			Marshal.FreeHGlobal(_ip);
	}

	protected virtual void Dispose(bool disposing)
	{
		FreeString();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
