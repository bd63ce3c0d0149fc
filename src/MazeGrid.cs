/*
 * Stores a width by height array of MazeCells and links each cell to its grid neighbors; a
 * generator then fills in connections. visualize and getGrid both read, for each cell, whether it
 * connects to the cell at i + 1 and the cell at j + 1. visualize turns this into cubes at doubled
 * coordinates. getGrid turns it into a (2 width + 1) by (2 height + 1) boolean map in which true
 * means wall.
 */
using UnityEngine;

public class MazeGrid : MonoBehaviour {

    public MazeCell[,] cells;

    int width;
    int height;

    /// <summary>
    /// The first pass creates every cell. The later passes add neighbors in four-way adjacency:
    /// four for interior cells, three for edge cells and two for corners. The corner step indexes
    /// cells 1 and width - 2, so both dimensions need to be at least 2.
    /// </summary>
    public MazeGrid(int width, int height)
    {
        this.width = width;
        this.height = height;
        cells = new MazeCell[width, height];
        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                cells[j, i] = new MazeCell();
            }
        }
        // Interior cells get west, east, j - 1 and j + 1 neighbors, in that order.
        for (int i = 1; i < width - 1; i++)
        {
            for (int j = 1; j < height - 1; j++)
            {
                cells[i, j].neighbors.Add(cells[i - 1, j]);
                cells[i, j].neighbors.Add(cells[i + 1, j]);
                cells[i, j].neighbors.Add(cells[i, j - 1]);
                cells[i, j].neighbors.Add(cells[i, j + 1]);
            }
        }
        // Rows j = 0 and j = height - 1, excluding corners, link along the row and to the one row
        // inward.
        for (int i = 1; i < width - 1; i++)
        {
            cells[i, 0].neighbors.Add(cells[i - 1, 0]);
            cells[i, 0].neighbors.Add(cells[i + 1, 0]);
            cells[i, 0].neighbors.Add(cells[i, 1]);
            cells[i, height - 1].neighbors.Add(cells[i - 1, height - 1]);
            cells[i, height - 1].neighbors.Add(cells[i + 1, height - 1]);
            cells[i, height - 1].neighbors.Add(cells[i, height - 2]);
        }
        for (int i = 1; i < height - 1; i++)
        {
            cells[0, i].neighbors.Add(cells[0, i - 1]);
            cells[0, i].neighbors.Add(cells[0, i + 1]);
            cells[0, i].neighbors.Add(cells[1, i]);
            cells[width - 1, i].neighbors.Add(cells[width - 1, i - 1]);
            cells[width - 1, i].neighbors.Add(cells[width - 1, i + 1]);
            cells[width - 1, i].neighbors.Add(cells[width - 2, i]);
        }
        // Corners are wired last because the loops above skip index 0 and the last index.
        cells[0, 0].neighbors.Add(cells[0, 1]);
        cells[0, 0].neighbors.Add(cells[1, 0]);
        cells[0, height - 1].neighbors.Add(cells[0, height - 2]);
        cells[0, height - 1].neighbors.Add(cells[1, height - 1]);
        cells[width - 1, 0].neighbors.Add(cells[width - 1, 1]);
        cells[width - 1, 0].neighbors.Add(cells[width - 2, 0]);
        cells[width - 1, height - 1].neighbors.Add(cells[width - 1, height - 2]);
        cells[width - 1, height - 1].neighbors.Add(cells[width - 2, height - 1]);
    }

    /// <summary>
    /// Only the upper bounds are checked, so callers pass non-negative coordinates. Past the far
    /// edge, a fresh unconnected cell is returned; because no connections list ever contains that
    /// cell, the Contains checks in visualize and getGrid report a wall at the outer boundary.
    /// </summary>
    public MazeCell getCell(int x, int y)
    {
        if (x < width && y < height)
        {
            return cells[x, y];
        }
        else
        {
            return new MazeCell();
        }
    }

    /// <summary>
    /// Cell (i, j) gets a floor at (2i, 2j) and a pillar at (2i + 1, 2j + 1). The slot at (2i + 1,
    /// 2j) is a short lowered cube when the cell connects to (i + 1, j) and a tall one otherwise,
    /// and the slot at (2i, 2j + 1) does the same for (i, j + 1). All cubes are parented under one
    /// new object, which is returned.
    /// </summary>
    public GameObject visualize(Object tallCube, Object shortCube)
    {
        GameObject grid = new GameObject();
        for (int i = 0; i < width; i++)
        {
            // Tall cubes at z = -1 close the border on the side that the per-cell slots never
            // cover.
            GameObject g = Instantiate(tallCube, new Vector3(2 * i, 0, -1), Quaternion.identity) as GameObject;
            g.transform.parent = grid.transform;
            g = Instantiate(tallCube, new Vector3(2 * i + 1, 0, -1), Quaternion.identity) as GameObject;
            g.transform.parent = grid.transform;
            for (int j = 0; j < height; j++)
            {
                GameObject floor = Instantiate(shortCube, new Vector3(2 * i, -0.45f, 2 * j), Quaternion.identity) as GameObject;
                GameObject pillar = Instantiate(tallCube, new Vector3(2 * i + 1, 0, 2 * j + 1), Quaternion.identity) as GameObject;
                GameObject vert;
                if (cells[i, j].connections.Contains(getCell(i + 1, j)))
                {
                    vert = Instantiate(shortCube, new Vector3(2 * i + 1, -0.45f, 2 * j), Quaternion.identity) as GameObject;
                }
                else
                {
                    vert = Instantiate(tallCube, new Vector3(2 * i + 1, 0, 2 * j), Quaternion.identity) as GameObject;
                }
                GameObject horz;
                if (cells[i, j].connections.Contains(getCell(i, j + 1)))
                {
                    horz = Instantiate(shortCube, new Vector3(2 * i, -0.45f, 2 * j + 1), Quaternion.identity) as GameObject;
                }
                else
                {
                    horz = Instantiate(tallCube, new Vector3(2 * i, 0, 2 * j + 1), Quaternion.identity) as GameObject;
                }
                vert.transform.parent = grid.transform;
                horz.transform.parent = grid.transform;
                pillar.transform.parent = grid.transform;
                floor.transform.parent = grid.transform;
            }
        }
        // The border column at x = -1 and the corner cube at (-1, -1) complete the frame.
        for (int j = 0; j < height; j++)
        {
            GameObject g = Instantiate(tallCube, new Vector3(-1, 0, 2 * j), Quaternion.identity) as GameObject;
            g.transform.parent = grid.transform;
            g = Instantiate(tallCube, new Vector3(-1, 0, 2 * j + 1), Quaternion.identity) as GameObject;
            g.transform.parent = grid.transform;
        }
        GameObject last = Instantiate(tallCube, new Vector3(-1, 0, -1), Quaternion.identity) as GameObject;
        last.transform.parent = grid.transform;
        return grid;
    }

    /// <summary>
    /// Cell (i, j) maps to (2i + 1, 2j + 1), with even-even entries as pillars. The entry at (2i +
    /// 2, 2j + 1) is open only if the cell connects to (i + 1, j), and the entry at (2i + 1, 2j +
    /// 2) is open only if it connects to (i, j + 1). For example, a 2 by 2 maze gives a 5 by 5 map
    /// in which cell (1, 0) sits at (3, 1).
    /// </summary>
    public bool[,] getGrid()
    {
        bool[,] grid = new bool[2 * width + 1, 2 * height + 1];
        for (int i = 0; i < width; i++)
        {
            grid[2 * i + 1, 0] = true;
            grid[2 * i + 2, 0] = true;
            for (int j = 0; j < height; j++)
            {
                grid[2 * i + 1, 2 * j + 1] = false;
                grid[2 * i + 2, 2 * j + 2] = true;
                if (cells[i, j].connections.Contains(getCell(i + 1, j)))
                {
                    grid[2 * i + 2, 2 * j + 1] = false;
                }
                else
                {
                    grid[2 * i + 2, 2 * j + 1] = true;
                }
                if (cells[i, j].connections.Contains(getCell(i, j + 1)))
                {
                    grid[2 * i + 1, 2 * j + 2] = false;
                }
                else
                {
                    grid[2 * i + 1, 2 * j + 2] = true;
                }
            }
        }
        // Column 0 and the corner at (0, 0) are set as walls here; row 0 was filled inside the
        // loop above.
        for (int j = 0; j < height; j++)
        {
            grid[0, 2 * j + 1] = true;
            grid[0, 2 * j + 2] = true;
        }
        grid[0, 0] = true;
        return grid;
    }
}
