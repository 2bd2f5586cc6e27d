/*
 * Builds the level once at Start by scanning every pixel of the map texture. For each mapping
 * whose color matches a pixel, it instantiates that mapping's prefab at world position (x, y), one
 * pixel per unit, and keeps each instance in prefabs.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ColorToPrefab {
    public Color color;
    public GameObject prefab;
}
public class LevelGenerater : MonoBehaviour
{

    public Texture2D map;
    public ColorToPrefab[] colorMappings;
    public ArrayList prefabs = new ArrayList();
    void Start()
    {
        GenerateLevel();
    }

    // Laver levelet.
    void GenerateLevel() {
        for (int x = 0; x < map.width; x++) {
            for (int y = 0; y < map.height; y++) {
                GenerateTile(x, y);
            }
        }
    }

    // Laver vores tiles der hvor der er farve.
    void GenerateTile(int x, int y) {
        Color pixelColor = map.GetPixel(x, y);
        // A fully transparent pixel is an empty cell.
        if (pixelColor.a == 0) {
            return;
        }
        foreach(ColorToPrefab colormapping in colorMappings) {
            // Colors must match exactly, and two mappings with the same color both spawn a prefab.
            if (colormapping.color.Equals(pixelColor)) {
                Vector2 position = new Vector2(x, y);
                prefabs.Add(Instantiate(colormapping.prefab, position, Quaternion.identity));
            }
        }
    }
}
