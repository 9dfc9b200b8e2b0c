public sealed class TileGrid
{
	public int Id;
	public int OriginX;
	public int OriginY;
	public int Columns;
	public int Rows;
	public int CellWidth;
	public int CellHeight;
	public bool[,] Occupied;
	/// <summary>
	/// Each grid takes the next value of nextGridId as its Id. Occupied is Columns × Rows, all false.
	/// </summary>
	public TileGrid(int a, int b, int c, int d, int e, int f)
	{
		this.OriginX = a;
		this.OriginY = b;
		this.Columns = c;
		this.Rows = d;
		this.CellWidth = e;
		this.CellHeight = f;
		this.Occupied = new bool[c, d];
		GameState.nextGridId++;
		this.Id = GameState.nextGridId;
	}
}
