using System;
using Microsoft.Xna.Framework;

/// <summary>
/// Box collisions. An object's box is its mask sprite's bounding box (left, top, right, bottom
/// within the frame), placed so the sprite's origin sits at the object's X and Y, and scaled.
/// </summary>
public static class Collision
{
    /// <summary>
    /// Whether (x, y) lies in the object's box, edges included.
    /// </summary>
    public static bool ContainsPoint(GameObject obj, float x, float y)
    {
        UpdateBounds(obj);
        return x >= obj.MinX && x <= obj.MaxX && y >= obj.MinY && y <= obj.MaxY;
    }

    /// <summary>
    /// Whether the two objects' boxes overlap, edges included.
    /// </summary>
    public static bool Intersects(GameObject a, GameObject b)
    {
        UpdateBounds(a);
        UpdateBounds(b);
        return a.MinX <= b.MaxX && a.MaxX >= b.MinX && a.MinY <= b.MaxY && a.MaxY >= b.MinY;
    }

    /// <summary>
    /// Recomputes MinX, MaxX, MinY, MaxY and Bounds when HasMoved reports a change since they were
    /// last computed, then takes the snapshot HasMoved compares with next time.
    /// </summary>
    public static void UpdateBounds(GameObject obj)
    {
        if (obj.HasMoved())
        {
            SpriteEntry sprite = obj.GetAltSpriteFrame();
            float left = obj.X + (sprite.Bounds.X - sprite.Position.X) * obj.ScaleX;
            float right = obj.X + (sprite.Bounds.Z - sprite.Position.X) * obj.ScaleX;
            float top = obj.Y + (sprite.Bounds.Y - sprite.Position.Y) * obj.ScaleY;
            float bottom = obj.Y + (sprite.Bounds.W - sprite.Position.Y) * obj.ScaleY;
            // A negative scale mirrors the box, so the smaller side becomes Min.
            obj.MinX = Convert.ToInt32(Math.Min(left, right));
            obj.MaxX = Convert.ToInt32(Math.Max(left, right));
            obj.MinY = Convert.ToInt32(Math.Min(top, bottom));
            obj.MaxY = Convert.ToInt32(Math.Max(top, bottom));
            obj.Bounds = new Rectangle(obj.MinX, obj.MinY, obj.MaxX - obj.MinX, obj.MaxY - obj.MinY);
            obj.SetSnapshotTaken(true);
        }
    }
}
