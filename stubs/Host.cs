// The host of the engine stand-in, not a Unity class: it keeps the live world, runs its frames and
// life cycle as Unity does, loads the scenes that the program registers, and lets the example and
// the tests act as the player, the physics and the animations would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    static readonly List<GameObject> objects = new List<GameObject>();
    static readonly List<UnityEngine.Object> doomed = new List<UnityEngine.Object>();
    static readonly List<Coroutine> coroutines = new List<Coroutine>();
    static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
    static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
    static bool nextMouseHeld;
    static Vector3 nextMousePosition;
    static int sceneToLoad = -1;
    static bool building;

    internal static int ActiveScene { get; private set; }

    /// <summary>
    /// What builds the objects of a scene; a load ends every live object, then calls it.
    /// </summary>
    public static void RegisterScene(int buildIndex, Action build)
    {
        scenes[buildIndex] = build;
    }

    /// <summary>
    /// Keeps the object and what is put under it out of the live world until it is instantiated.
    /// </summary>
    public static void Prefab(GameObject gameObject)
    {
        gameObject.prefab = true;
    }

    public static void PressKey(KeyCode key)
    {
        nextKeys.Add(key);
    }

    public static void Mouse(Vector3 position, bool held)
    {
        nextMousePosition = position;
        nextMouseHeld = held;
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Input.keysDown = nextKeys;
        nextKeys = new HashSet<KeyCode>();
        Input.mouseWasHeld = Input.mouseHeld;
        Input.mouseHeld = nextMouseHeld;
        Input.mousePosition = nextMousePosition;
        foreach (MonoBehaviour behaviour in Running())
        {
            if (behaviour.running && !behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }
        foreach (MonoBehaviour behaviour in Running())
        {
            if (behaviour.running && behaviour.started)
            {
                Call(behaviour, "Update");
            }
        }
        foreach (Coroutine coroutine in coroutines.ToArray())
        {
            coroutine.wait -= deltaTime;
            // Here a disabled behaviour's coroutines end too, while Unity stops them only when the
            // object is deactivated or destroyed; and any yield other than WaitForSeconds resumes
            // the next frame, where Unity would wait for a yielded coroutine or AsyncOperation to
            // finish.
            if (!coroutine.owner.running || (coroutine.wait <= 0f && !coroutine.Step()))
            {
                coroutines.Remove(coroutine);
            }
        }
        while (doomed.Count > 0)
        {
            UnityEngine.Object obj = doomed[0];
            doomed.RemoveAt(0);
            DestroyNow(obj);
        }
        if (sceneToLoad >= 0)
        {
            Load();
        }
    }

    /// <summary>
    /// Sends a message, such as OnApplicationFocus or an animation event, to every live active
    /// object.
    /// </summary>
    public static void Broadcast(string methodName, object value = null)
    {
        foreach (GameObject gameObject in objects.ToArray())
        {
            if (IsLive(gameObject) && gameObject.activeInHierarchy)
            {
                gameObject.SendMessage(methodName, value);
            }
        }
    }

    internal static GameObject Find(string name)
    {
        return objects.Find(gameObject => gameObject.name == name && IsLive(gameObject) && gameObject.activeInHierarchy);
    }

    /// <summary>
    /// The active scene, then each live active object under its parent with its position, its text
    /// and its Animator's values.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("scene " + ActiveScene + "\n");
        foreach (GameObject gameObject in objects)
        {
            if (gameObject.transform.parent == null && IsLive(gameObject))
            {
                Describe(gameObject, "", screen);
            }
        }
        return screen.ToString();
    }

    static void Describe(GameObject gameObject, string indent, StringBuilder screen)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        screen.Append(indent + gameObject.name + " " + gameObject.transform.position);
        Text text = gameObject.GetComponent<Text>();
        TextMeshProUGUI textMesh = gameObject.GetComponent<TextMeshProUGUI>();
        if (text != null || textMesh != null)
        {
            screen.Append(" \"" + (text != null ? text.text : textMesh.text) + "\"");
        }
        Animator animator = gameObject.GetComponent<Animator>();
        if (animator != null)
        {
            screen.Append(" " + animator.Values());
        }
        screen.Append("\n");
        foreach (Transform child in gameObject.transform.children)
        {
            Describe(child.gameObject, indent + "  ", screen);
        }
    }

    internal static void Register(GameObject gameObject)
    {
        objects.Add(gameObject);
    }

    internal static Component Attach(GameObject gameObject, Type type)
    {
        Component component = (Component)Activator.CreateInstance(type, true);
        component.owner = gameObject;
        gameObject.components.Add(component);
        return component;
    }

    static bool IsLive(GameObject gameObject)
    {
        Transform root = gameObject.transform;
        while (root.parent != null)
        {
            root = root.parent;
        }
        return !gameObject.destroyed && !root.gameObject.prefab;
    }

    /// <summary>
    /// The running behaviours, in the order their objects were made; Unity fixes no order.
    /// </summary>
    static List<MonoBehaviour> Running()
    {
        List<MonoBehaviour> running = new List<MonoBehaviour>();
        foreach (GameObject gameObject in objects)
        {
            foreach (Component component in gameObject.components)
            {
                if (component is MonoBehaviour behaviour && behaviour.running)
                {
                    running.Add(behaviour);
                }
            }
        }
        return running;
    }

    /// <summary>
    /// Brings the life cycle of the object and its children in step with whether each is live,
    /// active and enabled: Awake once, then OnEnable or OnDisable.
    /// </summary>
    internal static void Refresh(GameObject gameObject)
    {
        foreach (Component component in gameObject.components.ToArray())
        {
            Refresh(component);
        }
        foreach (Transform child in gameObject.transform.children.ToArray())
        {
            Refresh(child.gameObject);
        }
    }

    internal static void Refresh(Component component)
    {
        if (building || component.destroyed || !(component is MonoBehaviour behaviour))
        {
            return;
        }
        bool active = IsLive(component.owner) && component.owner.activeInHierarchy;
        if (active && !behaviour.awoken)
        {
            behaviour.awoken = true;
            Call(behaviour, "Awake");
        }
        SetRunning(behaviour, active && behaviour.enabled);
    }

    static void SetRunning(MonoBehaviour behaviour, bool running)
    {
        if (behaviour.running == running)
        {
            return;
        }
        behaviour.running = running;
        if (running)
        {
            Call(behaviour, "OnEnable");
            return;
        }
        Call(behaviour, "OnDisable");
        Action disabled = behaviour.disabled;
        behaviour.disabled = null;
        disabled?.Invoke();
    }

    /// <summary>
    /// Calls a method by name, private ones and those of base classes too; a message to an object
    /// without it does nothing.
    /// </summary>
    internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
    {
        MethodInfo method = FindMethod(behaviour.GetType(), methodName);
        if (method == null)
        {
            return;
        }
        try
        {
            method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { value });
        }
        catch (TargetInvocationException exception)
        {
            // The exception leaves Frame and cuts the rest of the frame short; Unity logs an
            // exception thrown from a message and goes on with the other behaviours.
            ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
        }
    }

    static MethodInfo FindMethod(Type type, string methodName)
    {
        if (methods.TryGetValue((type, methodName), out MethodInfo found))
        {
            return found;
        }
        for (Type declaring = type; found == null && declaring != typeof(MonoBehaviour); declaring = declaring.BaseType)
        {
            foreach (MethodInfo method in declaring.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (method.Name == methodName && method.GetParameters().Length <= 1)
                {
                    found = method;
                }
            }
        }
        methods[(type, methodName)] = found;
        return found;
    }

    internal static void Start(Coroutine coroutine)
    {
        if (coroutine.Step())
        {
            coroutines.Add(coroutine);
        }
    }

    internal static void Destroy(UnityEngine.Object obj)
    {
        if (!doomed.Contains(obj))
        {
            doomed.Add(obj);
        }
    }

    static void DestroyNow(UnityEngine.Object obj)
    {
        if (obj.destroyed)
        {
            return;
        }
        if (obj is GameObject gameObject)
        {
            Deactivate(gameObject);
            End(gameObject);
            if (gameObject.transform.parent != null)
            {
                gameObject.transform.parent.children.Remove(gameObject.transform);
            }
        }
        else
        {
            Component component = (Component)obj;
            End(component);
            component.owner.components.Remove(component);
        }
    }

    static void Deactivate(GameObject gameObject)
    {
        foreach (Component component in gameObject.components.ToArray())
        {
            if (component is MonoBehaviour behaviour)
            {
                SetRunning(behaviour, false);
            }
        }
        foreach (Transform child in gameObject.transform.children.ToArray())
        {
            Deactivate(child.gameObject);
        }
    }

    static void End(GameObject gameObject)
    {
        foreach (Component component in gameObject.components.ToArray())
        {
            End(component);
        }
        foreach (Transform child in gameObject.transform.children.ToArray())
        {
            End(child.gameObject);
        }
        gameObject.destroyed = true;
        objects.Remove(gameObject);
    }

    static void End(Component component)
    {
        if (component is MonoBehaviour behaviour)
        {
            SetRunning(behaviour, false);
            if (behaviour.awoken)
            {
                Call(behaviour, "OnDestroy");
                behaviour.destroying?.Invoke();
            }
        }
        component.destroyed = true;
    }

    internal static AsyncOperation LoadScene(int buildIndex)
    {
        // A second request before the frame ends replaces the first, so only the last index loads,
        // yet every operation handed out is then marked done.
        sceneToLoad = buildIndex;
        AsyncOperation operation = new AsyncOperation();
        loading.Add(operation);
        return operation;
    }

    static void Load()
    {
        int buildIndex = sceneToLoad;
        sceneToLoad = -1;
        foreach (GameObject gameObject in objects.ToArray())
        {
            if (gameObject.transform.parent == null && IsLive(gameObject))
            {
                // Every live root object ends on a load; Unity keeps objects marked with
                // DontDestroyOnLoad.
                DestroyNow(gameObject);
            }
        }
        objects.Clear();
        coroutines.Clear();
        doomed.Clear();
        ActiveScene = buildIndex;
        building = true;
        try
        {
            // An index never registered throws KeyNotFoundException here, after every object has
            // already been ended; Unity logs an error for a scene not in the build and keeps the
            // current one.
            scenes[buildIndex]();
        }
        finally
        {
            building = false;
        }
        foreach (GameObject gameObject in objects.ToArray())
        {
            if (gameObject.transform.parent == null)
            {
                Refresh(gameObject);
            }
        }
        foreach (AsyncOperation operation in loading)
        {
            operation.isDone = true;
        }
        loading.Clear();
    }

    /// <summary>
    /// A deep copy of the hierarchy; its references into the copied hierarchy point at the copies.
    /// </summary>
    internal static GameObject Clone(GameObject original)
    {
        Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        List<GameObject> created = new List<GameObject>();
        Shell(original, copies, created);
        foreach (KeyValuePair<object, object> pair in copies)
        {
            CopyFields(pair.Key, pair.Value, copies);
        }
        GameObject copy = (GameObject)copies[original];
        copy.transform.parentTransform = null;
        copy.transform.localPosition = original.transform.position;
        objects.AddRange(created);
        Refresh(copy);
        return copy;
    }

    static void Shell(GameObject original, Dictionary<object, object> copies, List<GameObject> created)
    {
        GameObject copy = (GameObject)RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
        copies[original] = copy;
        created.Add(copy);
        foreach (Component component in original.components)
        {
            copies[component] = RuntimeHelpers.GetUninitializedObject(component.GetType());
        }
        foreach (Transform child in original.transform.children)
        {
            Shell(child.gameObject, copies, created);
        }
    }

    static void CopyFields(object original, object copy, Dictionary<object, object> copies)
    {
        for (Type type = original.GetType(); type != typeof(object); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Every field without NonSerialized is copied, private ones and delegates
                // included; Unity's Instantiate copies only what it serializes, so a private field
                // without SerializeField starts at its default there.
                if (!field.IsDefined(typeof(NonSerializedAttribute)))
                {
                    field.SetValue(copy, CopyValue(field.GetValue(original), copies));
                }
            }
        }
    }

    static object CopyValue(object value, Dictionary<object, object> copies)
    {
        if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
        {
            return value;
        }
        if (copies.TryGetValue(value, out object copy))
        {
            return copy;
        }
        Type type = value.GetType();
        if (value is Array array)
        {
            Array arrayCopy = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++)
            {
                arrayCopy.SetValue(CopyValue(array.GetValue(i), copies), i);
            }
            return arrayCopy;
        }
        if (value is IList list && type.IsGenericType)
        {
            IList listCopy = (IList)Activator.CreateInstance(type);
            foreach (object item in list)
            {
                listCopy.Add(CopyValue(item, copies));
            }
            return listCopy;
        }
        if (!(value is UnityEngine.Object) && type.IsDefined(typeof(SerializableAttribute), false))
        {
            object serializableCopy = RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, serializableCopy, copies);
            return serializableCopy;
        }
        // Any other object, a Dictionary for one, ends up shared by the original and the copy
        // rather than copied.
        return value;
    }
}
