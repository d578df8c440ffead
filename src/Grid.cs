/*
 * Holds a 2D array of cells and maps each cell index to a world position centred on a parent
 * transform. Size, scale and spacing must be set before Rebuild, which caches the overall extent
 * and fills the array with cells that carry their index and position. The indexers, Random and the
 * neighbour queries all read that array, so they need Rebuild to have run, and Clear sets it back
 * to null. Neighbour queries stay inside the grid edges and never include the cell itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Grid : MonoBehaviour {

    public GridIndex size { get; set; }
    public Vector2 _space { get; set; }
    public Vector2 _scale { get; set; }
    
    

    public GameObject prefab;

    IEmptyCell[,] _nodes;
    
    [SerializeField]
    private Transform _parent;

    /// <summary>
    /// Length of the first (x) dimension; reading it while the array is null throws.
    /// </summary>
    public int maxRow
    {
        get
        {
            return _nodes.GetLength(0);
        }
    }
    
    public int maxColumn
    {
        get
        {
            return _nodes.GetLength(1);
        }
    }
    
    public IEmptyCell[,] nodes
    {
        get
        {
            return _nodes;
        }

        private set
        {
            _nodes = value;
        }
    }
    
    public IEmptyCell this[int x, int y]
    {
        get
        {
            return nodes[x, y];
        }
        set
        {
            nodes[x, y] = value;
        }
    }


    public IEmptyCell this[GridIndex index]
    {
        get
        {
            return nodes[index.x, index.y];
        }
        set
        {
            nodes[index.x, index.y] = value;
        }
    }
    
    

    public void Clear()
    {
        _nodes = null;
    }


    private float width, height;
    private float scaleXHalf, scaleYHalf;

    /// <summary>
    /// Rebuild calls InitData first, because GridToNodePosition reads the extent and half-scale
    /// values it caches.
    /// </summary>
    public IEmptyCell[,] Rebuild()
    {
        InitData();
        
        // The array is created as EmptyCell, so storing any other IEmptyCell type through the
        // indexers throws an array type mismatch.
        _nodes = new EmptyCell[size.x, size.y];

        for (int x = 0; x < size.x; x++)
        {
            for (int y = 0; y < size.y; y++)
            {
                _nodes[x, y] = new EmptyCell(new GridIndex(x, y), GridToNodePosition(new GridIndex(x, y)));
            }
        }

        return _nodes;
    }

    public Vector3 GridToNodePosition(IEmptyCell n)
    {
        return GridToNodePosition(n.index);
    }

    /// <summary>
    /// Depends on width, height and half-scale as cached by the last InitData, so the results match
    /// the size, scale and spacing that were current at the last Rebuild.
    /// </summary>
    public Vector3 GridToNodePosition(GridIndex index)
    {
        var v = new Vector3(index.x, index.y, 0);

        float curX = index.x;
        float curY = index.y;

        // Example: size.x 3, scale.x 1 and space.x 0.5 give width 4. Index 0 maps to parent.x + 0
        // + 0.5 − 2 = parent.x − 1.5, and index 2 maps to parent.x + 3 + 0.5 − 2 = parent.x + 1.5,
        // so the row is centred on the parent.
        v.x = _parent.position.x + (curX * _scale.x + (curX * _space.x)) + scaleXHalf - width * .5f;
        v.y = _parent.position.y + (curY * _scale.y + (curY * _space.y)) + scaleYHalf - height * .5f;
        return v;
    }

    public IEmptyCell Random()
    {
        // The integer Range excludes its upper bound, so both indices land inside the array.
        return _nodes[UnityEngine.Random.Range(0, size.x), UnityEngine.Random.Range(0, size.y)];
    }

    void InitData()
    {
        // The extent is n cells plus n−1 gaps between them.
        width = size.x * _scale.x + _space.x * (size.x - 1);
        height = size.y * _scale.y + _space.y * (size.y - 1);
        scaleXHalf = _scale.x * .5f;
        scaleYHalf = _scale.y * .5f;
    }

    Vector3 WorldToLocal(Vector3 v)
    {
        return v;
    }

    public List<IEmptyCell> GetNeighboursCrossSign(IEmptyCell currentNode)
    {
        var cx = currentNode.index.x;
        var cy = currentNode.index.y;
        List<IEmptyCell> neighbours = new List<IEmptyCell>();
        // Clamping the bounds drops positions outside the grid, so a corner cell yields 3
        // neighbours, an edge cell 5 and an interior cell 8.
        for (int x = Mathf.Max(0, cx - 1); x <= Mathf.Min(cx + 1, size.x - 1); x++)
        {
            for (int y = Mathf.Max(0, cy - 1); y <= Mathf.Min(cy + 1, size.y - 1); y++)
            {
                if (x != cx || y != cy)
                {
                    neighbours.Add(_nodes[x, y]);
                }
            }
        }
        return neighbours;
    }

	public List<IEmptyCell>	GetNeighboursPlusSign(IEmptyCell currentNode)
    {
		return GetNeighboursPlusSign(currentNode, new List<IEmptyCell>());
    }

	/// <summary>
	/// Appends to the given list without clearing it or removing duplicates, so callers can collect
	/// the neighbours of several cells into one list.
	/// </summary>
	public List<IEmptyCell> GetNeighboursPlusSign(IEmptyCell currentNode, List<IEmptyCell> neighbours)
	{
		var cx = currentNode.index.x;
		var cy = currentNode.index.y;
		for (int x = Mathf.Max(0, cx - 1); x <= Mathf.Min(cx + 1, size.x - 1); x++)
		{
			for (int y = Mathf.Max(0, cy - 1); y <= Mathf.Min(cy + 1, size.y - 1); y++)
			{
				// Keeps only cells that share the centre's x or y, giving up to 4 orthogonal
				// neighbours.
				if (x == cx || y == cy)
				{
					if (x != cx || y != cy)
					{
						neighbours.Add(_nodes[x, y]);
					}
				}
			}
		}
		return neighbours;
	}

    public List<IEmptyCell> GetNeighboursInPerticulerRow(GridIndex index)
    {
        var list = new List<IEmptyCell> ();
        // Walks the first dimension at a fixed y, so it returns every other cell that shares
        // index.y.
        for(int i = 0;i<maxRow;i++)
        {
            if (i != index.x)
            {
                list.Add(nodes[i, index.y]);
            }
        }
        return list;
    }

    public List<IEmptyCell> GetNeighboursInPerticulerColumn(GridIndex index)
    {
        var list = new List<IEmptyCell>();
        // Walks the second dimension at a fixed x, so it returns every other cell that shares
        // index.x.
        for (int i = 0; i < maxColumn; i++)
        {
            if (i != index.y)
            {
                list.Add(nodes[index.x, i]);
            }
        }
        return list;
    }
}
