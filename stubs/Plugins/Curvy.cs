// Working replacement for the Curvy spline plug-in: a CurvySpline takes its control points from
// its child transforms in order and joins them with straight segments; FollowSpline moves its
// object along a spline at Speed world units a second.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CurvySplineSegment
{
    internal Transform start, end;
    /// <summary>The point at t (0..1) within this segment.</summary>
    public Vector3 Interpolate(float t) { return Vector3.Lerp(start.position, end.position, t); }
    public float Length { get { return Vector3.Distance(start.position, end.position); } }
}

public class CurvySpline : MonoBehaviour
{
    public int Granularity = 20;
    public List<CurvySplineSegment> ControlPoints = new List<CurvySplineSegment>();

    void Awake() { RefreshImmediately(); }

    /// <summary>Reads the control points again from the children.</summary>
    public void RefreshImmediately()
    {
        ControlPoints.Clear();
        for (int i = 0; i + 1 < transform.childCount; i++)
        {
            ControlPoints.Add(new CurvySplineSegment { start = transform.GetChild(i), end = transform.GetChild(i + 1) });
        }
    }

    public float Length
    {
        get { float l = 0; foreach (CurvySplineSegment s in ControlPoints) l += s.Length; return l; }
    }

    /// <summary>The point at that distance along the spline, held at its ends.</summary>
    public Vector3 InterpolateByDistance(float distance)
    {
        if (ControlPoints.Count == 0) return transform.position;
        foreach (CurvySplineSegment s in ControlPoints)
        {
            if (distance <= s.Length) return s.Interpolate(s.Length > 0 ? Math.Max(distance, 0) / s.Length : 0);
            distance -= s.Length;
        }
        return ControlPoints[ControlPoints.Count - 1].Interpolate(1);
    }
}

namespace FluffyUnderware.Curvy
{
    [Serializable]
    public class FollowSplineInitial
    {
        public float Position;
    }

    public class FollowSpline : MonoBehaviour
    {
        public CurvySpline Spline;
        public float Speed = 1f;
        public FollowSplineInitial Initial = new FollowSplineInitial();
        float position;

        /// <summary>Distance along the spline in world units, held within its length.</summary>
        public float Position
        {
            get { return position; }
            set { position = Spline ? Mathf.Clamp(value, 0, Spline.Length) : value; Place(); }
        }

        void Start() { Position = Initial.Position; }

        void Update()
        {
            if (Spline) Position = position + Speed * Time.deltaTime;
        }

        void Place() { if (Spline) transform.position = Spline.InterpolateByDistance(position); }
    }
}
