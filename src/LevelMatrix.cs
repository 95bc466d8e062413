/*
 * Splits a rectangle of the terrain into a grid of height rows by width columns and converts
 * between world positions and grid cells. The rectangle, matrixZone, is given as fractions of the
 * terrain size, so 0 to 1 spans the whole terrain. Start must run first, since it fetches the
 * Terrain on this object and fills the grid with Free cells. GetCell maps a world point's x and z
 * to a cell, and GetCellRect maps a cell back to its world bounds.
 */
using UnityEngine;

public class LevelMatrix : MonoBehaviour
{
    public int width;
    public int height;

    public Rect matrixZone;

	private Cell [,] matrix;


    private Terrain terrain;

    // Use this for initialization
	void Start ()
	{
	    terrain = gameObject.GetComponent<Terrain>();
		// Indexed row first, as [y, x].
		matrix = new Cell[height,width];
	    for (int y = 0; y < height; y++)
	    {
	        for (int x = 0; x < width; x++)
	        {
                matrix[y, x] = new Cell();
                matrix[y, x].type = CellType.Free;
                matrix[y, x].x = x;
                matrix[y, x].y = y;
	        }
	    }
	}

    public Cell GetCell(Vector3 point)
    {
        float dx = point.x - transform.position.x;
        float dy = point.z - transform.position.z;

        // Offset as a fraction of terrain size: a point 50 units from a 200-unit terrain's origin
        // gives 0.25.
        float percentX = dx / terrain.terrainData.size.x;
        float percentY = dy / terrain.terrainData.size.z;

        var r = new Vector2(percentX, percentY);
        if (matrixZone.Contains(r))  //если точка входит в зону действия матрицы уровней, на которой построены клетки
        {
            // Example: xMin 0.2, zone width 0.5, 10 columns; r.x 0.45 becomes 0.5, giving column
            // 5.
            r.x = (r.x - matrixZone.xMin) / matrixZone.width; //переводим в локальные координаты матрицы уровней
            r.y = (r.y - matrixZone.yMin) / matrixZone.height;

            // Rect.Contains excludes the max edge, so the fraction stays below 1 and the truncated
            // index below width.
            int x = (int)(r.x * width); 
            int y = (int)(r.y * height);

            return matrix[y, x];
        }
        // Points outside the zone give null, which callers must check.
        return null;
    }

    public Rect GetCellRect(Cell cell)
    {
        var rect = new Rect();

        var dx = 1.0f / width;
        var dy = 1.0f / height;

        // Inverse of GetCell: the rect's y fields hold world z, not height.
        rect.xMin = (cell.x * dx * matrixZone.width + matrixZone.xMin) * terrain.terrainData.size.x + transform.position.x;
        rect.yMin = (cell.y * dy * matrixZone.height + matrixZone.yMin) * terrain.terrainData.size.z + transform.position.z;

        rect.xMax = ((cell.x + 1) * dx * matrixZone.width + matrixZone.xMin) * terrain.terrainData.size.x + transform.position.x;
        rect.yMax = ((cell.y + 1) * dy * matrixZone.height + matrixZone.yMin) * terrain.terrainData.size.z + transform.position.z;

        return rect;

    }

    public enum CellType
    {
        Free,
        Builded
    }

    public class Cell
    {
        public CellType type;
        public int x;
        public int y;

        public override string ToString()
        {
            return "Cell type: " + type + " x: " + x + " y: " + y;
        }
    }
}
