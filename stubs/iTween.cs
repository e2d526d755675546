// Replacement for iTween: each tween is an iTween component on its object that moves, turns or
// scales it frame by frame and removes itself when done; a pingPong tween runs until destroyed.
// Every ease is linear here.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInCirc, spring, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Rotate, Scale, Punch }

    Kind kind;
    Vector3 from, to;
    float time, delay, start;
    bool pingPong;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // An odd count of arguments drops the last one in this stub. iTween instead logs an error
        // and returns null when the count is odd.
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args, target.transform.position, Axes(args, target.transform.position));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Rotate, args, target.transform.eulerAngles, Axes(args, target.transform.eulerAngles));
    }

    // Turns at once to the given angles, then back to where the object stood.
    public static void RotateFrom(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.eulerAngles;
        target.transform.eulerAngles = Axes(args, now);
        Launch(target, Kind.Rotate, args, target.transform.eulerAngles, now);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args, target.transform.localScale, Axes(args, target.transform.localScale));
    }

    // Swells by the given amounts and comes back to the start scale.
    public static void PunchScale(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Punch, args, target.transform.localScale, Axes(args, Vector3.zero));
    }

    static Vector3 Axes(Hashtable args, Vector3 v)
    {
        return new Vector3(Value(args, "x", v.x), Value(args, "y", v.y), Value(args, "z", v.z));
    }

    static float Value(Hashtable args, string key, float otherwise)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    // A new tween of a kind replaces the one of that kind running on the object.
    static void Launch(GameObject target, Kind kind, Hashtable args, Vector3 from, Vector3 to)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.kind == kind)
            {
                running.enabled = false;
                Destroy(running);
            }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.to = to;
        tween.delay = Value(args, "delay", 0);
        tween.time = args.Contains("time") ? Value(args, "time", 1) : args.Contains("speed") ? Vector3.Distance(from, to) / Value(args, "speed", 1) : 1;
        // Only a LoopType value is read here, and a string such as "pingPong" would fail this
        // cast. iTween also accepts the loop type as a string, which it parses.
        tween.pingPong = args.Contains("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
        tween.start = Time.time;
    }

    void Update()
    {
        float elapsed = Time.time - start - delay;
        if (elapsed < 0)
            return;
        float p = time <= 0 || elapsed >= time - 1e-4f ? 1 : elapsed / time;
        switch (kind)
        {
            case Kind.Move:
                transform.position = Vector3.Lerp(from, to, p);
                break;
            case Kind.Rotate:
                transform.eulerAngles = Vector3.Lerp(from, to, p);
                break;
            case Kind.Scale:
                transform.localScale = Vector3.Lerp(from, to, p);
                break;
            case Kind.Punch:
                transform.localScale = from + to * (p >= 1 ? 0 : (float)Math.Sin(Math.PI * p));
                break;
        }
        if (p < 1)
            return;
        if (pingPong)
        {
            if (kind != Kind.Punch)
            {
                Vector3 back = from;
                from = to;
                to = back;
            }
            start = Time.time;
            delay = 0;
        }
        else
        {
            enabled = false;
            Destroy(this);
        }
    }
}
