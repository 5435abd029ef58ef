using System;
using System.Diagnostics;
using System.Net;
using System.Net.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using clm_win32;
using clm_win32.services.flexnet;
using clm_win32.services.sap;
using g7;
using Bririvo.Licensing.Clm;
using Microsoft.Web.Services3;

internal partial class Module1
{
	[FixedAddressValueType]
	internal static cb CurrentLock;

	[FixedAddressValueType]
	internal static co StateBuffer;

	[FixedAddressValueType]
	internal static ha LoadEvent;

	[FixedAddressValueType]
	internal static int UnloadGuard;

	[FixedAddressValueType]
	internal static ha UnloadEvent;

	[FixedAddressValueType]
	internal static int UnloadEnabled;

	[FixedAddressValueType]
	internal static ha ShutdownEvent;

	[FixedAddressValueType]
	internal static bool Initialized;

	[FixedAddressValueType]
	internal static ha ExitEvent;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* FlsCallbackTable;

	[FixedAddressValueType]
	internal static unsafe void* TlsHandle;

	[FixedAddressValueType]
	internal static int LockDepth;

	[FixedAddressValueType]
	internal static uint FlsSlotCount;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* FlsCallbackStore;

	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* DecodePointer(void* p0);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* EncodePointer(void* p0);

	internal static unsafe void NoOpPointerPair(void* first, void* second)
	{
	}

	internal static unsafe void* AllocateZeroed(uint count, uint size, [MarshalAs(UnmanagedType.U1)] bool aligned)
	{
		void* block = null;
		void* result;
		if (count == 0U)
		{
			result = block;
		}
		else
		{
			if (uint.MaxValue / size < count)
			{
				m();
			}
			uint total = count * size;
			if (aligned && 4096U <= total)
			{
				uint padded = total + 35U;
				if (padded <= total)
				{
					m();
				}
				uint raw = (uint)a(padded);
				if (raw == 0U)
				{
					t();
				}
				block = (void*)(raw + 35U & 4294967264U);
				*(int*)((byte*)block - 4) = (int)raw;
			}
			else
			{
				block = a(total);
				if (block == null)
				{
					t();
				}
			}
			result = block;
		}
		return result;
	}

	internal static unsafe Guid ReadGuid(a5* source)
	{
		byte* bytes = (byte*)source;
		Guid result = new Guid((uint)*(int*)bytes, *(ushort*)(bytes + 4), *(ushort*)(bytes + 6), bytes[8], bytes[9], bytes[10], bytes[11], bytes[12], bytes[13], bytes[14], bytes[15]);
		return result;
	}

	internal static unsafe void FreeHGlobalPointer(bc* holder)
	{
		bool flag = *(IntPtr*)holder != IntPtr.Zero;
		if (flag)
		{
			Marshal.FreeHGlobal(*(IntPtr*)holder);
			*(IntPtr*)holder = IntPtr.Zero;
		}
	}

	internal static unsafe void ForwardSignal(al* source, ai signal)
	{
		a((bd*)((byte*)source + 4), signal);
	}

	internal static unsafe void InvokeSignal(al* source, Action<ClmSignalKind> handler, ai signal)
	{
		handler((ClmSignalKind)signal);
	}

	internal static string FormatLikePattern(string pattern)
	{
		bool flag = pattern != null;
		string result;
		if (flag)
		{
			result = string.Format("'{0}'", pattern.Replace("_", "\\_").Replace("%", "\\%").Replace("*", "%").Replace("?", "_").Trim());
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static unsafe void DestroyStringStream(bg* stream)
	{
		a((bg*)((byte*)stream + 80));
		b((bu*)((byte*)stream + 80));
	}

	internal static unsafe bk* GetBegin(bj* tree, bk* iterator)
	{
		b0* head = (b0*)*(int*)tree;
		*(int*)iterator = (int)head;
		return iterator;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeHandle(bl* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		((GCHandle)value).Free();
		*(int*)handle = 0;
	}

	internal static unsafe void FreeHandleWrapper(bm* handle)
	{
		a(handle);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(a7* text)
	{
		return *(int*)((byte*)text + 16) == 0;
	}

	internal static unsafe a7* AppendString(a7* target, a7* source)
	{
		return a(target, source, 0U, wu);
	}

	internal static unsafe a7* AppendCString(a7* target, sbyte* text)
	{
		uint length;
		if (*text != 0)
		{
			sbyte* end = text;
			while (*end != 0)
			{
				end++;
			}
			length = (uint)(end - text);
		}
		else
		{
			length = 0U;
		}
		return a(target, text, length);
	}

	internal static unsafe a7* AssignCString(a7* target, sbyte* text)
	{
		uint length;
		if (*text != 0)
		{
			sbyte* end = text;
			while (*end != 0)
			{
				end++;
			}
			length = (uint)(end - text);
		}
		else
		{
			length = 0U;
		}
		return b(target, text, length);
	}

	internal static unsafe void DestroyNoOp(bw* value)
	{
	}

	internal static unsafe void ReleaseBlock(b1* block)
	{
		b0* head = (b0*)*(int*)block;
		a((void*)head, 1U, 64U);
	}

	[SecuritySafeCritical]
	internal unsafe static Action<ClmSignalKind> GetSignalAction(bl* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		Action<ClmSignalKind> action = (Action<ClmSignalKind>)gchandle.Target;
		return action;
	}

	internal static unsafe void DestroyNoOp(by.a* value)
	{
	}

	internal static unsafe void MoveString(a7* target, a7* source)
	{
		bool flag = (uint)*(int*)((byte*)source + 20) < 16U;
		if (flag)
		{
			uint count = (uint)(*(int*)((byte*)source + 16) + 1);
			if (count != 0U)
			{
				a((void*)target, (void*)source, count);
			}
		}
		else
		{
			sbyte** slot = (sbyte**)target;
			if (slot != null)
			{
				*(int*)slot = *(int*)source;
			}
			*(int*)source = 0;
		}
		*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
		a(source, false, 0U);
	}

	internal static unsafe void ResetStringBuffer(bq* buffer)
	{
		bool flag = (*(int*)((byte*)buffer + 60) & 1) != 0;
		if (flag)
		{
			sbyte* end;
			if (d((bt*)buffer) != null)
			{
				end = f((bt*)buffer);
			}
			else
			{
				end = e((bt*)buffer);
			}
			uint size = (uint)(int)(end - a((bt*)buffer));
			sbyte* start = a((bt*)buffer);
			a((void*)start, size, 1U);
		}
		a((bt*)buffer, null, null, null);
		a((bt*)buffer, null, null);
		*(int*)((byte*)buffer + 56) = 0;
		*(int*)((byte*)buffer + 60) = *(int*)((byte*)buffer + 60) & -2;
	}

	internal static unsafe b1* InitializeTree(b1* tree, b2* allocator)
	{
		*(int*)tree = 0;
		*(int*)((byte*)tree + 4) = 0;
		*(int*)tree = (int)a(tree);
		return tree;
	}

	internal static unsafe int ConvertFlags(bq* buffer, int mode)
	{
		int num = 0;
		bool flag = (mode & 1) == 0;
		if (flag)
		{
			num |= 4;
		}
		bool flag2 = (mode & 2) == 0;
		if (flag2)
		{
			num |= 2;
		}
		bool flag3 = (mode & 8) != 0;
		if (flag3)
		{
			num |= 8;
		}
		bool flag4 = (mode & 4) != 0;
		if (flag4)
		{
			num |= 16;
		}
		return num;
	}

	internal static unsafe void EraseTree(bj* tree, b0* node)
	{
		b0* next = node;
		while (*(sbyte*)((byte*)next + 13) == 0)
		{
			EraseTree(tree, (b0*)*(int*)((byte*)next + 8));
			next = (b0*)*(int*)next;
			a((bi*)((byte*)node + 16), 0U);
			a((void*)node, 1U, 64U);
			node = next;
		}
	}

	internal static unsafe int CompareChars(char* left, char* right, uint count)
	{
		if (count == 0U)
		{
			return 0;
		}
		uint remaining = count;
		char* rightChar = right;
		char* leftChar = left;
		while (0U < remaining)
		{
			if (*(ushort*)leftChar != *(ushort*)rightChar)
			{
				return (*(ushort*)leftChar < *(ushort*)rightChar) ? -1 : 1;
			}
			leftChar++;
			rightChar++;
			remaining--;
		}
		return 0;
	}

	internal static unsafe void DestroyNoOp(bx.a* value)
	{
	}

	internal static unsafe void DestroyNoOp(bv* value)
	{
	}

	internal static int RunInstallUtil()
	{
		string[] array = null;
		array = Environment.GetCommandLineArgs();
		string[] array2 = new string[array.Length - 1];
		Assembly assembly = Assembly.GetExecutingAssembly();
		array2[0] = assembly.Location;
		Array.Copy(array, 2, array2, 1, array2.Length - 1);
		AppDomain appDomain = AppDomain.CreateDomain("execDom");
		Type type = typeof(object);
		string str = type.Assembly.Location;
		StringBuilder stringBuilder = new StringBuilder(str.Substring(0, str.LastIndexOf("\\")));
		stringBuilder.Append("\\InstallUtil.exe");
		return appDomain.ExecuteAssembly(stringBuilder.ToString(), array2);
	}

	internal static unsafe int WriteStringAnsi(string value, a7* target)
	{
		bool flag = value != null;
		int result;
		if (flag)
		{
			IntPtr hglobal = Marshal.StringToHGlobalAnsi(value);
			sbyte* ptr = (sbyte*)hglobal.ToPointer();
			uint num;
			if (*ptr != 0)
			{
				sbyte* ptr2 = ptr;
				while (*ptr2 != 0)
				{
					ptr2++;
				}
				num = (uint)(ptr2 - ptr);
			}
			else
			{
				num = 0U;
			}
			b(target, ptr, num);
			Marshal.FreeHGlobal(hglobal);
			result = 0;
		}
		else
		{
			result = -2147467261;
		}
		return result;
	}

	internal static unsafe string PtrToString(sbyte* text)
	{
		bool flag = text != null;
		string result;
		if (flag)
		{
			result = new string(text);
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static int GetHResult(Exception exception)
	{
		PropertyInfo property = null;
		try
		{
			property = typeof(Exception).GetProperty("HResult", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty);
			bool flag = property != null;
			if (flag)
			{
				int num2 = (int)property.GetValue(exception, null);
				bool flag2 = num2 < 0;
				if (flag2)
				{
					return num2;
				}
			}
		}
		catch (Exception)
		{
		}
		return -2147418113;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnableUnsafeHeaderParsing()
	{
		Type type = null;
		object obj = null;
		FieldInfo field = null;
		Assembly assembly = null;
		if (!mk)
		{
			assembly = Assembly.GetAssembly(typeof(SettingsSection));
			bool flag = assembly != null;
			if (flag)
			{
				type = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
				bool flag2 = type != null;
				if (flag2)
				{
					obj = type.InvokeMember("Section", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[0]);
					bool flag3 = obj != null;
					if (flag3)
					{
						field = type.GetField("useUnsafeHeaderParsing", BindingFlags.Instance | BindingFlags.NonPublic);
						bool flag4 = field != null;
						if (flag4)
						{
							field.SetValue(obj, true);
							mk = true;
						}
					}
				}
			}
		}
		return mk;
	}

	internal static unsafe WebProxy ParseProxySpec(sbyte* spec)
	{
		string text = null;
		string[] array = null;
		Uri uri = null;
		WebProxy webProxy = null;
		CredentialCache credentialCache = null;
		NetworkCredential networkCredential = null;
		bool flag = spec != null && *spec != 0;
		if (flag)
		{
			text = new string(spec);
			char[] trimChars = new char[]
			{
				';'
			};
			text = text.Trim(trimChars);
			char[] separators = new char[]
			{
				';'
			};
			array = text.Split(separators);
			bool flag2 = array.Length >= 2;
			if (flag2)
			{
				uri = new Uri(string.Format("http://{0}:{1}", array[0], array[1]));
				webProxy = new WebProxy(uri, true);
				bool flag3 = array.Length >= 3;
				if (flag3)
				{
					credentialCache = new CredentialCache();
					string password;
					bool flag4 = array.Length >= 4;
					if (flag4)
					{
						password = array[3];
					}
					else
					{
						password = "";
					}
					networkCredential = new NetworkCredential(array[2], password);
					credentialCache.Add(uri, "Basic", networkCredential);
					credentialCache.Add(uri, "Digest", networkCredential);
					webProxy.UseDefaultCredentials = false;
					webProxy.Credentials = credentialCache;
				}
				else
				{
					webProxy.UseDefaultCredentials = false;
					webProxy.Credentials = CredentialCache.DefaultCredentials;
				}
				EnableUnsafeHeaderParsing();
				return webProxy;
			}
		}
		return null;
	}

	internal static unsafe int ProcessFulfillmentResponse(clm_win32.services.flexnet.LicenseService.getFulfillmentsQueryResponseType response, [MarshalAs(UnmanagedType.U1)] bool append, fp* first, fp* second)
	{
		bool flag = response.responseData != null && response.responseData.Length > 0;
		int result;
		if (flag)
		{
			result = a(response.responseData, append, first, second);
		}
		else
		{
			result = -1878983661;
		}
		return result;
	}

	internal static unsafe void DestroyStringStream(fq* stream)
	{
		a((fq*)((byte*)stream + 104));
		b((bu*)((byte*)stream + 104));
	}

	internal static unsafe fm* CopyRecord(fm* target, fm* source)
	{
		byte* to = (byte*)target;
		byte* from = (byte*)source;
		*(int*)to = *(int*)from;
		aif((a7*)(to + 4), (a7*)(from + 4));
		aif((a7*)(to + 28), (a7*)(from + 28));
		aif((a7*)(to + 52), (a7*)(from + 52));
		*(int*)(to + 76) = *(int*)(from + 76);
		aif((a7*)(to + 80), (a7*)(from + 80));
		aif((a7*)(to + 104), (a7*)(from + 104));
		aif((a7*)(to + 128), (a7*)(from + 128));
		aif((a7*)(to + 152), (a7*)(from + 152));
		aif((a7*)(to + 176), (a7*)(from + 176));
		*(int*)(to + 200) = *(int*)(from + 200);
		*(int*)(to + 204) = *(int*)(from + 204);
		*(int*)(to + 208) = *(int*)(from + 208);
		*(long*)(to + 216) = *(long*)(from + 216);
		aif((a7*)(to + 224), (a7*)(from + 224));
		*(int*)(to + 248) = *(int*)(from + 248);
		aif((a7*)(to + 252), (a7*)(from + 252));
		*(to + 276) = *(from + 276);
		aif((a7*)(to + 280), (a7*)(from + 280));
		*(long*)(to + 304) = *(long*)(from + 304);
		*(long*)(to + 312) = *(long*)(from + 312);
		return target;
	}

	internal static unsafe int QueryB(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fp* result, a7* errorText)
	{
		return a(url, credentials, timeout, proxy, query, fr.a.b, null, result, errorText);
	}

	internal static unsafe int QueryStoreB(fs* store, sbyte* text, fp* result, a7* errorText)
	{
		return a(store, qq, text, true, result, errorText);
	}

	internal static unsafe int QueryBToStore(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fs* store, a7* errorText)
	{
		return a(url, credentials, timeout, proxy, query, fr.a.b, store, qq, errorText);
	}

	internal static unsafe int QueryA(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fp* result, a7* errorText)
	{
		return a(url, credentials, timeout, proxy, query, fr.a.a, null, result, errorText);
	}

	internal static unsafe int QueryC(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fo* records, fp* result, a7* errorText)
	{
		return a(url, credentials, timeout, proxy, query, fr.a.c, records, result, errorText);
	}

	internal static unsafe int QueryStoreA(fs* store, sbyte* text, fp* result, a7* errorText)
	{
		return a(store, qs, text, true, result, errorText);
	}

	internal static unsafe int QueryAToStore(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fs* store, a7* errorText)
	{
		return a(url, credentials, timeout, proxy, query, fr.a.a, store, qs, errorText);
	}

	internal static unsafe fl* GetBegin(ft* list, fl* iterator)
	{
		fx* head = (fx*)*(int*)list;
		*(int*)iterator = (int)head;
		return iterator;
	}

	internal static unsafe void ClearRecords(fo* records)
	{
		fm* last = (fm*)*(int*)((byte*)records + 4);
		fm* first = (fm*)*(int*)records;
		for (fm* current = first; current != last; current = (fm*)((byte*)current + 320))
		{
			b(current);
		}
		*(int*)((byte*)records + 4) = *(int*)records;
	}

	internal static unsafe fu* GetEnd(fo* records, fu* iterator)
	{
		fm* last = (fm*)*(int*)((byte*)records + 4);
		*(int*)iterator = (int)last;
		return iterator;
	}

	internal static unsafe fu* GetBegin(fo* records, fu* iterator)
	{
		fm* first = (fm*)*(int*)records;
		*(int*)iterator = (int)first;
		return iterator;
	}

	internal static unsafe e1* GetBegin(a7* text, e1* iterator)
	{
		by* ptr = (by*)text;
		sbyte* start;
		if (16U <= (uint)*(int*)((byte*)ptr + 20))
		{
			start = (sbyte*)*(int*)ptr;
		}
		else
		{
			start = (sbyte*)ptr;
		}
		*(int*)iterator = (int)start;
		return iterator;
	}

	[SecuritySafeCritical]
	internal static unsafe int KeepAliveStub(void* context)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	internal static unsafe void FreeHeadNode(fy* list)
	{
		fx* head = (fx*)*(int*)list;
		a((void*)head, 1U, 40U);
	}

	internal static unsafe int CompareBuffers(sbyte* left, uint leftLength, sbyte* right, uint rightLength)
	{
		uint num;
		if (leftLength >= rightLength)
		{
			num = rightLength;
		}
		else
		{
			num = leftLength;
		}
		int result = 0;
		if (num != 0U)
		{
			uint remaining = num;
			sbyte* rightPtr = right;
			sbyte* leftPtr = left;
			while (true)
			{
				byte leftByte = *(byte*)leftPtr;
				byte rightByte = *(byte*)rightPtr;
				if (leftByte < rightByte)
				{
					result = -1;
					break;
				}
				if (leftByte > rightByte)
				{
					result = 1;
					break;
				}
				if (remaining == 1U)
				{
					break;
				}
				remaining--;
				leftPtr++;
				rightPtr++;
			}
		}
		int result2;
		if (result != 0)
		{
			result2 = result;
		}
		else if (leftLength < rightLength)
		{
			result2 = -1;
		}
		else if (leftLength > rightLength)
		{
			result2 = 1;
		}
		else
		{
			result2 = 0;
		}
		return result2;
	}

	internal static unsafe uint GetLength(a7* text)
	{
		uint result = (uint)*(int*)((byte*)text + 16);
		return result;
	}

	internal static unsafe fy* InitializeList(fy* list, b2* allocator)
	{
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)list = (int)b(list);
		return list;
	}

	internal static unsafe fl* GetHead(ft* list, fl* iterator)
	{
		fx* head = (fx*)*(int*)list;
		*(int*)iterator = (int)head;
		return iterator;
	}

	internal static unsafe void ClearBytes(f2* bytes)
	{
		*(int*)((byte*)bytes + 4) = *(int*)bytes;
	}

	internal static unsafe void DisposeBytes(f2* bytes)
	{
		FreeBytes(bytes);
	}

	internal static unsafe void FreeBytes(f2* bytes)
	{
		bool flag = *(int*)bytes != 0;
		if (flag)
		{
			uint num = (uint)(*(int*)((byte*)bytes + 8) - *(int*)bytes);
			byte* start = (byte*)*(int*)bytes;
			a((void*)start, num, 1U);
			*(int*)bytes = 0;
			*(int*)((byte*)bytes + 4) = 0;
			*(int*)((byte*)bytes + 8) = 0;
		}
	}

	internal static unsafe f3* GetBegin(f2* bytes, f3* iterator)
	{
		byte* start = (byte*)*(int*)bytes;
		*(int*)iterator = (int)start;
		return iterator;
	}

	internal static unsafe sbyte* FindString(sbyte* text, sbyte* pattern)
	{
		return aji(text, pattern);
	}

	internal static int HResultFromWin32(uint error)
	{
		uint value;
		if ((int)error <= 0)
		{
			value = error;
		}
		else
		{
			value = error & 65535U | 458752U | 2147483648U;
		}
		return (int)value;
	}

	internal static unsafe fn* ConstructNoOp(fn* value)
	{
		return value;
	}

	internal static unsafe void DestroyNoOp(fn* value)
	{
	}

	internal static unsafe a7* CopyAssignString(a7* target, a7* source)
	{
		bool flag = target != source;
		if (flag)
		{
			b(target, source, 0U, wu);
		}
		return target;
	}

	internal static unsafe int CopyToPathBuffer(gf* path, sbyte* text)
	{
		return b((sbyte*)path, 260U, text);
	}

	internal static unsafe int AppendToPathBuffer(gf* path, sbyte* text)
	{
		return a((sbyte*)path, 260U, text);
	}

	internal static double DiffTime(long end, long start)
	{
		return aim(end, start);
	}

	internal static unsafe long GetTime(long* timer)
	{
		return ain(timer);
	}

	internal static unsafe void SendToOwner(gn.a* owner, sbyte* text, [MarshalAs(UnmanagedType.U1)] bool flag)
	{
		a(*(int*)owner, text, flag);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsDiffer(gr* left, gr* right)
	{
		return *(int*)left != *(int*)right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(gr* left, gr* right)
	{
		return *(int*)left == *(int*)right;
	}

	internal static unsafe gl* Advance(gl* iterator)
	{
		*(int*)iterator = *(int*)iterator + 4;
		return iterator;
	}

	internal static unsafe f6** Dereference(gl* iterator)
	{
		return (f6**)*(int*)iterator;
	}

	internal static unsafe gl* ResetIterator(gl* iterator)
	{
		*(int*)iterator = 0;
		return iterator;
	}

	internal static unsafe void ClearPointerVector(gs* vector)
	{
		*(int*)((byte*)vector + 4) = *(int*)vector;
	}

	internal static unsafe void PushBack(gs* vector, f6** element)
	{
		f6** last = (f6**)*(int*)((byte*)vector + 4);
		f6** first = (f6**)*(int*)vector;
		bool flag = element < last && element >= first;
		if (flag)
		{
			uint index = (uint)((int)((byte*)element - (byte*)first) >> 2);
			bool flag2 = *(int*)((byte*)vector + 4) == *(int*)((byte*)vector + 8);
			if (flag2)
			{
				b(vector, 1U);
			}
			f6** target = (f6**)*(int*)((byte*)vector + 4);
			f6** source = (f6**)*(int*)vector + index;
			if (target != null)
			{
				*(int*)target = *(int*)source;
			}
			*(int*)((byte*)vector + 4) += 4;
		}
		else
		{
			bool flag3 = *(int*)((byte*)vector + 4) == *(int*)((byte*)vector + 8);
			if (flag3)
			{
				b(vector, 1U);
			}
			f6** target = (f6**)*(int*)((byte*)vector + 4);
			if (target != null)
			{
				*(int*)target = *(int*)element;
			}
			*(int*)((byte*)vector + 4) += 4;
		}
	}

	internal static unsafe uint Count(gs* vector)
	{
		uint result = (uint)(*(int*)((byte*)vector + 4) - *(int*)vector >> 2);
		return result;
	}

	internal static unsafe gl* GetEnd(gs* vector, gl* iterator)
	{
		f6** last = (f6**)*(int*)((byte*)vector + 4);
		*(int*)iterator = (int)last;
		return iterator;
	}

	internal static unsafe gl* GetBegin(gs* vector, gl* iterator)
	{
		f6** first = (f6**)*(int*)vector;
		*(int*)iterator = (int)first;
		return iterator;
	}

	internal static unsafe uint GetSize(gt* value)
	{
		uint result = (uint)*(int*)((byte*)value + 4);
		return result;
	}

	internal static unsafe void Resize(a7* text, uint size)
	{
		b(text, size, (sbyte)0);
	}

	internal static unsafe uint GetSize(a7* text)
	{
		uint result = (uint)*(int*)((byte*)text + 16);
		return result;
	}

	internal static unsafe void FreeHeadNode(gu* list)
	{
		gy* head = (gy*)*(int*)list;
		a((void*)head, 1U, 12U);
	}

	internal static unsafe void FreePointerVector(gs* vector)
	{
		bool flag = *(int*)vector != 0;
		if (flag)
		{
			uint num = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
			f6** first = (f6**)*(int*)vector;
			a((void*)first, num, 4U);
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	internal static unsafe void AssignString(bq* buffer, a7* text)
	{
		ResetStringBuffer(buffer);
		uint num = (uint)*(int*)((byte*)text + 16);
		sbyte* ptr;
		if (16U <= (uint)*(int*)((byte*)text + 20))
		{
			ptr = (sbyte*)*(int*)text;
		}
		else
		{
			ptr = (sbyte*)text;
		}
		a(buffer, ptr, num, *(int*)((byte*)buffer + 60));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringsEqual(a7* left, a7* right)
	{
		return a(left, right) == 0;
	}

	internal static unsafe f6** CopyPointers(f6** first, f6** last, f6** destination)
	{
		sbyte* start = (sbyte*)first;
		sbyte* end = (sbyte*)last;
		sbyte* target = (sbyte*)destination;
		uint size = (uint)(int)(end - start);
		a((void*)target, (void*)start, size);
		return (f6**)(target + (int)size);
	}

	internal static unsafe int CreateSapService(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, ref ZFNOCLMService service)
	{
		string credentialText = null;
		string[] parts = null;
		bool flag = url == null || *url == 0;
		int result;
		if (flag)
		{
			result = -2147024809;
		}
		else
		{
			string address;
			if (url != null)
			{
				address = new string(url);
			}
			else
			{
				address = null;
			}
			service = new ZFNOCLMService(address, timeout);
			bool flag3 = service == null;
			if (flag3)
			{
				result = -2147024882;
			}
			else
			{
				string text;
				if (credentials != null)
				{
					text = new string(credentials);
				}
				else
				{
					text = null;
				}
				credentialText = text;
				char[] separator = new char[]
				{
					':'
				};
				parts = credentialText == null ? null : credentialText.Split(separator);
				flag = (parts == null || parts.Length != 2 || string.IsNullOrEmpty(parts[0]) || string.IsNullOrEmpty(parts[1]));
				if (flag)
				{
					result = -2147024809;
				}
				else
				{
					((WebClientProtocol)service).Credentials = new NetworkCredential(parts[0], parts[1]);
					parts[1] = null;
					parts[0] = null;
					parts = null;
					credentialText = null;
					((WebClientProtocol)service).PreAuthenticate = true;
					bool flag5 = proxy != null && *proxy != 0;
					if (flag5)
					{
						((HttpWebClientProtocol)service).Proxy = ParseProxySpec(proxy);
					}
					result = 0;
				}
			}
		}
		return result;
	}

	internal static unsafe int CopyStringAnsi(string value, a7* target)
	{
		bool flag = value != null;
		int result;
		if (flag)
		{
			IntPtr hglobal = Marshal.StringToHGlobalAnsi(value);
			sbyte* ptr = (sbyte*)hglobal.ToPointer();
			uint num;
			if (*ptr != 0)
			{
				sbyte* ptr2 = ptr;
				while (*ptr2 != 0)
				{
					ptr2++;
				}
				num = (uint)(ptr2 - ptr);
			}
			else
			{
				num = 0U;
			}
			b(target, ptr, num);
			Marshal.FreeHGlobal(hglobal);
			result = 0;
		}
		else
		{
			result = -2147467261;
		}
		return result;
	}

	internal static int ReadHResult(Exception exception)
	{
		PropertyInfo property = null;
		try
		{
			property = typeof(Exception).GetProperty("HResult", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty);
			bool flag = property != null;
			if (flag)
			{
				int num2 = (int)property.GetValue(exception, null);
				bool flag2 = num2 < 0;
				if (flag2)
				{
					return num2;
				}
			}
		}
		catch (Exception)
		{
		}
		return -2147418113;
	}

	internal static unsafe int ReadValue(sbyte* name, uint key, a7* target)
	{
		bool flag = name == null || *name == 0;
		int result;
		if (flag)
		{
			result = -2147024809;
		}
		else
		{
			g6 reader = new g6(new string(name));
			if (reader == null)
			{
				result = -2147024882;
			}
			else
			{
				result = reader.a(key, target);
			}
		}
		return result;
	}

	internal static void ThrowNestedLoadException(Exception primary, Exception nested)
	{
		throw new ri.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", primary, nested);
	}

	internal static void ThrowLoadException(string message)
	{
		throw new ri.ModuleLoadException(message);
	}

	internal static void ThrowLoadException(string message, Exception inner)
	{
		throw new ri.ModuleLoadException(message, inner);
	}

	internal static void RegisterUnloadHandler(EventHandler handler)
	{
		global::g7.b.a(handler);
	}

	[SecuritySafeCritical]
	internal unsafe static Guid ToGuid(a5* source)
	{
		byte* bytes = (byte*)source;
		Guid guid = new Guid((uint)*(int*)bytes, *(ushort*)(bytes + 4), *(ushort*)(bytes + 6), bytes[8], bytes[9], bytes[10], bytes[11], bytes[12], bytes[13], bytes[14], bytes[15]);
		return guid;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasMultipleThreads()
	{
		return rg > 1U;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsShuttingDown()
	{
		return (a0() && !po) || (az() && !pv && (int)rc == 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetPendingFlag()
	{
		return pm;
	}

	internal static void ResetUnloadEnabled()
	{
		UnloadEnabled = 0;
	}

	internal static void ResetUnloadGuard()
	{
		UnloadGuard = 0;
	}

	internal static void ResetInitialized()
	{
		Initialized = false;
	}

	internal static void ResetExitEvent()
	{
		ExitEvent = default(ha);
	}

	internal static void ResetShutdownEvent()
	{
		ShutdownEvent = default(ha);
	}

	internal static void ResetLoadEvent()
	{
		LoadEvent = default(ha);
	}

	internal static void ResetUnloadEvent()
	{
		UnloadEvent = default(ha);
	}

	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultDomain(hb* state)
	{
		SetHandleText((hc*)state, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		aw();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RegisterUnloadEvents(hb* state)
	{
		SetHandleText((hc*)state, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(new EventHandler(OnDomainUnload));
	}

	[SecurityCritical]
	internal static void ReleaseLock()
	{
		x();
	}

	[SecurityCritical]
	internal unsafe static int CleanupDomain(void* context)
	{
		aa();
		po = false;
		bool flag = ps;
		if (flag)
		{
			d();
			rc = default(g8);
			ps = false;
		}
		pv = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object sender, EventArgs e)
	{
		bool flag = UnloadEnabled != 0 && Interlocked.Exchange(ref UnloadGuard, 1) == 0;
		if (flag)
		{
			bool flag2 = Interlocked.Decrement(ref pp) == 0;
			ReleaseLock();
			if (flag2)
			{
				an();
			}
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void HandleLoadFailure(hb* state, Exception primary)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref pp) == 0;
			ReleaseLock();
			if (flag)
			{
				an();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedLoadException(primary, ex);
		}
		catch
		{
			ThrowNestedLoadException(primary, null);
		}
	}

	[SecurityCritical]
	internal unsafe static hb* CreateHandleHolder(hb* state)
	{
		AllocateStringHandle((hc*)state);
		return state;
	}

	[SecurityCritical]
	internal unsafe static void FreeHandleHolder(hb* state)
	{
		FreeStringHandle((hc*)state);
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void InitializeModule(hb* state)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleText((hc*)state, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref pp);
				flag = true;
			}
			d(state);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				HandleLoadFailure(state, ex);
			}
			ThrowLoadException(GetHandleText((hc*)state), ex);
		}
		catch
		{
			if (flag)
			{
				HandleLoadFailure(state, null);
			}
			ThrowLoadException(GetHandleText((hc*)state), null);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string GetHandleText(hc* holder)
	{
		IntPtr value = new IntPtr(*(int*)holder);
		GCHandle gchandle = (GCHandle)value;
		return (string)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static hc* SetHandleText(hc* holder, string text)
	{
		IntPtr value = new IntPtr(*(int*)holder);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = text;
		return holder;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeStringHandle(hc* holder)
	{
		IntPtr value = new IntPtr(*(int*)holder);
		((GCHandle)value).Free();
		*(int*)holder = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static hc* AllocateStringHandle(hc* holder)
	{
		IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(int*)holder = (int)value.ToPointer();
		return holder;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetTlsValue()
	{
		bool flag = TlsHandle != null;
		if (flag)
		{
			IntPtr value = new IntPtr(TlsHandle);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetTlsValue(object value)
	{
		TlsHandle = null;
		a(value);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	[SecurityCritical]
	internal static bool HasLockHolder()
	{
		return al() != null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLockDepth()
	{
		bool flag = !HasLockHolder();
		if (flag)
		{
			SetTlsValue(new object());
			LockDepth = 0;
		}
		LockDepth++;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLockDepth()
	{
		LockDepth--;
		bool flag = LockDepth == 0;
		if (flag)
		{
			ak();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterMonitor()
	{
		Monitor.Enter(al());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitMonitor()
	{
		Monitor.Exit(al());
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	[SecurityCritical]
	internal static bool TryEnterMonitor()
	{
		bool flag = false;
		bool flag2 = HasLockHolder();
		if (flag2)
		{
			EnterMonitor();
			flag = true;
		}
		return flag;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static bool TryExitMonitor()
	{
		bool flag = false;
		bool flag2 = HasLockHolder();
		if (flag2)
		{
			ExitMonitor();
			flag = true;
		}
		return flag;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLockCheck()
	{
		EnterLockDepth();
		return HasLockHolder();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLockCheck()
	{
		ExitLockDepth();
	}

	[SecurityCritical]
	internal unsafe static int RegisterExitCallback(delegate*<void> callback, uint* capacity, delegate*<void>** endSlot, delegate*<void>** beginSlot)
	{
		bool expected = true;
		bool registered = false;
		if (callback == null)
		{
			return -1;
		}
		if (TryEnterMonitor() == expected)
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer((void*)*(int*)beginSlot);
					delegate*<void>* end = (delegate*<void>*)DecodePointer((void*)*(int*)endSlot);
					int used = (int)((byte*)end - (byte*)begin);
					if ((uint)(*(int*)capacity - 1) < (uint)used >> 2)
					{
						try
						{
							uint bytes = (uint)(*(int*)capacity * 4);
							uint extra;
							if (bytes < 2048U)
							{
								extra = bytes;
							}
							else
							{
								extra = 2048U;
							}
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(bytes + extra)));
							end = (delegate*<void>*)((byte*)block.ToPointer() + used);
							begin = (delegate*<void>*)block.ToPointer();
							uint count = (uint)*(int*)capacity;
							uint growth;
							if (512U < count)
							{
								growth = 512U;
							}
							else
							{
								growth = count;
							}
							*(int*)capacity = (int)(count + growth);
						}
						catch (OutOfMemoryException)
						{
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr(*(int*)capacity * 4 + 8));
							end = (delegate*<void>*)((byte*)block.ToPointer() - (byte*)begin + (byte*)end);
							begin = (delegate*<void>*)block.ToPointer();
							*(int*)capacity = *(int*)capacity + 4;
						}
					}
					*(int*)end = (int)(void*)callback;
					end = (delegate*<void>*)((byte*)end + 4);
					*(int*)beginSlot = (int)EncodePointer((void*)begin);
					*(int*)endSlot = (int)EncodePointer((void*)end);
					registered = true;
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				TryExitMonitor();
			}
		}
		return registered ? 0 : -1;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int AllocateFlsSlotTable()
	{
		bool expected = true;
		int result = 0;
		bool flag = InitializeLockCheck() == expected;
		if (flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			qb = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			qg = qb;
			qc = 32U;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int AllocateFlsCallbackTable()
	{
		bool expected = true;
		bool flag = InitializeLockCheck() == expected;
		if (flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			FlsCallbackStore = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			FlsCallbackTable = FlsCallbackStore;
			FlsSlotCount = 32U;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetModuleHandleOfCurrent()
	{
		return typeof(hi).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> function)
	{
		ModuleHandle moduleHandle = GetModuleHandleOfCurrent();
		RuntimeMethodHandle handle = moduleHandle.ResolveMethodHandle((int)(void*)function);
		IntPtr functionPointer = handle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
