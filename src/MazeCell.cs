/*
 * One maze node. neighbors holds the cells next to it on the grid, connections the cells joined to
 * it by a carved passage, and tags per-algorithm markers such as DF_visited.
 */
using UnityEngine;
using System.Collections.Generic;

public class MazeCell {

    public List<MazeCell> connections = new List<MazeCell>();
    public List<MazeCell> neighbors = new List<MazeCell>();
    public Dictionary<string, int> tags = new Dictionary<string, int>();
}
