// Working replacement for the RageSpline plug-in: points come from the child transforms, joined by
// straight lines; there is no mesh to draw, so RefreshMesh has nothing to do.
using UnityEngine;

public interface IRageSpline
{
    int GetPointCount();
    Vector3 GetPosition(int index);
    Vector3 GetPosition(float splinePosition);
    void SetPoint(int index, Vector3 position);
    void RefreshMesh(bool refreshFillTriangulation, bool refreshEdgeTriangulation, bool refreshPhysics);
}

public class RageSpline : MonoBehaviour, IRageSpline
{
    public class RageVertex
    {
        public Vector3 position;
    }

    Vector3[] points;

    Vector3[] Points
    {
        get
        {
            if (points == null)
            {
                points = new Vector3[transform.childCount];
                for (int i = 0; i < points.Length; i++) points[i] = transform.GetChild(i).position;
            }
            return points;
        }
    }

    public int GetPointCount() { return Points.Length; }
    public int GetVertexCount() { return Points.Length; }
    public Vector3 GetPosition(int index) { return Points[index]; }
    public void SetPoint(int index, Vector3 position) { Points[index] = position; }
    public void RefreshMesh(bool refreshFillTriangulation, bool refreshEdgeTriangulation, bool refreshPhysics) { }

    /// <summary>The point at that fraction (0..1) of the line's length.</summary>
    public Vector3 GetPosition(float splinePosition)
    {
        Vector3[] p = Points;
        if (p.Length < 2) return p.Length == 1 ? p[0] : transform.position;
        float total = 0;
        for (int i = 1; i < p.Length; i++) total += Vector3.Distance(p[i - 1], p[i]);
        float d = Mathf.Clamp01(splinePosition) * total;
        for (int i = 1; i < p.Length; i++)
        {
            float l = Vector3.Distance(p[i - 1], p[i]);
            if (d <= l) return Vector3.Lerp(p[i - 1], p[i], l > 0 ? d / l : 0);
            d -= l;
        }
        return p[p.Length - 1];
    }

    /// <summary>count points spread evenly from start to end (fractions of the length).</summary>
    public RageVertex[] GetSplits(int count, float start, float end)
    {
        RageVertex[] r = new RageVertex[count];
        for (int i = 0; i < count; i++)
        {
            float t = count > 1 ? start + (end - start) * i / (count - 1) : start;
            r[i] = new RageVertex { position = GetPosition(t) };
        }
        return r;
    }
}
