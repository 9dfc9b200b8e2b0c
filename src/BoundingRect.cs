using System;
using Microsoft.Xna.Framework;

public struct BoundingRect
{
    public float MinX;
    public float MinY;
    public float MaxX;
    public float MaxY;
    public BoundingRect(float minX, float minY, float maxX, float maxY)
    {
        MinX = minX;
        MinY = minY;
        MaxX = maxX;
        MaxY = maxY;
    }
    /// <summary>
    /// Fits a box around the given points, e.g. (1,5) and (3,2) give MinX 1, MinY 2, MaxX 3, MaxY
    /// 5. Fewer than two points throws.
    /// </summary>
    public BoundingRect(params Vector2[] points)
    {
        if (points.Length < 2)
        {
            throw new Exception("ops 1 isn't enough ops");
        }
        // Start from opposite infinities so the first point always replaces all four bounds.
        MinX = float.PositiveInfinity;
        MaxX = float.NegativeInfinity;
        MinY = float.PositiveInfinity;
        MaxY = float.NegativeInfinity;
        int i;
        for (i = 0; i < points.Length; i++)
        {
            Vector2 point = points[i];
            MinX = Math.Min(MinX, point.X);
            MaxX = Math.Max(MaxX, point.X);
            MinY = Math.Min(MinY, point.Y);
            MaxY = Math.Max(MaxY, point.Y);
        }
    }
    /// <summary>
    /// True when the point lies inside the box or on its edge.
    /// </summary>
    public bool Overlaps(Vector2 point)
    {
        return point.X >= MinX && point.X <= MaxX && point.Y >= MinY && point.Y <= MaxY;
    }
    /// <summary>
    /// True when the two boxes share at least one point; boxes that only touch count.
    /// </summary>
    public bool Overlaps(BoundingRect other)
    {
        return MinX <= other.MaxX && MaxX >= other.MinX && MinY <= other.MaxY && MaxY >= other.MinY;
    }
}
