// Stands in for Unity's Object, Component, Resources and textures: not the engine, only what the game calls.
using System.Linq;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;

        // as in Unity, a destroyed Object compares equal to null
        static bool Alive(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? (object)a == (object)b : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, new Vector3(), Quaternion.identity);
        }

        // prefabs are blank, so a clone is a new GameObject named as Unity names it
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }

        // a destroyed GameObject leaves the scene; its behaviours get OnDisable
        public static void Destroy(Object obj)
        {
            if (!Alive(obj))
            {
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                GameObject.live.Remove(go);
                foreach (MonoBehaviour b in go.behaviours)
                {
                    b.destroyed = true;
                    if (b.awake)
                    {
                        b.Message("OnDisable");
                    }
                }
            }
        }

        // the scene's live, active objects of a type
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.live.Where(g => g.active).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public static class Resources
    {
        // no art is shipped: a blank prefab named after the path, outside the scene
        public static Object Load(string path)
        {
            GameObject prefab = new GameObject(path);
            GameObject.live.Remove(prefab);
            return prefab;
        }
    }
}
