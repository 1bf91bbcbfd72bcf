/*
 * Resolves the native CommonAce class and five of its methods once, in the static constructor, and
 * caches the method handles in static fields. The BinaryLength getter uses its cached handle to
 * dispatch virtually on the wrapped native object and unboxes the returned integer. The pointer
 * constructor attaches a managed wrapper to an existing native object. The static constructor must
 * finish before any handle is used, which the runtime ensures before the first member access.
 */
using System;
using UnhollowerBaseLib;
using UnhollowerBaseLib.Attributes;
using UnhollowerBaseLib.Runtime;

namespace Il2CppSystem.Security.AccessControl
{
    public sealed class CommonAce : QualifiedAce
    {
        /// <summary>
        /// Native method handles, each filled once by the static constructor from the class pointer
        /// and a metadata token.
        /// </summary>
        private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Public_Void_AceFlags_AceQualifier_Int32_SecurityIdentifier_Boolean_ArrayOf_Byte_0;

        private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Internal_Void_ArrayOf_Byte_Int32_0;

        private static readonly System.IntPtr NativeMethodInfoPtr_get_BinaryLength_Public_Virtual_get_Int32_0;

        private static readonly System.IntPtr NativeMethodInfoPtr_GetBinaryForm_Public_Virtual_Void_ArrayOf_Byte_Int32_0;

        private static readonly System.IntPtr NativeMethodInfoPtr_ConvertType_Private_Static_AceType_AceQualifier_Boolean_0;

        /// <summary>
        /// Builds a runtime type object from the class pointer stored by the static constructor.
        /// </summary>
        [Obsolete("Use Il2CppType.Of<T>() instead. This will be removed in a future version of unhollower.", false)]
        public static new global::Il2CppSystem.Type Il2CppType
        {
            get
            {
                return global::Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr));
            }
        }

        /// <summary>
        /// The class pointer must be stored and initialised before the method lookups, because each
        /// lookup searches that class.
        /// </summary>
        static CommonAce()
        {
            Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr = IL2CPP.GetIl2CppClass(@"mscorlib.dll", @"System.Security.AccessControl", @"CommonAce");
            // Runs the native class's static initialisation so that later calls see its statics
            // set up.
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr);
            global::Il2CppSystem.Security.AccessControl.CommonAce.NativeMethodInfoPtr__ctor_Public_Void_AceFlags_AceQualifier_Int32_SecurityIdentifier_Boolean_ArrayOf_Byte_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr, 100671800);
            global::Il2CppSystem.Security.AccessControl.CommonAce.NativeMethodInfoPtr__ctor_Internal_Void_ArrayOf_Byte_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr, 100671801);
            global::Il2CppSystem.Security.AccessControl.CommonAce.NativeMethodInfoPtr_get_BinaryLength_Public_Virtual_get_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr, 100671802);
            global::Il2CppSystem.Security.AccessControl.CommonAce.NativeMethodInfoPtr_GetBinaryForm_Public_Virtual_Void_ArrayOf_Byte_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr, 100671803);
            global::Il2CppSystem.Security.AccessControl.CommonAce.NativeMethodInfoPtr_ConvertType_Private_Static_AceType_AceQualifier_Boolean_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<global::Il2CppSystem.Security.AccessControl.CommonAce>.NativeClassPtr, 100671804);
        }

        /// <summary>
        /// The native getter returns the entry's serialized length in bytes.
        /// </summary>
        public unsafe int BinaryLength
        {
            [CallerCount(0)]
            [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 676186, XrefRangeEnd = 676188, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
            get
            {
                // Checks up front that this wrapper still points to a native object.
                IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                System.IntPtr exception = default(System.IntPtr);
                // Looks up the override for the object's actual native type, so a subclass
                // implementation is the one that runs, then invokes it with no arguments.
                System.IntPtr intPtr = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), global::Il2CppSystem.Security.AccessControl.CommonAce.NativeMethodInfoPtr_get_BinaryLength_Public_Virtual_get_Int32_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
                // Turns a native exception into a managed throw before the result is read.
                Il2CppException.RaiseExceptionIfNecessary(exception);
                // The result comes back boxed, so the int is read from the unboxed data.
                return *(int*)(void*)IL2CPP.il2cpp_object_unbox(intPtr);
            }
        }

        /// <summary>
        /// Wraps an existing native object and creates no new one.
        /// </summary>
        public CommonAce(System.IntPtr pointer) : base(pointer)
        {
        }
    }
}
