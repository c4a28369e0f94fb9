// Stands in for Unity's MonoBehaviour: its messages (Awake, Start, Update, OnDisable) and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awake;
        bool started;
        List<IEnumerator> coroutines = new List<IEnumerator>();

        // runs to its first yield now; yield null waits a frame, WaitForSeconds waits on Time.time
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        // nothing here schedules Invoke, so there is nothing to cancel
        public void CancelInvoke(string methodName)
        {
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Message("Awake");
            }
        }

        // one frame: the coroutines step, Start before the first Update, then Update
        internal void Tick()
        {
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                if ((wait == null || Time.time >= wait.until) && !routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
            if (!started)
            {
                started = true;
                Message("Start");
            }
            Message("Update");
        }

        // calls a method by name, as Unity does; one that returns IEnumerator starts as a coroutine
        internal void Message(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            if (result is IEnumerator)
            {
                StartCoroutine((IEnumerator)result);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }
}
