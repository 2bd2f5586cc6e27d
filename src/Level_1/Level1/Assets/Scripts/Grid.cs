/*
 * Editor gizmo that draws grid lines from the origin, spaced tilesize apart and covering collums
 * by rows world units, in red by default. Start and Update do nothing.
 */
using UnityEngine;

public class Grid : MonoBehaviour {
    [Range(1, 100)]
    public int rows; // Lodrette
    [Range(1,100)]
    public int collums; // vandrette
    [Range(1, 10)]
    public int tilesize;
    [HideInInspector]
    public GameObject tilePrefab;

    public Color gridColor = Color.red;
    

    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    // Ikke i playmode
    private void OnDrawGizmos() {
        Gizmos.color = gridColor;
        // With a step of zero or less, the loops below would never advance.
        if (tilesize <= 0) {
            return;
        }

        // Example: rows 5 and tilesize 2 give horizontal lines at y 0, 2 and 4.
        for (float r = 0; r <= rows; r += tilesize) {
            Gizmos.DrawLine(new Vector2(0, Mathf.Floor(r / tilesize) * tilesize), new Vector2(collums, Mathf.Floor(r / tilesize) * tilesize));
        }
        for (float c = 0; c <= collums; c += tilesize) {
            Gizmos.DrawLine(new Vector2(Mathf.Floor(c / tilesize) * tilesize, 0), new Vector2(Mathf.Floor(c / tilesize) * tilesize, rows));
        }
        

    }
}
