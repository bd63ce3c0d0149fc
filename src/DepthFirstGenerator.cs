/*
 * Builds a maze once at Start. A MazeGrid is carved into a spanning tree by randomized depth-first
 * search from cell (0, 0). The tree is expanded into a wall map, MazeSplatter turns that into
 * randomly sized blocks with some passages narrowed to doors, and the resulting block grid and
 * colors go to the renderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class DepthFirstGenerator : MonoBehaviour {

    MazeGrid maze;
    public int width = 20;
    public int height = 20;
    public int minimumWallWidth = 1;
    public int minimumCellWidth = 3;
    public int wallVariation = 0;
    public int cellVariation = 6;
    public CellGridRenderer renderer;
    public float doorChance = 0.3f;

    // Use this for initialization
    void Start () {

        maze = new MazeGrid(width, height);
        
        RecursiveDig(maze.getCell(0, 0));
        MazeSplatter lvl = new MazeSplatter();
        lvl.generateGrid(minimumWallWidth, wallVariation, minimumCellWidth, cellVariation, maze.getGrid());
        lvl.solidifyGrid();
        lvl.makeDoors(doorChance);
        renderer.Visualize(lvl.cells, lvl.colors);
    }
	
    /// <summary>
    /// Collects untagged neighbors before tagging the current cell, then draws them in random
    /// order. Each one is checked again because a deeper call may already have reached it. The
    /// passage goes into both cells' connections before descending, so links are symmetric. The
    /// return value is always false.
    /// </summary>
    bool RecursiveDig(MazeCell current)
    {
        List<MazeCell> unvisitedNeighbors = new List<MazeCell>();
        
        foreach(MazeCell neighbor in current.neighbors)
        {
            if(!neighbor.tags.ContainsKey("DF_visited"))
            {
                unvisitedNeighbors.Add(neighbor);
            }
        }

        if(!current.tags.ContainsKey("DF_visited"))
        current.tags.Add("DF_visited",0);

        while(unvisitedNeighbors.Count > 0)
        {
            int index = Random.Range(0, unvisitedNeighbors.Count);
            if(!unvisitedNeighbors[index].tags.ContainsKey("DF_visited"))
            {
                unvisitedNeighbors[index].connections.Add(current);
                current.connections.Add(unvisitedNeighbors[index]);
                RecursiveDig(unvisitedNeighbors[index]);
            }
            unvisitedNeighbors.RemoveAt(index);
        }
        return false;
    }
}
