/*
 * Holds one grid cell's A* costs: g is the cost walked from the start through the parent chain, h
 * is a Manhattan estimate to the destination, and f is their sum. Diagonal steps cost 1.414 times
 * baseCost.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed class PathNode
{
    public Point Position;
    public double gCost, hCost, fCost;
    public PathNode parent;
    public double moveCost;
    public int baseCost;

    public PathNode() { }
    public void ComputeG()
    {
        if (parent == null)
        {
            gCost = 0;
            return;
        }
        gCost = parent.gCost + moveCost;
    }

    public void ComputeH(Point destination)
    {
        // Manhattan distance times baseCost: from (2,3) to (5,7) with baseCost 10 this gives
        // (3+4)*10 = 70.
        hCost = (Math.Abs(Position.X - destination.X) + Math.Abs(Position.Y - destination.Y)) * baseCost;
    }

    public void ComputeF()
    {
        fCost = gCost + hCost;
    }

    public void Recalculate(Point destination)
    {
        // Order matters: ComputeG reads moveCost, and ComputeF reads both g and h.
        ComputeMoveCost();
        ComputeG();
        ComputeH(destination);
        ComputeF();
    }

    public bool IsCheaperThrough(PathNode n)
    {
        double dia;
        // Treated as diagonal when X differs by one and Y differs at all. ComputeMoveCost uses the
        // same test.
        if (((n.Position.X == Position.X - 1) || (n.Position.X == Position.X + 1)) && (n.Position.Y != Position.Y))
        {
            dia = (baseCost) * 1.414;
        }
        else
        {
            dia = baseCost;
        }
        if ((n.gCost + dia) < gCost)
        {
            return true;
        }
        return false;
    }

    public void ComputeMoveCost()
    {
        if ( parent == null )
        {
            moveCost = 0;
            return;
        }

        if (((parent.Position.X == Position.X - 1) || (parent.Position.X == Position.X + 1)) && (parent.Position.Y != Position.Y))
        {
            moveCost = baseCost * 1.414;
        }
        else
        {
            moveCost = baseCost;
        }
    }
}
