// Stand-in for the channels' SDKs, as the host sees them: the list of calls that reached an SDK
// (from the Android activity and from the native entry points in native/sdk.c), and the managed
// recorder that reads a native call's arguments by the extern declaration of the type the host
// linked. Billing answers unpaid unless a test's own call sets Paying.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

public static class ChannelSDK
{
    public static List<string> Calls = new List<string>();
    public static bool Paying;

    private static Dictionary<string, Type> linked = new Dictionary<string, Type>();
    private static Recorder recorder = Received;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate IntPtr Recorder(IntPtr library, IntPtr name, IntPtr slots);

    [DllImport("__Internal", EntryPoint = "SetRecorder")]
    private static extern void SetInternalRecorder(Recorder fn);

    [DllImport("gangaOnlineUnityHelper", EntryPoint = "SetRecorder")]
    private static extern void SetHelperRecorder(Recorder fn);

    /// <summary>
    /// Links the SDK that the type's extern declarations name, as a build links one channel's
    /// SDK: that library's calls are then read by the type's declarations.
    /// </summary>
    public static void Link(Type type)
    {
        foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
        {
            DllImportAttribute import = method.GetCustomAttribute<DllImportAttribute>();
            if (import != null)
            {
                linked[import.Value] = type;
                if (import.Value == "__Internal")
                {
                    SetInternalRecorder(recorder);
                }
                else
                {
                    SetHelperRecorder(recorder);
                }
                return;
            }
        }
    }

    public static void Record(string method, object[] args)
    {
        List<string> texts = new List<string>();
        foreach (object arg in args)
        {
            texts.Add(arg == null ? "null" : Convert.ToString(arg, CultureInfo.InvariantCulture));
        }
        string line = method + "(" + string.Join(", ", texts) + ")";
        Calls.Add(line);
        Console.WriteLine("SDK <- " + line);
    }

    private static IntPtr Received(IntPtr library, IntPtr name, IntPtr slots)
    {
        string entry = Marshal.PtrToStringUTF8(name);
        MethodInfo declaration = Declaration(Marshal.PtrToStringUTF8(library), entry);
        ParameterInfo[] parameters = declaration.GetParameters();
        object[] args = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            IntPtr slot = Marshal.ReadIntPtr(slots, i * IntPtr.Size);
            Type type = parameters[i].ParameterType;
            if (type == typeof(string))
            {
                args[i] = Marshal.PtrToStringUTF8(slot);
            }
            else if (type == typeof(int))
            {
                args[i] = (int)slot.ToInt64();
            }
            else
            {
                args[i] = slot;
            }
        }
        Record(entry, args);
        return declaration.ReturnType == typeof(bool) && Paying ? new IntPtr(1) : IntPtr.Zero;
    }

    private static MethodInfo Declaration(string library, string entry)
    {
        foreach (MethodInfo method in linked[library].GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
        {
            DllImportAttribute import = method.GetCustomAttribute<DllImportAttribute>();
            if (import != null && (import.EntryPoint ?? method.Name) == entry)
            {
                return method;
            }
        }
        throw new MissingMethodException(linked[library].Name, entry);
    }
}
