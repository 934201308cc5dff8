// Stand-in for the Unity engine's player loop: scenes by build index, the life cycle (Awake,
// OnEnable, Start, Update, OnDisable, OnDestroy), coroutines, destruction, Instantiate's copies and
// the player's input. Its public members are the few entry points that the example uses to play the
// engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal const int KeptScene = -2;
        internal const int PrefabScene = -3;

        private static readonly Dictionary<int, Action> Scenes = new();
        private static readonly List<GameObject> Objects = new();
        private static readonly List<Coroutine> Coroutines = new();
        private static readonly List<Object> DestroyQueue = new();
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new();
        private static int? _pendingScene;
        private static int _suspended;
        private static List<GameObject> _pointerHits = new();
        private static GameObject _pressed;

        internal static readonly HashSet<KeyCode> KeysDown = new();
        internal static double Clock;
        internal static int Frames;
        internal static Vector3 PointerPosition;

        public static int ActiveScene { get; private set; } = -1;

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Where Debug.Log, the speaker and the scripts' exceptions print.
        /// </summary>
        public static TextWriter Output { get; set; } = Console.Out;

        /// <summary>
        /// Every object of the loaded scenes, kept ones included, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> SceneObjects => Objects.Where(o => !o.IsDestroyed && RootScene(o) != PrefabScene).ToList();

        public static void RegisterScene(int buildIndex, Action build) => Scenes[buildIndex] = build;

        /// <summary>
        /// Marks a template object as a prefab: it and its children stay out of the frame loop.
        /// </summary>
        public static GameObject Prefab(GameObject template)
        {
            template.Scene = PrefabScene;
            return template;
        }

        /// <summary>
        /// Destroys every object and clears time, input and coroutines, for a run of its own.
        /// </summary>
        public static void Reset()
        {
            foreach (var gameObject in Objects.ToList()) DestroyNow(gameObject);
            Objects.Clear();
            Coroutines.Clear();
            DestroyQueue.Clear();
            KeysDown.Clear();
            _pendingScene = null;
            _pointerHits = new List<GameObject>();
            _pressed = null;
            ActiveScene = -1;
            QuitRequested = false;
            Clock = 0;
            Frames = 0;
        }

        /// <summary>
        /// One frame: Start for the new behaviours, the player's pointer input (as the event system
        /// handles it), Update, the coroutines, then the scene switch and the destructions asked for
        /// during the frame.
        /// </summary>
        public static void Frame(Action input = null)
        {
            Frames++;
            Clock += Time.FrameStep;
            bool started;
            do
            {
                started = false;
                foreach (var behaviour in Behaviours().Where(b => b.Enabled && !b.Started))
                {
                    behaviour.Started = started = true;
                    if (Call(behaviour, "Start") is IEnumerator routine) behaviour.StartCoroutine(routine);
                }
            } while (started);
            input?.Invoke();

            foreach (var behaviour in Behaviours().Where(b => b.Started))
            {
                // Only Update runs each frame in this stub; LateUpdate and FixedUpdate are never
                // called. Unity runs them every frame or physics step.
                if (behaviour.Enabled) Call(behaviour, "Update");
            }

            foreach (var coroutine in Coroutines.ToList())
            {
                if (!coroutine.Done && coroutine.LastFrame < Frames && Clock >= coroutine.ResumeAt - 1e-6) Step(coroutine);
            }
            Coroutines.RemoveAll(c => c.Done);

            if (_pendingScene is int scene) LoadNow(scene);
            foreach (var obj in DestroyQueue.ToList()) DestroyNow(obj);
            DestroyQueue.Clear();
            KeysDown.Clear();
        }

        public static void PressKey(KeyCode key) => KeysDown.Add(key);

        /// <summary>
        /// Clicks a button: its onClick runs when it is active and interactable.
        /// </summary>
        public static bool Click(GameObject target)
        {
            var button = target.GetComponent<UI.Button>();
            if (button is null || !button.isActiveAndEnabled || !button.interactable) return false;
            Guard(button.onClick.Invoke);
            return true;
        }

        /// <summary>
        /// Puts the pointer over an object: the raycast then finds it and its parents, topmost first;
        /// null points at nothing.
        /// </summary>
        public static PointerEventData PointAt(GameObject target)
        {
            _pointerHits = new List<GameObject>();
            for (var t = target?.transform; t is not null; t = t.parent) _pointerHits.Add(t.gameObject);
            if (target is not null) PointerPosition = target.transform.position;
            return new PointerEventData(EventSystem.current)
            {
                position = PointerPosition,
                pointerCurrentRaycast = new RaycastResult { gameObject = target },
            };
        }

        /// <summary>
        /// Here only the target, or its nearest parent with an enter handler, gets OnPointerEnter.
        /// Unity's input module sends it to every newly hovered object from the target up the
        /// hierarchy.
        /// </summary>
        public static void PointerEnter(GameObject target) => Send<IPointerEnterHandler>(target, PointAt(target), h => h.OnPointerEnter);

        public static void PointerExit(GameObject target)
        {
            var data = PointAt(null);
            Send<IPointerExitHandler>(target, data, h => h.OnPointerExit);
        }

        public static void PointerDown(GameObject target)
        {
            _pressed = target;
            Send<IPointerDownHandler>(target, PointAt(target), h => h.OnPointerDown);
        }

        /// <summary>
        /// Releases the pointer over an object: the up handler goes to the pressed one.
        /// </summary>
        public static void PointerUp(GameObject over)
        {
            var data = PointAt(over);
            // Only OnPointerUp is sent here. Unity's input module also sends OnPointerClick when
            // the pointer is released over the pressed object.
            Send<IPointerUpHandler>(_pressed ?? over, data, h => h.OnPointerUp);
            _pressed = null;
        }

        /// <summary>
        /// Drags an object from where it lies and drops it over another object, or over nothing.
        /// </summary>
        public static void Drag(GameObject dragged, GameObject target)
        {
            Send<IBeginDragHandler>(dragged, PointAt(dragged), h => h.OnBeginDrag);
            var data = PointAt(target);
            Send<IDragHandler>(dragged, data, h => h.OnDrag);
            // No OnDrop reaches the object under the pointer in this stub. Unity's input module
            // sends IDropHandler's OnDrop to it before OnEndDrag when a drag ends.
            Send<IEndDragHandler>(dragged, data, h => h.OnEndDrag);
        }

        internal static List<GameObject> PointerHits => _pointerHits.Where(o => o != null && o.activeInHierarchy).ToList();

        internal static void Print(string line) => Output.WriteLine(line);

        internal static void Register(GameObject gameObject)
        {
            gameObject.Scene = ActiveScene;
            Objects.Add(gameObject);
        }

        internal static IEnumerable<T> LiveComponents<T>() where T : Component =>
            SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<T>()).Where(c => !c.IsDestroyed);

        internal static Transform TransformOf(Object obj) => obj is GameObject g ? g.transform : ((Component)obj).transform;

        internal static void KeepOnLoad(Object target) => Root(TransformOf(target).gameObject).Scene = KeptScene;

        internal static void Destroy(Object obj)
        {
            if (!DestroyQueue.Contains(obj)) DestroyQueue.Add(obj);
        }

        /// <summary>
        /// Brings an object and its children up to date: Awake when first active in a scene, then
        /// OnEnable or OnDisable as each behaviour starts or stops being active and enabled.
        /// </summary>
        internal static void Refresh(GameObject gameObject)
        {
            if (_suspended > 0) return;
            foreach (var component in gameObject.Components.ToList()) Refresh(component);
            foreach (var child in gameObject.transform.Children.ToList()) Refresh(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { Owner = owner, Routine = routine };
            Step(coroutine);
            if (!coroutine.Done) Coroutines.Add(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine is not null) coroutine.Done = true;
        }

        /// <summary>
        /// Copies an object with its children and components. References inside the copy to the
        /// template's own objects point at the copy's; the rest are kept.
        /// </summary>
        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var source = TransformOf(original).gameObject;
            _suspended++;
            var copy = CloneTree(source, parent, map);
            foreach (var (from, to) in map.Where(p => p.Key is Component).ToList())
            {
                Serializer.CopyFields(from, to, map);
            }
            _suspended--;
            copy.Scene = parent is null ? ActiveScene : RootScene(parent.gameObject);
            foreach (var gameObject in map.Values.OfType<GameObject>()) Refresh(gameObject);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.SetActive(source.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            foreach (var component in source.Components.Where(c => c is not Transform))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType());
                clone.gameObject = copy;
                if (component is Behaviour behaviour) ((Behaviour)clone).enabled = behaviour.enabled;
                copy.Components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in source.transform.Children.ToList()) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void Refresh(Component component)
        {
            if (component is not MonoBehaviour behaviour || behaviour.IsDestroyed) return;
            var live = IsLive(behaviour.gameObject);
            if (live && !behaviour.Awoken)
            {
                behaviour.Awoken = true;
                Call(behaviour, "Awake");
            }
            var enable = live && behaviour.enabled;
            if (enable && !behaviour.Enabled)
            {
                behaviour.Enabled = true;
                Call(behaviour, "OnEnable");
            }
            else if (!enable && behaviour.Enabled)
            {
                behaviour.Enabled = false;
                Call(behaviour, "OnDisable");
            }
            if (!behaviour.gameObject.activeInHierarchy) StopAll(behaviour);
        }

        private static void StopAll(MonoBehaviour owner)
        {
            foreach (var coroutine in Coroutines.Where(c => c.Owner == (object)owner)) coroutine.Done = true;
        }

        private static bool IsLive(GameObject gameObject) =>
            !gameObject.IsDestroyed && gameObject.activeInHierarchy && RootScene(gameObject) != PrefabScene;

        private static GameObject Root(GameObject gameObject)
        {
            var transform = gameObject.transform;
            while (transform.parent is not null) transform = transform.parent;
            return transform.gameObject;
        }

        private static int RootScene(GameObject gameObject) => Root(gameObject).Scene;

        private static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.Where(o => !o.IsDestroyed).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();

        private static void LoadNow(int buildIndex)
        {
            _pendingScene = null;
            foreach (var gameObject in Objects.Where(o => o.transform.parent is null && o.Scene == ActiveScene).ToList())
            {
                DestroyNow(gameObject);
            }
            ActiveScene = buildIndex;
            var first = Objects.Count;
            _suspended++;
            Scenes[buildIndex]();
            _suspended--;
            foreach (var gameObject in Objects.Skip(first).ToList())
            {
                foreach (var component in gameObject.Components.ToList()) Refresh(component);
            }
        }

        internal static void LoadScene(int buildIndex) => _pendingScene = buildIndex;

        private static void DestroyNow(Object obj)
        {
            if (obj is null || obj.IsDestroyed) return;
            if (obj is not GameObject gameObject)
            {
                var component = (Component)obj;
                if (component is MonoBehaviour behaviour && behaviour.Enabled)
                {
                    behaviour.Enabled = false;
                    Call(behaviour, "OnDisable");
                }
                StopAll(component as MonoBehaviour);
                // A destroyed behaviour gets OnDisable but never OnDestroy in this stub, and scene
                // loads and Reset destroy through here too. Unity calls OnDestroy on a destroyed
                // behaviour whose Awake had run.
                component.IsDestroyed = true;
                return;
            }
            foreach (var child in gameObject.transform.Children.ToList()) DestroyNow(child.gameObject);
            foreach (var component in gameObject.Components.ToList()) DestroyNow(component);
            gameObject.IsDestroyed = true;
            gameObject.transform.parent?.Children.Remove(gameObject.transform);
            Objects.Remove(gameObject);
        }

        private static void Step(Coroutine coroutine)
        {
            coroutine.LastFrame = Frames;
            if (coroutine.Owner.IsDestroyed || !Guard(() => coroutine.Done |= !coroutine.Routine.MoveNext()))
            {
                coroutine.Done = true;
                return;
            }
            // Any yielded value other than WaitForSeconds, a Coroutine or WaitUntil included,
            // resumes on the next frame here. Unity waits for the yielded coroutine to finish or
            // the condition to hold.
            coroutine.ResumeAt = coroutine.Routine.Current is WaitForSeconds wait ? Clock + wait.Seconds : 0;
        }

        private static void Send<T>(GameObject target, PointerEventData data, Func<T, Action<PointerEventData>> handler)
        {
            for (var t = target?.transform; t is not null; t = t.parent)
            {
                var handlers = t.gameObject.Components.OfType<T>().Where(h => h is Behaviour b && !b.IsDestroyed && b.isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers) Guard(() => handler(h)(data));
                return;
            }
        }

        private static object Call(MonoBehaviour behaviour, string name)
        {
            var type = behaviour.GetType();
            if (!Methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; method is null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                }
                Methods[(type, name)] = method;
            }
            object result = null;
            if (method is not null) Guard(() => result = method.Invoke(behaviour, null));
            return result;
        }

        /// <summary>
        /// Runs a script's code; an exception is printed as the engine's console would, and the run
        /// goes on.
        /// </summary>
        private static bool Guard(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException { InnerException: not null } wrapped) e = wrapped.InnerException;
                Print($"[exception] {e.GetType().Name}: {e.Message}\n{e.StackTrace}");
                return false;
            }
        }
    }
}
