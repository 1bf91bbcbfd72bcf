/*
 * Proxy of the native QualifiedAce class, CommonAce's base: only the pointer constructor.
 */
using UnhollowerBaseLib;

namespace Il2CppSystem.Security.AccessControl
{
    public class QualifiedAce : Il2CppObjectBase
    {
        /// <summary>
        /// Wraps an existing native object and creates no new one.
        /// </summary>
        public QualifiedAce(System.IntPtr pointer) : base(pointer)
        {
        }
    }
}
