/*
 * Stand-in for the unhollower libraries and the native IL2CPP runtime. Pointers are GCHandles to a
 * System.Type (class), MethodInfo (method), object, or pinned boxed result. Native classes live in
 * a namespace named for their assembly (mscorlib.*), their methods marked with their tokens.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnhollowerBaseLib.Runtime;

namespace UnhollowerBaseLib
{
    public class Il2CppObjectBase
    {
        public Il2CppObjectBase(IntPtr pointer) => Pointer = pointer;

        public IntPtr Pointer { get; }
    }

    public class Il2CppException : Exception
    {
        public Il2CppException(string message) : base(message)
        {
        }

        public static void RaiseExceptionIfNecessary(IntPtr returnedException)
        {
            if (returnedException != IntPtr.Zero) throw new Il2CppException(NativeHeap.Get<Exception>(returnedException).Message);
        }
    }

    public static class IL2CPP
    {
        public static IntPtr GetIl2CppClass(string assemblyName, string namespaze, string className) =>
            NativeHeap.New(typeof(IL2CPP).Assembly.GetType($"{assemblyName.Replace(".dll", "")}.{namespaze}.{className}", true));

        public static void il2cpp_runtime_class_init(IntPtr klass) =>
            RuntimeHelpers.RunClassConstructor(NativeHeap.Get<Type>(klass).TypeHandle);

        public static IntPtr GetIl2CppMethodByToken(IntPtr klass, int token)
        {
            var method = NativeHeap.Get<Type>(klass).GetMethods().FirstOrDefault(m => m.GetCustomAttribute<TokenAttribute>()?.Token == token);
            return method == null ? IntPtr.Zero : NativeHeap.New(method);
        }

        /// <summary>
        /// Returns the class pointer unchanged, whereas IL2CPP gives a separate type pointer.
        /// </summary>
        public static IntPtr il2cpp_class_get_type(IntPtr klass) => klass;

        public static IntPtr Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? IntPtr.Zero;

        public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj)
        {
            if (obj == null || obj.Pointer == IntPtr.Zero) throw new NullReferenceException();
            return obj.Pointer;
        }

        public static IntPtr il2cpp_object_get_virtual_method(IntPtr obj, IntPtr method)
        {
            var declared = NativeHeap.Get<MethodInfo>(method);
            // Resolves the override through reflection by name and parameter types, where IL2CPP
            // uses the object's vtable.
            return NativeHeap.New(NativeHeap.Get<object>(obj).GetType().GetMethod(declared.Name, declared.GetParameters().Select(p => p.ParameterType).ToArray()));
        }

        public static unsafe IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, ref IntPtr exc)
        {
            try
            {
                // The param array is ignored and the method is invoked with no arguments; IL2CPP
                // passes the arguments that param points to.
                var result = NativeHeap.Get<MethodInfo>(method).Invoke(NativeHeap.Get<object>(obj), null);
                return result == null ? IntPtr.Zero : NativeHeap.New(result, GCHandleType.Pinned);
            }
            catch (TargetInvocationException e)
            {
                exc = NativeHeap.New(e.InnerException);
                return IntPtr.Zero;
            }
        }

        public static IntPtr il2cpp_object_unbox(IntPtr obj) => GCHandle.FromIntPtr(obj).AddrOfPinnedObject();
    }
}

namespace UnhollowerBaseLib.Attributes
{
    public class CallerCountAttribute : Attribute
    {
        public CallerCountAttribute(int count)
        {
        }
    }

    public class CachedScanResultsAttribute : Attribute
    {
        public int RefRangeStart;
        public int RefRangeEnd;
        public int XrefRangeStart;
        public int XrefRangeEnd;
        public long MetadataInitTokenRva;
        public long MetadataInitFlagRva;
    }
}

namespace UnhollowerBaseLib.Runtime
{
    public static class Il2CppClassPointerStore<T>
    {
        public static IntPtr NativeClassPtr = NativeHeap.New(typeof(T));
    }

    // The host's way to hand native objects in and read them back.
    public static class NativeHeap
    {
        public static IntPtr New(object value, GCHandleType type = GCHandleType.Normal) => GCHandle.ToIntPtr(GCHandle.Alloc(value, type));

        public static T Get<T>(IntPtr pointer) => (T)GCHandle.FromIntPtr(pointer).Target;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class TokenAttribute : Attribute
    {
        public TokenAttribute(int token) => Token = token;

        public int Token { get; }
    }
}

namespace UnhollowerRuntimeLib
{
    public static class Il2CppType
    {
        public static Il2CppSystem.Type Of<T>() =>
            Il2CppSystem.Type.internal_from_handle(UnhollowerBaseLib.IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr));
    }
}

namespace Il2CppSystem
{
    public class Type
    {
        private Type(System.Type managed) => Managed = managed;

        public System.Type Managed { get; }

        public string FullName => Managed.FullName;

        public static Type internal_from_handle(System.IntPtr handle) => new Type(NativeHeap.Get<System.Type>(handle));
    }
}
