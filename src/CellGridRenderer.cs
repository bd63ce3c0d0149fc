/*
 * Spawns cube prefabs for an integer grid a few cells per frame: Visualize stores the grid, then
 * Update moves a saved (i, j) cursor through it, placing a short cube for 0, a tall cube for 1 and
 * nothing for other values.
 */
using UnityEngine;

public class CellGridRenderer : MonoBehaviour {

    public Object tallCube;
    public Object shortCube;
    public GameObject container;
    public int pushSpeed = 5;

    int i = 0;
    int j = 0;

    int[,] grid;
    Color[,] colors;

    bool pushing = true;

    public void Visualize(int[,] grid, Color[,] colors)
    {
        this.grid = grid;
        this.colors = colors;
    }

	// Update is called once per frame
	void Update () {
		if(pushing)
		{
			// At most pushSpeed cells are placed per frame, so a 20 by 20 grid at the default 5
			// takes 80 frames.
			for(int a = pushSpeed; a>0&&pushing; a--)
			{
                switch (grid[i, j])
                {
                    case 0:
						GameObject g = Instantiate(shortCube, new Vector3(i, (-0.45f), j), Quaternion.identity) as GameObject;
						g.hideFlags = HideFlags.HideInHierarchy;
						break;
					case 1:
						g = Instantiate(tallCube, new Vector3(i, (0), j), Quaternion.identity) as GameObject;
						g.hideFlags = HideFlags.HideInHierarchy;
						break;
					default:
						break;
				}
				j++;
				if(j>=grid.GetLength(1))
				{
					j = 0;
					i++;
					// Once the cursor has passed the last row, pushing turns off and later frames
					// do nothing.
					if(i >= grid.GetLength(0))
					{
						pushing = false;
					}
				}
			}
        }
	}
}
