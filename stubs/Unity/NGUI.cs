// Stand-in for the NGUI interface library (global namespace): UIEventListener, widgets (UILabel, UISprite,
// UITexture), UIPanel, UIRoot, UIGrid, UIScrollView, UISlider, UICamera, NGUITools, ActiveAnimation, Localization,
// RealTime and BetterList; nothing is drawn (headless, for running the game's code without Unity).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Receives NGUI's messages (OnClick, OnPress, OnDrag ...) on its object and forwards them to the delegates.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary>
    /// Only OnClick is forwarded in this stub; NGUI's listener also has delegates for press, drag,
    /// drop and its other messages.
    /// </summary>
    void OnClick() { onClick?.Invoke(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

public class UIRect : MonoBehaviour
{
    protected virtual void Awake() { }
    /// <summary>
    /// Does nothing here; in NGUI it moves the rect to its anchors.
    /// </summary>
    public void UpdateAnchors() { }
}

public class UIDrawCall : MonoBehaviour
{
    public int renderQueue;
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public delegate void OnRenderCallback(Material mat);

    Color mColor = Color.white;
    Material mMat;
    Texture mTex;
    Shader mShader;
    Vector4 mBorder;
    public int width = 100;
    public int height = 100;
    public OnRenderCallback onRender;
    [NonSerialized] public UIDrawCall drawCall;

    public Color color { get { return mColor; } set { mColor = value; } }
    public virtual Material material { get { return mMat; } set { mMat = value; } }
    public virtual Texture mainTexture { get { return mTex; } set { mTex = value; } }
    public virtual Shader shader { get { return mShader; } set { mShader = value; } }
    public virtual Vector4 border { get { return mBorder; } set { mBorder = value; } }
    /// <summary>
    /// Gives (0, 0, width, height) whatever the pivot, while NGUI returns the widget's corners
    /// offset by its pivot (centered by default).
    /// </summary>
    public virtual Vector4 drawingDimensions { get { return new Vector4(0, 0, width, height); } }
    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols) { }
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount { get; set; } = 1f;
    public virtual bool premultipliedAlpha { get { return false; } }
    /// <summary>
    /// Fill and OnFill add no vertices here, where NGUI writes the sprite's geometry into the
    /// lists.
    /// </summary>
    protected void Fill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols, Rect outer, Rect inner) { }
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }
}

public class UITexture : UIBasicSprite { }

public class UILabel : UIWidget
{
    string mText = "";
    public string text { get { return mText; } set { mText = value ?? ""; } }

    /// <summary>A typed line arrives as the OnInput message (`send PATH OnInput TEXT`) and becomes the field's text.</summary>
    void OnInput(string typed) { text = typed; }
}

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);
    public int depth { get; set; }
    public OnClippingMoved onClipMove;
    public Vector2 clipOffset { get; set; }
    public Vector4 baseClipRegion { get; set; }
    /// <summary>
    /// Leaves out clipOffset, unlike NGUI, which shifts the region's centre by clipOffset.
    /// </summary>
    public Vector4 finalClipRegion { get { return baseClipRegion; } }
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 r = baseClipRegion;
            float x0 = r.x + clipOffset.x - r.z * 0.5f, x1 = x0 + r.z, y0 = r.y + clipOffset.y - r.w * 0.5f, y1 = y0 + r.w;
            var c = new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
            for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }
}

/// <summary>Each enabled root is in UIRoot.list.</summary>
public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();
    protected virtual void OnEnable() { list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }
}

public class UIAnchor : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour
{
    public void Recenter() { }
}

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public Movement movement = Movement.Horizontal;
    public bool restrictWithinPanel = true;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    /// <summary>
    /// These scrolling calls do nothing here; in NGUI they move or stop the view's content.
    /// </summary>
    public void Press(bool pressed) { }
    public void Drag() { }
    public void Scroll(float delta) { }
    public void Stop() { }
    public void ResetPosition() { }
}

/// <summary>Lays out the active children in a row (or a column when arranged vertically), in child order.</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;

    protected virtual void Start() { Reposition(); }
    protected virtual void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
            list[i].localPosition = arrangement == Arrangement.Horizontal ? new Vector3(i * cellWidth, 0, 0) : new Vector3(0, -i * cellHeight, 0);
        ResetPosition(list);
    }

    protected virtual void ResetPosition(List<Transform> list) { }

    public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
    public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }
}

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public GameObject current;
        public GameObject pressed;
    }

    public static MouseOrTouch currentTouch;
    public static Vector3 lastWorldPosition;
    public static RaycastHit lastHit;
    internal static readonly Dictionary<int, MouseOrTouch> touches = new Dictionary<int, MouseOrTouch>();

    public static bool IsPressed(GameObject go)
    {
        foreach (MouseOrTouch t in touches.Values) if (t.pressed == go && go != null) return true;
        return false;
    }

    public static MouseOrTouch GetTouch(int id, bool createIfMissing = false)
    {
        if (!touches.TryGetValue(id, out MouseOrTouch t) && createIfMissing) touches[id] = t = new MouseOrTouch();
        return t;
    }

    internal static void Reset() { currentTouch = null; lastWorldPosition = Vector3.zero; lastHit = new RaycastHit(); touches.Clear(); }
}

public static class NGUITools
{
    /// <summary>Instantiates the prefab under the parent at its origin, with the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.layer = parent.layer;
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static T FindInParents<T>(GameObject go) where T : Component { return go == null ? null : go.GetComponentInParent<T>(); }
    public static T FindInParents<T>(Transform trans) where T : Component { return trans == null ? null : trans.gameObject.GetComponentInParent<T>(); }
    public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }
    public static void SetActive(GameObject go, bool state, bool compatibilityMode) { if (go != null) go.SetActive(state); }
    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }
}

/// <summary>
/// Plays nothing: an animation started with Play shows its object (a blank clip), finishes on the next frame,
/// then calls onFinished and sends callWhenFinished to eventReceiver.
/// </summary>
public class ActiveAnimation : MonoBehaviour
{
    internal static readonly List<ActiveAnimation> running = new List<ActiveAnimation>();
    [NonSerialized] int finishFrame = -1;
    [NonSerialized] public GameObject eventReceiver;
    [NonSerialized] public string callWhenFinished;
    public Action onFinished;

    public bool isPlaying { get { return finishFrame >= 0; } }

    // The direction is the game's AnimationOrTween.Direction (defined in the game's tree), taken as any enum.
    public static ActiveAnimation Play<TDirection>(Animation anim, TDirection playDirection) where TDirection : struct, Enum
    {
        return Play(anim, null, playDirection);
    }
    /// <summary>
    /// clipName and playDirection are ignored here, while NGUI plays the named clip forward or in
    /// reverse. Calling it again while it is running moves the finish one frame past the new call.
    /// </summary>
    public static ActiveAnimation Play<TDirection>(Animation anim, string clipName, TDirection playDirection) where TDirection : struct, Enum
    {
        if (anim == null) return null;
        anim.gameObject.SetActive(true);
        ActiveAnimation aa = anim.GetComponent<ActiveAnimation>() ?? anim.gameObject.AddComponent<ActiveAnimation>();
        aa.finishFrame = Time.frameCount + 1;
        if (!running.Contains(aa)) running.Add(aa);
        return aa;
    }

    /// <summary>
    /// Empty here; in NGUI it rewinds the animation to its start for the current direction.
    /// </summary>
    public void Reset() { }

    internal static void Tick()
    {
        foreach (ActiveAnimation aa in running.ToArray())
        {
            if (aa == null) { running.Remove(aa); continue; }
            if (Time.frameCount < aa.finishFrame) continue;
            running.Remove(aa);
            aa.finishFrame = -1;
            try { aa.onFinished?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
            if (aa.eventReceiver != null && !string.IsNullOrEmpty(aa.callWhenFinished))
                aa.eventReceiver.SendMessage(aa.callWhenFinished, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/// <summary>Texts by key, from the game's Resources text "Localization"; a key with no entry gives the key itself.</summary>
public static class Localization
{
    public static Dictionary<string, string> dictionary = new Dictionary<string, string>();

    /// <summary>The table is the Resources text "Localization": a header line, then KEY,text lines; a key with no entry returns the key.</summary>
    public static string Get(string key)
    {
        if (dictionary.Count == 0 && Resources.Load("Localization") is TextAsset table)
        {
            foreach (string line in table.text.Split('\n').Skip(1))
            {
                int comma = line.IndexOf(',');
                // Everything after the first comma becomes the text, so "KEY,Hello, world" gives
                // "Hello, world". NGUI's loader parses quoted CSV and picks the current language's
                // column.
                if (comma > 0) dictionary[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r');
            }
        }
        return key != null && dictionary.TryGetValue(key, out string v) ? v : key;
    }
    public static string Get(string key, params object[] parameters)
    {
        string v = Get(key);
        try { return parameters == null || parameters.Length == 0 ? v : string.Format(v, parameters); }
        catch (FormatException) { return v; }
    }
}

public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }
}

/// <summary>
/// Holds nothing in this stub; NGUI's BetterList is a growable buffer with Add, size and indexing.
/// </summary>
public class BetterList<T>
{
}
