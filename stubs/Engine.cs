/*
 * Stand-in for the Unity engine's object model: named objects, live until destroyed.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> Live = new List<Object>();

        public string name;

        public Object() => Live.Add(this);

        public static void Destroy(Object obj) => Live.Remove(obj);

        // Inactive objects are not modelled apart.
        public static Object[] FindObjectsOfTypeAll(Il2CppSystem.Type type) => Live.Where(type.Managed.IsInstanceOfType).ToArray();
    }

    public class GameObject : Object
    {
        public GameObject(string name) => this.name = name;
    }
}
