/*
 * Tests for the library's public surface that use reflection to reach private fields: the
 * DeviceManager singleton under concurrent first use, connect-callback bookkeeping, Dispose
 * releasing and nulling native pointer fields, the progress delegate's one-byte return, and the
 * cleanup order of marshal_context. DeviceManager tests share one process-wide instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using IosManager;
using msclr.interop;
using Xunit;

public unsafe class IosManagerTests
{
	private class ConnectCallback : IDeviceConnectCallback
	{
	}

	private class DisposeRecorder : IDisposable
	{
		private List<string> m_order;

		private string m_name;

		public DisposeRecorder(List<string> order, string name)
		{
			m_order=order;
			m_name=name;
		}

		public void Dispose()
		{
			m_order.Add(m_name);
		}
	}

	[Fact]
	public void InstanceIsOneObjectWhenFirstCalledFromSeveralThreads()
	{
		// Clearing the private singleton field makes the parallel calls below race on creating the
		// first instance.
		typeof(DeviceManager).GetField("_instance", BindingFlags.NonPublic|BindingFlags.Static).SetValue(null, null);
		DeviceManager[] managers=new DeviceManager[16];
		Parallel.For(0, managers.Length, i=>managers[i]=DeviceManager.Instance());
		// Each result is compared with a later Instance call, so all sixteen must be one object.
		Assert.All(managers, manager=>Assert.Same(DeviceManager.Instance(), manager));
	}

	[Fact]
	public void ConnectCallbackIsHeldOnceAndRemoved()
	{
		DeviceManager manager=DeviceManager.Instance();
		List<IDeviceConnectCallback> callbacks=(List<IDeviceConnectCallback>)typeof(DeviceManager).GetField("m_callbacks", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(manager);
		ConnectCallback callback=new ConnectCallback();
		manager.RegisterConnectCallback(callback);
		// The second register and the removal of an unregistered instance must leave exactly one
		// entry.
		manager.RegisterConnectCallback(callback);
		manager.UnRegisterConnectCallback(new ConnectCallback());
		Assert.Single(callbacks, callback);
		manager.UnRegisterConnectCallback(callback);
		Assert.DoesNotContain(callback, callbacks);
	}

	/// <summary>
	/// Sets each named pointer field to a fresh native block, disposes twice, and checks each is
	/// null after the first Dispose.
	/// </summary>
	private static void AssertDisposeFreesOnce(IDisposable owner, params string[] names)
	{
		FieldInfo[] fields=Array.ConvertAll(names, name=>owner.GetType().GetField(name, BindingFlags.NonPublic|BindingFlags.Instance));
		foreach(FieldInfo field in fields)
		{
			// Pointer.Box needs the field's own pointer type. Each field gets its own block, so
			// Dispose has memory to free.
			field.SetValue(owner, Pointer.Box(NativeMemory.Alloc(8), field.FieldType));
		}
		owner.Dispose();
		Assert.All(fields, field=>Assert.True(Pointer.Unbox(field.GetValue(owner))==null));
		// This call meets fields that are already null, so it shows that Dispose can run twice.
		owner.Dispose();
	}

	[Fact]
	public void DisposeFreesNativeMemoryOnce()
	{
		AssertDisposeFreesOnce(new DeviceAppServerManger(), "m_pAppManager", "m_appInstallCallback");
		AssertDisposeFreesOnce(DeviceManager.Instance(), "m_pDeviceManager", "m_pContext", "m_pFactory");
		AssertDisposeFreesOnce(new DeviceProfileManager(), "m_pProfileManager", "m_profile_files");
	}

	[Fact]
	public void ProgressHandlerAnswersNativeCallerWithOneByte()
	{
		DeviceAppCallbackEvent.AppInstallPutFileProgressEvent=proNum=>proNum>=100;
		delegate* unmanaged<int, byte> progress=(delegate* unmanaged<int, byte>)Marshal.GetFunctionPointerForDelegate(DeviceAppCallbackEvent.AppInstallPutFileProgressEvent);
		// Through the native pointer, 100 >= 100 gives true, which comes back as 1. For 40 the
		// result is false, which comes back as 0.
		Assert.Equal(1, progress(100));
		Assert.Equal(0, progress(40));
		// This checks that the return is marshalled as U1, one byte, and not as the four-byte
		// Win32 BOOL that a delegate's bool uses by default.
		Assert.Equal(UnmanagedType.U1, typeof(AppInstallPutFileProgressDelegate).GetMethod("Invoke").ReturnParameter.GetCustomAttribute<MarshalAsAttribute>().Value);
	}

	[Fact]
	public void MarshalerCopiesStringAndContextDisposesInOrder()
	{
		List<string> order=new List<string>();
		char* text;
		using(marshal_context context=new marshal_context())
		{
			// Non-ASCII text checks that the UTF-16 copy round-trips. The context later disposes
			// the marshaler.
			context._clean_up_list.AddLast(new UnicodeStringMarshaler(&text, "Gerät ünïcode"));
			Assert.Equal("Gerät ünïcode", new string(text));
			context._clean_up_list.AddLast(new DisposeRecorder(order, "first"));
			// Disposal must skip an entry that isn't IDisposable and still dispose the entries
			// after it, in the order they were added.
			context._clean_up_list.AddLast("not disposable");
			context._clean_up_list.AddLast(new DisposeRecorder(order, "second"));
		}
		Assert.Equal(new[] { "first", "second" }, order);
	}
}
