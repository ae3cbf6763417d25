using System.Runtime.InteropServices;

/// <summary>
/// Native delete and delete[] over the runtime's native heap; a null pointer frees nothing.
/// </summary>
internal static unsafe class NativeHeap
{
	/// <summary>
	/// Frees one object; the size is that of a sized delete and is not needed to free it.
	/// </summary>
	public static void Delete(void* ptr, nuint size)
	{
		NativeMemory.Free(ptr);
	}

	/// <summary>
	/// Frees an array.
	/// </summary>
	public static void DeleteArray(void* ptr)
	{
		NativeMemory.Free(ptr);
	}
}
