using UnityEngine;

/// <summary>
/// A Bezier curve through six control points, drawn as a gizmo in the editor.
/// </summary>
public class Bezier6
{
    const int Segments = 20;

    Vector3[] m_points = new Vector3[6];

    public void Set(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, Vector3 p5)
    {
        m_points = new[] { p0, p1, p2, p3, p4, p5 };
    }

    /// <summary>
    /// The point at t (0 to 1), by de Casteljau's construction.
    /// </summary>
    Vector3 GetPoint(float t)
    {
        Vector3[] p = (Vector3[])m_points.Clone();
        for (int n = p.Length - 1; n > 0; n--)
            for (int i = 0; i < n; i++)
                p[i] = Vector3.Lerp(p[i], p[i + 1], t);
        return p[0];
    }

    public void OnDrawGizmos()
    {
        Vector3 from = GetPoint(0f);
        for (int i = 1; i <= Segments; i++)
        {
            Vector3 to = GetPoint((float)i / Segments);
            Gizmos.DrawLine(from, to);
            from = to;
        }
    }
}
