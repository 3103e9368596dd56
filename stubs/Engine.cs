// Stand-in for Unity's player loop: not a Unity type. One Frame() call runs a frame as Unity would
// (Start once, Update, coroutines, then the destroys of that frame); Press() fires a UI button.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Coroutine
        {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            internal int frame;
            internal float resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static int frameCount;

        // Calls a script's message (Awake, Start, Update) if it has one; an exception is logged and
        // the frame goes on, as in Unity.
        internal static void Call(object target, string message)
        {
            MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) Guard(() => m.Invoke(target, null));
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException) e = e.InnerException;
                Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) return;
            c.frame = frameCount;
            c.resumeAt = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0f);
            coroutines.Add(c);
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Running())
                if (b && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Running())
                if (b) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.owner) coroutines.Remove(c);
                else if (c.frame < frameCount && Time.time >= c.resumeAt) Step(c);
            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        // A player's press: the button becomes the selected object, then its handler runs.
        public static void Press(string button, Action handler)
        {
            EventSystem.current.SetSelectedGameObject(GameObject.Find(button));
            Guard(handler);
        }

        internal static void DestroyNow(Object o)
        {
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (!(o is GameObject go)) return;
            objects.Remove(go);
            go.transform.SetParent(null);
            foreach (Component part in go.components) part.destroyed = true;
            while (go.transform.childCount > 0) DestroyNow(go.transform.GetChild(0).gameObject);
        }

        // Every object not kept by DontDestroyOnLoad goes, as when Unity loads a scene.
        internal static void Unload(bool all)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && (all || !go.kept)) DestroyNow(go);
        }

        // A fresh start: no objects, no saved game, time at zero.
        public static void Reset()
        {
            Unload(true);
            coroutines.Clear();
            pendingDestroy.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.timeScale = 1;
            Application.loadedLevel = 0;
        }
    }
}
