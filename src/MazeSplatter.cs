/*
 * Expands a boolean wall map into an integer block grid with random band sizes. generateGrid has
 * to run first: it chooses each band's thickness and allocates cells filled with -1 and colors
 * filled with white. solidifyGrid then writes 1 over every wall band and 0 over every open band.
 * makeDoors narrows some passages, and generateTileCases reads the finished cells to classify wall
 * shapes.
 */
using UnityEngine;
using System.Collections.Generic;

public class MazeSplatter {

    public int[,] cells;
    public tileCase[,] tiles;
    public bool[,] grid;
    public Color[,] colors;

    public List<int> xSizes = new List<int>();
    public List<int> ySizes = new List<int>();

    public MazeSplatter()
    {
    }

    /// <summary>
    /// Even band indices get wall thickness wallMin plus 0 to wallRand - 1, and odd ones get cell
    /// thickness cellMin plus 0 to cellRand - 1; cellMin 3 with cellRand 6 yields 3 to 8 blocks.
    /// For an odd map width of 5, the loop runs three times plus the final add, so xSizes gets 7
    /// entries. trueWidth includes all 7, but solidifyGrid only writes the first 5 bands, so the
    /// rest stay -1.
    /// </summary>
    public void generateGrid(int wallMin, int wallRand, int cellMin, int cellRand, bool[,] grid)
    {
        this.grid = grid;
        int width = grid.GetLength(0);
        int height = grid.GetLength(1);
        for(int i = 0; i<width; i+=2)
        {
            xSizes.Add(wallMin + Random.Range(0,wallRand));
            xSizes.Add(cellMin + Random.Range(0,cellRand));
        }
        xSizes.Add(wallMin + Random.Range(0,wallRand));
        for(int i = 0; i<height; i+=2)
        {
            ySizes.Add(wallMin + Random.Range(0,wallRand));
            ySizes.Add(cellMin + Random.Range(0,cellRand));
        }
        ySizes.Add(wallMin + Random.Range(0,wallRand));
        int trueWidth = 0;
        int trueHeight = 0;
        for(int i = 0; i<xSizes.Count; i++)
        {
            trueWidth += xSizes[i];
        }
        for(int i = 0; i< ySizes.Count; i++)
        {
            trueHeight += ySizes[i];
        }
        cells = new int[trueWidth, trueHeight];
        colors = new Color[trueWidth, trueHeight];
        for(int i = 0; i<trueWidth; i++)
        {
            for (int j = 0; j < trueHeight; j++)
            {
                cells[i, j] = -1;
                colors[i, j] = Color.white;
            }
        }
    }

    /// <summary>
    /// Sums the sizes of all earlier bands; with xSizes 1, 4, 1, index 2 starts at block 5.
    /// </summary>
    Vector2 getPosition(int x, int y)
    {
        Vector2 result = Vector2.zero;
        for(int i = 0; i<x; i++)
        {
            result.x += xSizes[i];
        }
        for(int i = 0; i<y; i++)
        {
            result.y += ySizes[i];
        }
        return result;
    }

    Vector2 getSize(int x, int y)
    {
        return new Vector2(xSizes[x], ySizes[y]);
    }

    /// <summary>
    /// No bounds checks are done here, so callers must keep the rectangle inside cells.
    /// </summary>
    public void splatRectangle(int x, int y, int width, int height, int gridValue)
    {
        for(int i = 0; i<width;i++)
        {
            for(int j = 0; j< height; j++)
            {
                cells[x + i, y + j] = gridValue;
            }
        }
    }

    /// <summary>
    /// The block for map entry (x, y) becomes 1 if the map marks it as a wall and 0 otherwise.
    /// </summary>
    public void splatSolid(int x, int y)
    {
        Vector2 pos = getPosition(x, y);
        Vector2 size = getSize(x, y);
        bool isWall = grid[x, y];
        int type = -1;
        if(isWall)
        {
            type = 1;
        }
        else
        {
            type = 0;
        }
        splatRectangle((int)pos.x, (int)pos.y, (int)size.x, (int)size.y, type);
    }

    public void solidifyGrid()
    {
        for(int i = 0; i < grid.GetLength(0); i++)
        {
            for(int j = 0; j < grid.GetLength(1); j++)
            {
                splatSolid(i, j);
            }
        }
    }

    /// <summary>
    /// This only acts on wall segments between two cells (one index odd, one even). It solidifies
    /// the span, then opens a line of blocks through the wall's thickness at the centre of the passage.
    /// </summary>
    public void splatWall(int x, int y)
    {
        if (x % 2 == 0 && y % 2 == 1)
        {
            splatRectangle((int)getPosition(x, y).x, (int)getPosition(x, y).y, (int)getSize(x, y).x, (int)getSize(x, y).y, 1);
            // The gap row is placed at the truncated midpoint: a band starting at 10 with size 5
            // opens row 12.
            splatRectangle((int)getPosition(x, y).x, (int)(getPosition(x, y) + getSize(x, y) / 2).y, (int)getSize(x, y).x, 1, 0);
        }
        else if (x % 2 == 1 && y % 2 == 0)
        {
            splatRectangle((int)getPosition(x, y).x, (int)getPosition(x, y).y, (int)getSize(x, y).x, (int)getSize(x, y).y, 1);
            splatRectangle((int)(getPosition(x, y) + getSize(x, y) / 2).x, (int)getPosition(x, y).y, 1, (int)getSize(x, y).y, 0);
        }
    }

    /// <summary>
    /// Each map entry gets an independent chance of density. Only open entries go on to splatWall,
    /// and splatWall acts only on those between two cells, so a chosen open passage is refilled and
    /// left with a one-block-wide gap.
    /// </summary>
    public void makeDoors(float density)
    {
        for(int i = 0; i<grid.GetLength(0); i++)
        {
            for(int j = 0; j<grid.GetLength(1); j++)
            {
                if(Random.value < density)
                {
                    if(grid[i,j] == false)
                        splatWall(i,j);
                }
            }
        }
    }

    /// <summary>
    /// Floor for non-solid blocks. Solid blocks are classed by how many of their four orthogonal
    /// neighbors are solid: 0 gives a pillar, 1 an end, 3 a tee and 4 a cross. With 2, opposite
    /// sides give a straight wall. Adjacent sides give OUTER_ANGLE_EDGE when the diagonal between
    /// them is also solid, and RIGHT_ANGLE_WALL otherwise.
    /// </summary>
    public void generateTileCases()
    {
        tiles = new tileCase[cells.GetLength(0), cells.GetLength(1)];
        for (int i = 0; i < cells.GetLength(0); i++)
        {
            for (int j = 0; j < cells.GetLength(1); j++)
            {
                int nw = getSolidity(i-1, j-1);
                int w = getSolidity(i-1, j);
                int sw = getSolidity(i-1, j+1);

                int n = getSolidity(i, j - 1);
                int t = getSolidity(i, j);
                int s = getSolidity(i, j + 1);

                int ne = getSolidity(i+1, j - 1);
                int e = getSolidity(i+1, j);
                int se = getSolidity(i+1, j + 1);

                if (t == 0)
                {
                    tiles[i, j] = tileCase.FLOOR;
                }
                else
                {
                    int diag = nw + sw + ne + se;
                    int strait = w + s + n + e;
                    switch (strait)
                    {
                        case 0:
                            tiles[i, j] = tileCase.PILLAR;
                            break;
                        case 1:
                            tiles[i, j] = tileCase.END_WALL;
                            break;
                        case 2:
                            if (w + e == 2 || n + s == 2)
                            {
                                tiles[i, j] = tileCase.WALL;
                            }
                            else if ((w + s + sw == 3) || (w + n + nw == 3) || (e + s + se == 3) || (e + n + ne == 3))
                            {
                                tiles[i, j] = tileCase.OUTER_ANGLE_EDGE;
                            }
                            else
                            {
                                tiles[i, j] = tileCase.RIGHT_ANGLE_WALL;
                            }
                            break;
                        case 3:
                            tiles[i, j] = tileCase.TEE_WALL;
                            break;
                        case 4:
                            tiles[i, j] = tileCase.CROSS_WALL;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the value 1 counts as solid, so -1 and 0 both read as open. Positions outside the array
    /// count as solid, so border blocks see walls beyond the edge.
    /// </summary>
    int getSolidity(int x, int y)
    {
        if(x >= 0 && x < cells.GetLength(0)
        && y >= 0 && y < cells.GetLength(1))
        {
            if (cells[x, y] == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 1;
        }
    }
}
