// Stand-in for iTween (the animation plug-in): each tween is an iTween component on the tweened object, stepped by the engine's frame clock in its Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        punch
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    // What a tween drives; a new tween of a kind replaces a running one of the same kind (never for values).
    private enum Kind
    {
        Move,
        Scale,
        Rotate,
        PunchPosition,
        PunchRotation,
        PunchScale,
        ShakePosition,
        ShakeRotation,
        Value
    }

    private enum Method
    {
        To,
        By,
        Add,
        Punch,
        Shake,
        Value
    }

    private enum ValueKind
    {
        Float,
        Vector2,
        Vector3,
        Color
    }

    // Frame times are sums of 1/60 s; a step this close to the end counts as reaching it.
    private const double Tolerance = 1e-5;

    private static readonly List<iTween> tweens = new List<iTween>();
    private static readonly double punchPeak = FindPunchPeak();

    private Kind kind;
    private Method method;
    private Hashtable args;
    private string tweenName;
    private float duration;
    private float delay;
    private EaseType easeType;
    private bool eased;
    private LoopType loopType;
    private bool ignoreTimeScale;
    private bool isLocal;
    private Space space;
    private bool running;
    private bool finished;
    private bool reverse;
    private double clock;

    // Captured when the tween begins, after its delay.
    private bool useLocal;
    private Vector3 startVector;
    private Vector3 endVector;
    private Vector3 amount;
    private Quaternion startRotation;
    private ValueKind valueKind;
    private float[] valueFrom;
    private float[] valueTo;
    private object currentValue;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        if (args == null)
        {
            return table;
        }
        if (args.Length % 2 != 0)
        {
            Debug.LogError("iTween.Hash: the arguments must come in key/value pairs.");
        }
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] != null)
            {
                table[args[i]] = args[i + 1];
            }
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move, Method.To);
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move, Method.By);
    }

    public static void MoveBy(GameObject target, Vector3 amount, float time)
    {
        MoveBy(target, Hash("amount", amount, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, Method.To);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, Method.By);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, Method.To);
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, Method.By);
    }

    public static void RotateAdd(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, Method.Add);
    }

    public static void PunchPosition(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.PunchPosition, Method.Punch);
    }

    public static void PunchRotation(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.PunchRotation, Method.Punch);
    }

    public static void PunchScale(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.PunchScale, Method.Punch);
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        PunchScale(target, Hash("amount", amount, "time", time));
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.ShakePosition, Method.Shake);
    }

    public static void ShakeRotation(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.ShakeRotation, Method.Shake);
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Value, Method.Value);
    }

    public static void Stop(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Finish();
        }
    }

    public static void StopByName(GameObject target, string name)
    {
        if (target == null)
        {
            return;
        }
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            if (tween.tweenName != null && tween.tweenName == name)
            {
                tween.Finish();
            }
        }
    }

    public static void StopByName(string name)
    {
        Prune();
        foreach (iTween tween in tweens.ToArray())
        {
            if (tween.tweenName != null && tween.tweenName == name)
            {
                tween.Finish();
            }
        }
    }

    private static void Launch(GameObject target, Hashtable source, Kind kind, Method method)
    {
        if (target == null)
        {
            Debug.LogWarning("iTween: the object to tween is missing.");
            return;
        }
        Hashtable args = new Hashtable(StringComparer.OrdinalIgnoreCase);
        if (source != null)
        {
            foreach (DictionaryEntry entry in source)
            {
                args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
            }
        }
        Prune();
        iTween tween = target.AddComponent<iTween>();
        tween.Configure(kind, method, args);
        tweens.Add(tween);
    }

    private static void Prune()
    {
        tweens.RemoveAll(t => t == null || t.finished);
    }

    private void Configure(Kind kind, Method method, Hashtable args)
    {
        this.kind = kind;
        this.method = method;
        this.args = args;
        tweenName = args["name"] as string;
        delay = Math.Max(0f, GetFloat("delay", 0f));
        ignoreTimeScale = GetBool("ignoretimescale", false);
        isLocal = GetBool("islocal", false);
        space = ReadSpace();
        loopType = ReadLoopType();
        eased = kind != Kind.PunchPosition && kind != Kind.PunchRotation && kind != Kind.PunchScale
            && kind != Kind.ShakePosition && kind != Kind.ShakeRotation;
        easeType = EaseType.easeOutExpo;
        if (Has("easetype") && TryReadEaseType(out EaseType given))
        {
            easeType = given;
            eased = true;
        }
    }

    private void Update()
    {
        if (finished)
        {
            return;
        }
        if (args == null)
        {
            // A copy made by Instantiate carries none of the tween's state.
            finished = true;
            Destroy(this);
            return;
        }
        clock += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!running)
        {
            if (clock + Tolerance < delay)
            {
                return;
            }
            clock = Math.Max(0.0, clock - delay);
            if (!BeginRunning())
            {
                return;
            }
        }
        Step();
    }

    // A tween without delay takes its start values in its Start, before any tween moves anything in that frame.
    private void Start()
    {
        if (args != null && delay <= 0f)
        {
            BeginRunning();
        }
    }

    // False when the tween gave way to another or ended at its start.
    private bool BeginRunning()
    {
        if (!Begin())
        {
            return false;
        }
        running = true;
        Fire("onstart", false, null);
        return !finished;
    }

    private void Step()
    {
        if (clock + Tolerance < duration)
        {
            float progress = (float)(clock / duration);
            Apply(reverse ? 1f - progress : progress);
            FireUpdate();
            return;
        }
        Apply(reverse ? 0f : 1f);
        FireUpdate();
        if (finished)
        {
            return;
        }
        if (loopType == LoopType.none)
        {
            Finish();
            Fire("oncomplete", false, null);
            return;
        }
        Fire("oncomplete", false, null);
        if (finished)
        {
            return;
        }
        clock = duration > 0f ? Math.Max(0.0, clock - duration) : 0.0;
        if (loopType == LoopType.pingPong)
        {
            reverse = !reverse;
        }
    }

    private void Finish()
    {
        if (finished)
        {
            return;
        }
        finished = true;
        tweens.Remove(this);
        Destroy(this);
    }

    // Settles conflicts with running tweens of the same kind, then captures the start values and the duration.
    private bool Begin()
    {
        if (kind != Kind.Value)
        {
            List<iTween> rivals = new List<iTween>();
            foreach (iTween other in GetComponents<iTween>())
            {
                if (other == this || other.finished || !other.running || other.kind != kind)
                {
                    continue;
                }
                if (other.method == method && SameArguments(other.args, args))
                {
                    Finish();
                    return false;
                }
                rivals.Add(other);
            }
            foreach (iTween rival in rivals)
            {
                rival.Finish();
            }
        }
        float distance;
        Transform t = transform;
        switch (kind)
        {
            case Kind.Move:
                if (method == Method.To)
                {
                    useLocal = isLocal;
                    startVector = useLocal ? t.localPosition : t.position;
                    endVector = ReadVector("position", startVector, true);
                    distance = Vector3.Distance(startVector, endVector);
                }
                else
                {
                    Vector3 by = ReadVector("amount", Vector3.zero, false);
                    startVector = t.localPosition;
                    amount = ToParentSpace(space == Space.World ? by : t.rotation * by);
                    endVector = startVector + amount;
                    distance = Magnitude(by);
                }
                break;
            case Kind.Scale:
                startVector = t.localScale;
                if (method == Method.To)
                {
                    endVector = ReadVector("scale", startVector, false);
                }
                else
                {
                    endVector = Vector3.Scale(startVector, ReadVector("amount", Vector3.one, false));
                }
                distance = Vector3.Distance(startVector, endVector);
                break;
            case Kind.Rotate:
                if (method == Method.To)
                {
                    useLocal = isLocal;
                    startVector = (useLocal ? t.localRotation : t.rotation).eulerAngles;
                    endVector = ReadVector("rotation", startVector, false);
                    amount = new Vector3(DeltaAngle(startVector.x, endVector.x), DeltaAngle(startVector.y, endVector.y), DeltaAngle(startVector.z, endVector.z));
                }
                else
                {
                    amount = ReadVector("amount", Vector3.zero, false);
                    if (method == Method.By)
                    {
                        amount = amount * 360f;
                    }
                    startRotation = space == Space.World ? t.rotation : t.localRotation;
                }
                distance = Magnitude(amount);
                break;
            case Kind.PunchPosition:
            case Kind.ShakePosition:
                amount = ReadVector("amount", Vector3.zero, false);
                distance = Magnitude(amount);
                if (kind == Kind.PunchPosition)
                {
                    startVector = t.localPosition;
                    if (!isLocal)
                    {
                        amount = ToParentSpace(space == Space.World ? amount : t.rotation * amount);
                    }
                }
                else
                {
                    useLocal = isLocal;
                    startVector = useLocal ? t.localPosition : t.position;
                }
                break;
            case Kind.PunchRotation:
            case Kind.ShakeRotation:
                amount = ReadVector("amount", Vector3.zero, false);
                distance = Magnitude(amount);
                startRotation = space == Space.World ? t.rotation : t.localRotation;
                break;
            case Kind.PunchScale:
                amount = ReadVector("amount", Vector3.zero, false);
                distance = Magnitude(amount);
                startVector = t.localScale;
                break;
            default:
                if (!ReadValues())
                {
                    Finish();
                    return false;
                }
                distance = 0f;
                for (int i = 0; i < valueFrom.Length; i++)
                {
                    distance += (valueTo[i] - valueFrom[i]) * (valueTo[i] - valueFrom[i]);
                }
                distance = (float)Math.Sqrt(distance);
                break;
        }
        if (Has("speed"))
        {
            float speed = GetFloat("speed", 0f);
            duration = speed > 0f ? distance / speed : 0f;
        }
        else
        {
            duration = GetFloat("time", 1f);
        }
        if (float.IsNaN(duration) || duration < 0f)
        {
            duration = 0f;
        }
        return true;
    }

    // Puts the tweened value at a point of its course: 0 is the start, 1 the end.
    private void Apply(float progress)
    {
        float e = eased ? Ease(easeType, progress) : Clamp01(progress);
        Transform t = transform;
        switch (kind)
        {
            case Kind.Move:
                if (method == Method.To && !useLocal)
                {
                    t.position = Mix(startVector, endVector, e);
                }
                else
                {
                    t.localPosition = Mix(startVector, endVector, e);
                }
                break;
            case Kind.Scale:
                t.localScale = Mix(startVector, endVector, e);
                break;
            case Kind.Rotate:
                if (method == Method.To)
                {
                    Quaternion rotation = e == 1f ? Quaternion.Euler(endVector.x, endVector.y, endVector.z)
                        : e == 0f ? Quaternion.Euler(startVector.x, startVector.y, startVector.z)
                        : Euler(startVector + amount * e);
                    if (useLocal)
                    {
                        t.localRotation = rotation;
                    }
                    else
                    {
                        t.rotation = rotation;
                    }
                }
                else
                {
                    Turn(amount, e);
                }
                break;
            case Kind.PunchPosition:
                t.localPosition = Offset(startVector, amount, PunchCurve(e));
                break;
            case Kind.PunchRotation:
                Turn(amount, PunchCurve(e));
                break;
            case Kind.PunchScale:
                t.localScale = Offset(startVector, amount, PunchCurve(e));
                break;
            case Kind.ShakePosition:
                Vector3 spot = e >= 1f ? startVector : startVector + RandomWithin(amount) * (1f - e);
                if (useLocal)
                {
                    t.localPosition = spot;
                }
                else
                {
                    t.position = spot;
                }
                break;
            case Kind.ShakeRotation:
                if (e >= 1f)
                {
                    Turn(Vector3.zero, 0f);
                }
                else
                {
                    Turn(RandomWithin(amount), 1f - e);
                }
                break;
            default:
                float[] mixed = new float[valueFrom.Length];
                for (int i = 0; i < mixed.Length; i++)
                {
                    mixed[i] = Mix(valueFrom[i], valueTo[i], e);
                }
                currentValue = BoxValue(mixed);
                break;
        }
    }

    // Rotation from the start by euler degrees times a factor, about the object's own axes (Space.Self) or the world's.
    private void Turn(Vector3 euler, float factor)
    {
        Quaternion rotation = factor == 0f ? startRotation : (space == Space.World ? Euler(euler * factor) * startRotation : startRotation * Euler(euler * factor));
        if (space == Space.World)
        {
            transform.rotation = rotation;
        }
        else
        {
            transform.localRotation = rotation;
        }
    }

    private void FireUpdate()
    {
        if (kind == Kind.Value)
        {
            Fire("onupdate", true, currentValue);
        }
        else
        {
            Fire("onupdate", false, null);
        }
    }

    // Delivers "onstart", "onupdate" or "oncomplete": a method name sent to the "...target" object, or a delegate called directly.
    private void Fire(string hook, bool withValue, object value)
    {
        object callback = args[hook];
        if (callback == null)
        {
            return;
        }
        object parameter = withValue ? value : args[hook + "params"];
        if (callback is string methodName)
        {
            if (methodName.Length == 0)
            {
                return;
            }
            GameObject receiver = Receiver(args[hook + "target"]);
            if (receiver == null)
            {
                return;
            }
            if (parameter != null)
            {
                receiver.SendMessage(methodName, parameter);
            }
            else
            {
                receiver.SendMessage(methodName);
            }
            return;
        }
        Delegate action = callback as Delegate;
        if (action == null)
        {
            Debug.LogWarning("iTween: the " + hook + " callback must be a method name or a delegate.");
            return;
        }
        try
        {
            if (action is Action<object> withArgument)
            {
                withArgument(parameter);
            }
            else if (action is Action plain)
            {
                plain();
            }
            else
            {
                action.DynamicInvoke(action.Method.GetParameters().Length == 0 ? null : new[] { parameter });
            }
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException ?? e);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    private GameObject Receiver(object given)
    {
        if (ReferenceEquals(given, null))
        {
            return gameObject;
        }
        if (given is GameObject go)
        {
            return go == null ? null : go;
        }
        if (given is Component component)
        {
            return component == null ? null : component.gameObject;
        }
        return gameObject;
    }

    private static bool SameArguments(Hashtable a, Hashtable b)
    {
        if (a == null || b == null || a.Count != b.Count)
        {
            return false;
        }
        foreach (DictionaryEntry entry in a)
        {
            if (!b.ContainsKey(entry.Key) || !object.Equals(entry.Value, b[entry.Key]))
            {
                return false;
            }
        }
        return true;
    }

    private bool Has(string key)
    {
        return args[key] != null;
    }

    private float GetFloat(string key, float fallback)
    {
        object value = args[key];
        if (value is float f)
        {
            return f;
        }
        if (value is IConvertible && !(value is bool))
        {
            try
            {
                return Convert.ToSingle(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return fallback;
            }
        }
        return fallback;
    }

    private bool GetBool(string key, bool fallback)
    {
        object value = args[key];
        if (value is bool b)
        {
            return b;
        }
        if (value is string s)
        {
            return bool.TryParse(s, out bool parsed) ? parsed : fallback;
        }
        if (value is IConvertible)
        {
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
            }
            catch (Exception)
            {
                return fallback;
            }
        }
        return fallback;
    }

    // The vector under key, else the basis with any of "x", "y", "z" put in.
    private Vector3 ReadVector(string key, Vector3 basis, bool worldPoint)
    {
        object value = args[key];
        if (value is Vector3 v3)
        {
            return v3;
        }
        if (value is Vector2 v2)
        {
            return new Vector3(v2.x, v2.y, basis.z);
        }
        if (value is Transform other && other != null)
        {
            if (key == "rotation")
            {
                return (isLocal ? other.localRotation : other.rotation).eulerAngles;
            }
            if (key == "scale")
            {
                return other.localScale;
            }
            return worldPoint && !isLocal ? other.position : other.localPosition;
        }
        if (value is Quaternion q)
        {
            return q.eulerAngles;
        }
        Vector3 result = basis;
        result.x = GetFloat("x", result.x);
        result.y = GetFloat("y", result.y);
        result.z = GetFloat("z", result.z);
        return result;
    }

    private Space ReadSpace()
    {
        object value = args["space"];
        if (value is Space s)
        {
            return s;
        }
        if (value is string text && Enum.TryParse(text, true, out Space parsed))
        {
            return parsed;
        }
        return Space.Self;
    }

    private LoopType ReadLoopType()
    {
        object value = args["looptype"];
        if (value is LoopType l)
        {
            return l;
        }
        if (value is string text && Enum.TryParse(text, true, out LoopType parsed))
        {
            return parsed;
        }
        if (value is int number && Enum.IsDefined(typeof(LoopType), number))
        {
            return (LoopType)number;
        }
        return LoopType.none;
    }

    private bool TryReadEaseType(out EaseType result)
    {
        object value = args["easetype"];
        result = EaseType.easeOutExpo;
        if (value is EaseType e)
        {
            result = e;
            return true;
        }
        if (value is string text && Enum.TryParse(text, true, out EaseType parsed))
        {
            result = parsed;
            return true;
        }
        if (value is int number && Enum.IsDefined(typeof(EaseType), number))
        {
            result = (EaseType)number;
            return true;
        }
        Debug.LogWarning("iTween: unknown easetype '" + value + "'.");
        return false;
    }

    private bool ReadValues()
    {
        object from = args["from"];
        object to = args["to"];
        if (from is Color || to is Color)
        {
            if (!(from is Color c0) || !(to is Color c1))
            {
                return BadValues(from, to);
            }
            valueKind = ValueKind.Color;
            valueFrom = new[] { c0.r, c0.g, c0.b, c0.a };
            valueTo = new[] { c1.r, c1.g, c1.b, c1.a };
            return true;
        }
        if (from is Vector3 || to is Vector3 || from is Vector2 || to is Vector2)
        {
            valueKind = from is Vector3 || to is Vector3 ? ValueKind.Vector3 : ValueKind.Vector2;
            if (!TryVector(from, out Vector3 v0) || !TryVector(to, out Vector3 v1))
            {
                return BadValues(from, to);
            }
            valueFrom = valueKind == ValueKind.Vector3 ? new[] { v0.x, v0.y, v0.z } : new[] { v0.x, v0.y };
            valueTo = valueKind == ValueKind.Vector3 ? new[] { v1.x, v1.y, v1.z } : new[] { v1.x, v1.y };
            return true;
        }
        if (from is IConvertible && to is IConvertible && !(from is string) && !(to is string) && !(from is bool) && !(to is bool))
        {
            valueKind = ValueKind.Float;
            valueFrom = new[] { Convert.ToSingle(from, CultureInfo.InvariantCulture) };
            valueTo = new[] { Convert.ToSingle(to, CultureInfo.InvariantCulture) };
            return true;
        }
        return BadValues(from, to);
    }

    private static bool TryVector(object value, out Vector3 vector)
    {
        if (value is Vector3 v3)
        {
            vector = v3;
            return true;
        }
        if (value is Vector2 v2)
        {
            vector = new Vector3(v2.x, v2.y, 0f);
            return true;
        }
        vector = Vector3.zero;
        return false;
    }

    private static bool BadValues(object from, object to)
    {
        Debug.LogError("iTween.ValueTo: 'from' and 'to' must both be float, Vector2, Vector3 or Color (got " + Describe(from) + " and " + Describe(to) + ").");
        return false;
    }

    private static string Describe(object value)
    {
        return value == null ? "nothing" : value.GetType().Name;
    }

    private object BoxValue(float[] v)
    {
        switch (valueKind)
        {
            case ValueKind.Vector2:
                return new Vector2(v[0], v[1]);
            case ValueKind.Vector3:
                return new Vector3(v[0], v[1], v[2]);
            case ValueKind.Color:
                return new Color(v[0], v[1], v[2], v[3]);
            default:
                return v[0];
        }
    }

    // A world-space displacement as a change of localPosition.
    private Vector3 ToParentSpace(Vector3 world)
    {
        Transform parent = transform.parent;
        if (parent == null)
        {
            return world;
        }
        Vector3 local = Quaternion.Inverse(parent.rotation) * world;
        Vector3 scale = parent.lossyScale;
        return new Vector3(Divide(local.x, scale.x), Divide(local.y, scale.y), Divide(local.z, scale.z));
    }

    private static Vector3 RandomWithin(Vector3 extent)
    {
        return new Vector3(UnityEngine.Random.Range(-extent.x, extent.x), UnityEngine.Random.Range(-extent.y, extent.y), UnityEngine.Random.Range(-extent.z, extent.z));
    }

    private static Quaternion Euler(Vector3 v)
    {
        return Quaternion.Euler(v.x, v.y, v.z);
    }

    private static float Divide(float value, float by)
    {
        return by == 0f ? 0f : value / by;
    }

    private static float Magnitude(Vector3 v)
    {
        return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
    }

    // The signed shortest turn from one angle to another, in degrees.
    private static float DeltaAngle(float from, float to)
    {
        float d = (to - from) % 360f;
        if (d > 180f)
        {
            d -= 360f;
        }
        else if (d < -180f)
        {
            d += 360f;
        }
        return d;
    }

    private static float Mix(float a, float b, float e)
    {
        return e == 1f ? b : (e == 0f ? a : a + (b - a) * e);
    }

    private static Vector3 Mix(Vector3 a, Vector3 b, float e)
    {
        return new Vector3(Mix(a.x, b.x, e), Mix(a.y, b.y, e), Mix(a.z, b.z, e));
    }

    private static Vector3 Offset(Vector3 start, Vector3 by, float factor)
    {
        return factor == 0f ? start : start + by * factor;
    }

    private static float Clamp01(float t)
    {
        return t < 0f ? 0f : (t > 1f ? 1f : t);
    }

    // 0 at both ends: a quick swing out to 1, then three and a half decaying swings back through the rest.
    private static float PunchCurve(float t)
    {
        if (t <= 0f || t >= 1f)
        {
            return 0f;
        }
        double u = 1.0 - t;
        return (float)(Math.Sin(7.0 * Math.PI * t) * u * u * u / punchPeak);
    }

    private static double FindPunchPeak()
    {
        double peak = 0.0;
        for (int i = 1; i < 1000; i++)
        {
            double t = i / 7000.0;
            double u = 1.0 - t;
            peak = Math.Max(peak, Math.Sin(7.0 * Math.PI * t) * u * u * u);
        }
        return peak;
    }

    private static float Ease(EaseType type, float t)
    {
        if (type == EaseType.punch)
        {
            return PunchCurve(t);
        }
        if (t <= 0f)
        {
            return 0f;
        }
        if (t >= 1f)
        {
            return 1f;
        }
        double x = t;
        double r;
        const double back = 1.70158;
        const double backInOut = back * 1.525;
        switch (type)
        {
            case EaseType.easeInQuad:
                r = x * x;
                break;
            case EaseType.easeOutQuad:
                r = 1.0 - (1.0 - x) * (1.0 - x);
                break;
            case EaseType.easeInOutQuad:
                r = x < 0.5 ? 2.0 * x * x : 1.0 - Math.Pow(2.0 - 2.0 * x, 2) / 2.0;
                break;
            case EaseType.easeInCubic:
                r = x * x * x;
                break;
            case EaseType.easeOutCubic:
                r = 1.0 - Math.Pow(1.0 - x, 3);
                break;
            case EaseType.easeInOutCubic:
                r = x < 0.5 ? 4.0 * x * x * x : 1.0 - Math.Pow(2.0 - 2.0 * x, 3) / 2.0;
                break;
            case EaseType.easeInQuart:
                r = Math.Pow(x, 4);
                break;
            case EaseType.easeOutQuart:
                r = 1.0 - Math.Pow(1.0 - x, 4);
                break;
            case EaseType.easeInOutQuart:
                r = x < 0.5 ? 8.0 * Math.Pow(x, 4) : 1.0 - Math.Pow(2.0 - 2.0 * x, 4) / 2.0;
                break;
            case EaseType.easeInQuint:
                r = Math.Pow(x, 5);
                break;
            case EaseType.easeOutQuint:
                r = 1.0 - Math.Pow(1.0 - x, 5);
                break;
            case EaseType.easeInOutQuint:
                r = x < 0.5 ? 16.0 * Math.Pow(x, 5) : 1.0 - Math.Pow(2.0 - 2.0 * x, 5) / 2.0;
                break;
            case EaseType.easeInSine:
                r = 1.0 - Math.Cos(x * Math.PI / 2.0);
                break;
            case EaseType.easeOutSine:
                r = Math.Sin(x * Math.PI / 2.0);
                break;
            case EaseType.easeInOutSine:
                r = (1.0 - Math.Cos(x * Math.PI)) / 2.0;
                break;
            case EaseType.easeInExpo:
                r = Math.Pow(2.0, 10.0 * x - 10.0);
                break;
            case EaseType.easeOutExpo:
                r = 1.0 - Math.Pow(2.0, -10.0 * x);
                break;
            case EaseType.easeInOutExpo:
                r = x < 0.5 ? Math.Pow(2.0, 20.0 * x - 10.0) / 2.0 : (2.0 - Math.Pow(2.0, 10.0 - 20.0 * x)) / 2.0;
                break;
            case EaseType.easeInCirc:
                r = 1.0 - Math.Sqrt(1.0 - x * x);
                break;
            case EaseType.easeOutCirc:
                r = Math.Sqrt(1.0 - (x - 1.0) * (x - 1.0));
                break;
            case EaseType.easeInOutCirc:
                r = x < 0.5 ? (1.0 - Math.Sqrt(1.0 - 4.0 * x * x)) / 2.0 : (Math.Sqrt(1.0 - Math.Pow(2.0 - 2.0 * x, 2)) + 1.0) / 2.0;
                break;
            case EaseType.spring:
                r = 1.0 - Math.Cos(4.5 * Math.PI * x) * Math.Exp(-6.0 * x);
                break;
            case EaseType.easeInBounce:
                r = 1.0 - BounceOut(1.0 - x);
                break;
            case EaseType.easeOutBounce:
                r = BounceOut(x);
                break;
            case EaseType.easeInOutBounce:
                r = x < 0.5 ? (1.0 - BounceOut(1.0 - 2.0 * x)) / 2.0 : (1.0 + BounceOut(2.0 * x - 1.0)) / 2.0;
                break;
            case EaseType.easeInBack:
                r = x * x * ((back + 1.0) * x - back);
                break;
            case EaseType.easeOutBack:
                r = 1.0 + (back + 1.0) * Math.Pow(x - 1.0, 3) + back * Math.Pow(x - 1.0, 2);
                break;
            case EaseType.easeInOutBack:
                r = x < 0.5
                    ? Math.Pow(2.0 * x, 2) * ((backInOut + 1.0) * 2.0 * x - backInOut) / 2.0
                    : (Math.Pow(2.0 * x - 2.0, 2) * ((backInOut + 1.0) * (2.0 * x - 2.0) + backInOut) + 2.0) / 2.0;
                break;
            case EaseType.easeInElastic:
                r = -Math.Pow(2.0, 10.0 * x - 10.0) * Math.Sin((10.0 * x - 10.75) * (2.0 * Math.PI / 3.0));
                break;
            case EaseType.easeOutElastic:
                r = Math.Pow(2.0, -10.0 * x) * Math.Sin((10.0 * x - 0.75) * (2.0 * Math.PI / 3.0)) + 1.0;
                break;
            case EaseType.easeInOutElastic:
                r = x < 0.5
                    ? -(Math.Pow(2.0, 20.0 * x - 10.0) * Math.Sin((20.0 * x - 11.125) * (2.0 * Math.PI / 4.5))) / 2.0
                    : Math.Pow(2.0, 10.0 - 20.0 * x) * Math.Sin((20.0 * x - 11.125) * (2.0 * Math.PI / 4.5)) / 2.0 + 1.0;
                break;
            default:
                r = x;
                break;
        }
        return (float)r;
    }

    private static double BounceOut(double x)
    {
        const double n = 7.5625;
        const double d = 2.75;
        if (x < 1.0 / d)
        {
            return n * x * x;
        }
        if (x < 2.0 / d)
        {
            x -= 1.5 / d;
            return n * x * x + 0.75;
        }
        if (x < 2.5 / d)
        {
            x -= 2.25 / d;
            return n * x * x + 0.9375;
        }
        x -= 2.625 / d;
        return n * x * x + 0.984375;
    }
}
