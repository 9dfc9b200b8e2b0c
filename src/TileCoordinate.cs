/// <summary>
/// Bundles three public integer coordinates, X, Y and Z, set by its constructor.
/// </summary>
public sealed class TileCoordinate
{
	public TileCoordinate(int x, int y, int z)
	{
		this.X = x;
		this.Y = y;
		this.Z = z;
	}

	public int X;

	public int Y;

	public int Z;
}
