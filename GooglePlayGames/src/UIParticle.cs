/*
 * Lets a ParticleSystem take part in NGUI's widget ordering. It uses the Renderer's material as
 * its own. Each time NGUI renders it, it copies the draw call's render queue onto that material,
 * so the particles sort with the UI panels around them. Texture and shader are read from the same
 * material.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(ParticleSystem))]
public class UIParticle : UIBasicSprite
{
    Renderer m_renderer = null;
    Material m_material = null;
    Material m_originMaterial = null;
    Material m_editMaterial = null;
    /// <summary>
    /// Starts at -1 so the first render with a draw call always applies the queue.
    /// </summary>
    int m_lastRenderQueue = -1;

    Rect m_rect = new Rect(0, 0, 1, 1);
    Vector4 m_border = Vector4.zero;

    /// <summary>
    /// Subscribes to onRender here, so the render-queue sync starts from the first frame the widget
    /// is rendered.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        m_editMaterial = null;
        m_renderer = GetComponent<Renderer>();

        onRender += OnRenderCallback;
    }

    /// <summary>
    /// Caches both the applied queue and the material it went to. OnRenderCallback can then skip
    /// the write until either one changes, for example when the panel's draw call moves from queue
    /// 3000 to 3010.
    /// </summary>
    void UpdateRenderQueue()
    {
        m_lastRenderQueue = drawCall.renderQueue;

        if (m_renderer != null)
        {
            // Renderer.material gives this renderer its own material instance. Setting renderQueue
            // on it changes only this particle system.
            material.renderQueue = m_lastRenderQueue;
        }

        m_material = material;
    }

    /// <summary>
    /// Runs only while the widget has a draw call. It compares against the cached queue and
    /// material and does no work on frames where both are unchanged.
    /// </summary>
    void OnRenderCallback(Material mat)
    {
        if (drawCall != null)
        {
            if (m_lastRenderQueue != drawCall.renderQueue || m_material != material)
            {
                UpdateRenderQueue();
            }
        }
    }

    IEnumerator OnUpdateRenderData()
    {
        yield return new WaitForEndOfFrame();
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        Fill(verts, uvs, cols, new Rect(0, 0, 1, 1), new Rect(0, 0, 1, 1));
    }

    /// <summary>
    /// Null when there is no Renderer, because material is then null.
    /// </summary>
    public override Texture mainTexture
    {
        get
        {
            if (material == null)
            {
                return null;
            }

            return material.mainTexture;
        }

        set
        {
        }
    }

    /// <summary>
    /// Every material-dependent property here goes through this getter, so they all follow the
    /// renderer's current material instance.
    /// </summary>
    public override Material material 
    {
        get
        {
            if (m_renderer == null)
            {
                return null;
            }

            return m_renderer.material;
        }

        set
        {
        }
    }

    public override Shader shader
    {
        get
        {
            if (material != null)
            {
                return material.shader;
            }

            return null;
        }

        set 
        { 
        }
    }

    public override bool premultipliedAlpha
    {
        get
        {
            return false;
        }
    }

    public override Vector4 border
    {
        get
        {
            return m_border;
        }

        set
        {
        }
    }

    public Rect uvRect
    {
        get
        {
            return m_rect;
        }

        set
        {

        }
    }

    public override Vector4 drawingDimensions
    {
        get
        {
            return m_border;
        }
    }
}
