/*
 * Records a slot's layer, visibility, depth and child tile coordinates, and numbers each new slot
 * from a counter shared in GameState.
 */
using System.Collections.Generic;

public sealed class Slot
{
    public int Id;

    public List<TileCoordinate> Children;

    public int Layer;
    public bool Visible;
    public int Depth;

    public Slot()
    {
        Layer = 0;
        Visible = true;
        Depth = 4;
        Children = new List<TileCoordinate>();

        // The increment happens before the assignment, so ids start one above the counter's
        // initial value.
        GameState.nextSlotId++;
        Id = GameState.nextSlotId;
    }

    public Slot(int layer, bool visible, int depth)
    {
        Layer = layer;
        Visible = visible;
        Depth = depth;
        Children = new List<TileCoordinate>();

        GameState.nextSlotId++;
        Id = GameState.nextSlotId;
    }
}
