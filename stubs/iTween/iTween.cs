// Stand-in for the iTween plug-in: scale, move, rotate, colour and value tweens that run on frames.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class iTween {

    public enum EaseType { linear, easeOutBack, easeOutElastic }

    public enum LoopType { none, loop, pingPong }

    // Keys are read without regard to case.
    public static Hashtable Hash(params object[] args) {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false); }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", false); }

    // Turns by the given degrees.
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", true); }

    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", false); }

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", false); }

    public static void Stop(GameObject target) { Stop(target, false); }

    public static void Stop(GameObject target, bool includechildren) {
        foreach (iTweenRunner tween in Tweens(target, includechildren))
            tween.Stop();
    }

    // By type ("scale", "ScaleTo", "color"...) or by name, case and a trailing "to" ignored.
    public static void Stop(GameObject target, string type) {
        string key = Plain(type);
        foreach (iTweenRunner tween in Tweens(target, false))
            if (tween.Type == key || (tween.Name != null && Plain(tween.Name) == key))
                tween.Stop();
    }

    static string Plain(string type) {
        type = type.ToLowerInvariant();
        return type.EndsWith("to") ? type.Substring(0, type.Length - 2) : type;
    }

    static iTweenRunner[] Tweens(GameObject target, bool includechildren) {
        return includechildren ? target.GetComponentsInChildren<iTweenRunner>(true) : target.GetComponents<iTweenRunner>();
    }

    // A new tween replaces the one of the same type running on the object.
    static void Launch(GameObject target, Hashtable args, string type, bool isBy) {
        foreach (iTweenRunner tween in target.GetComponents<iTweenRunner>())
            if (tween.Type == type)
                tween.Stop();
        target.AddComponent<iTweenRunner>().Init(type, isBy, args);
    }
}

// One running tween, as a component of the object it moves.
class iTweenRunner : MonoBehaviour {

    internal string Type;
    internal string Name;
    bool isBy, isLocal, isUnscaled, includeChildren;
    iTween.LoopType loop;
    float time;
    string onUpdate, onComplete;
    Vector3? whole;
    float? x, y, z, a;
    float valueFrom, valueTo;

    bool isStopped, hasBegun;
    float percent, direction = 1f;
    Vector3 from, to, exactTo;
    List<Component> paints;
    List<Color> paintFrom, paintTo;

    internal void Init(string type, bool by, Hashtable args) {
        Type = type;
        isBy = by;
        Name = args["name"] as string;
        // The delay and easetype keys are not read; iTween waits out a delay and eases, by default
        // with easeOutExpo.
        time = args.ContainsKey("time") ? Number(args["time"]).Value : 1f;
        isUnscaled = Flag(args, "ignoretimescale") || Flag(args, "isignoretimescale");
        isLocal = Flag(args, "islocal");
        includeChildren = !args.ContainsKey("includechildren") || Flag(args, "includechildren");
        loop = args["looptype"] is iTween.LoopType ? (iTween.LoopType)args["looptype"] : iTween.LoopType.none;
        onUpdate = args["onupdate"] as string;
        onComplete = args["oncomplete"] as string;
        // A scale or position given as a Transform is dropped here; iTween takes that Transform's
        // values.
        whole = (args["scale"] ?? args["position"]) as Vector3?;
        x = Number(args["x"]);
        y = Number(args["y"]);
        z = Number(args["z"]);
        a = Number(args["a"]);
        valueFrom = Number(args["from"]) ?? 0f;
        valueTo = Number(args["to"]) ?? 0f;
    }

    static float? Number(object value) {
        return value == null ? (float?)null : Convert.ToSingle(value);
    }

    static bool Flag(Hashtable args, string key) {
        return args[key] is bool && (bool)args[key];
    }

    internal void Stop() {
        if (isStopped) return;
        isStopped = true;
        Destroy(this);
    }

    void Update() {
        if (isStopped) return;
        if (!hasBegun) {
            hasBegun = true;
            Begin();
        }
        float step = time > 0f ? (isUnscaled ? Time.unscaledDeltaTime : Time.deltaTime) / time : 1f;
        percent += direction * step;
        if (direction > 0f ? percent < 1f : percent > 0f) {
            Apply(percent);
            return;
        }
        // One run is over: the end value is set exactly.
        percent = direction > 0f ? 1f : 0f;
        Apply(percent);
        if (loop == iTween.LoopType.loop) {
            percent = 0f;
            Apply(0f);
        } else if (loop == iTween.LoopType.pingPong) {
            direction = -direction;
        } else {
            Stop();
        }
        if (onComplete != null)
            gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
    }

    // Takes the start values and works out the end values.
    void Begin() {
        if (Type == "color") {
            paints = new List<Component>();
            paintFrom = new List<Color>();
            paintTo = new List<Color>();
            foreach (SpriteRenderer sprite in Find<SpriteRenderer>())
                Paint(sprite, sprite.color);
            foreach (TextMesh text in Find<TextMesh>())
                if (text.GetComponent<SpriteRenderer>() == null)
                    Paint(text, text.color);
            foreach (Renderer rend in Find<Renderer>())
                if (rend.GetComponent<SpriteRenderer>() == null && rend.GetComponent<TextMesh>() == null)
                    Paint(rend, rend.material.color);
            return;
        }
        if (Type == "value") return;
        from = Type == "scale" ? transform.localScale
            : Type == "move" ? (isLocal ? transform.localPosition : transform.position)
            : (isLocal ? transform.localEulerAngles : transform.eulerAngles);
        if (isBy) {
            // x, y and z are added as degrees and amount is not read; iTween's RotateBy reads both
            // as whole turns, multiplying by 360.
            to = from + new Vector3(x ?? 0f, y ?? 0f, z ?? 0f);
            exactTo = to;
            return;
        }
        exactTo = whole ?? from;
        if (x.HasValue) exactTo.x = x.Value;
        if (y.HasValue) exactTo.y = y.Value;
        if (z.HasValue) exactTo.z = z.Value;
        to = exactTo;
        if (Type == "rotate") {
            // Turns the short way round, as iTween does.
            to.x = from.x + Turn(exactTo.x - from.x);
            to.y = from.y + Turn(exactTo.y - from.y);
            to.z = from.z + Turn(exactTo.z - from.z);
        }
    }

    static float Turn(float degrees) {
        degrees %= 360f;
        return degrees > 180f ? degrees - 360f : degrees < -180f ? degrees + 360f : degrees;
    }

    T[] Find<T>() where T : Component {
        return includeChildren ? gameObject.GetComponentsInChildren<T>(true) : gameObject.GetComponents<T>();
    }

    void Paint(Component target, Color start) {
        Color end = start;
        // Only the alpha key is read here; iTween's ColorTo also takes color, r, g and b.
        if (a.HasValue) end.a = a.Value;
        paints.Add(target);
        paintFrom.Add(start);
        paintTo.Add(end);
    }

    void Apply(float p) {
        if (Type == "value") {
            float value = p >= 1f ? valueTo : p <= 0f ? valueFrom : valueFrom + (valueTo - valueFrom) * p;
            // Only value tweens call onupdate here; iTween calls it every frame for each kind of
            // tween.
            if (onUpdate != null)
                gameObject.SendMessage(onUpdate, value, SendMessageOptions.DontRequireReceiver);
            return;
        }
        if (Type == "color") {
            for (int i = 0; i < paints.Count; i++) {
                if (paints[i] == null) continue;
                Color s = paintFrom[i], e = paintTo[i];
                Color c = p >= 1f ? e : p <= 0f ? s
                    : new Color(s.r + (e.r - s.r) * p, s.g + (e.g - s.g) * p, s.b + (e.b - s.b) * p, s.a + (e.a - s.a) * p);
                if (paints[i] is SpriteRenderer) ((SpriteRenderer)paints[i]).color = c;
                else if (paints[i] is TextMesh) ((TextMesh)paints[i]).color = c;
                else ((Renderer)paints[i]).material.color = c;
            }
            return;
        }
        Vector3 v = p >= 1f ? exactTo : p <= 0f ? from : from + (to - from) * p;
        if (Type == "scale") transform.localScale = v;
        else if (Type == "move" && isLocal) transform.localPosition = v;
        else if (Type == "move") transform.position = v;
        else if (isLocal) transform.localEulerAngles = v;
        else transform.eulerAngles = v;
    }
}
