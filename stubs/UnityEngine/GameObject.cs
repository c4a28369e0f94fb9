// Stands in for Unity's GameObject, Transform, Animation and GUITexture: nothing is drawn or animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>(); // the scene's objects
        internal List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        bool isActive = true;

        public Transform transform = new Transform();
        public Animation animation = new Animation();
        public GUITexture guiTexture = new GUITexture();

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        // as in Unity, the behaviours of an inactive object wake when it is activated
        public bool active
        {
            get { return isActive; }
            set
            {
                isActive = value;
                if (value)
                {
                    behaviours.ForEach(b => b.Wake());
                }
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
        }

        public static GameObject Find(string name)
        {
            return live.Find(g => g.active && g.name == name);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T behaviour = new T();
            behaviour.gameObject = this;
            behaviours.Add(behaviour);
            if (active)
            {
                behaviour.Wake();
            }
            return behaviour;
        }

        // as a button of the scene does: calls the method of that name on each behaviour
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                b.Message(methodName, value);
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public class Animation
    {
        public void Play()
        {
        }

        public void Play(string animation)
        {
        }
    }

    public class GUITexture
    {
        public Texture texture;
        public Rect pixelInset;

        public Rect GetScreenRect()
        {
            return pixelInset;
        }
    }
}
