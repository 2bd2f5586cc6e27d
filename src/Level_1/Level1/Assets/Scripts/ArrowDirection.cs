using UnityEngine;

// Abstract class, hvor vi alligevel skal bruge noget af logikken
// til grid og movement delen
abstract class ArrowDirection : MonoBehaviour {

    #region Moving an arrow object
    /// <summary>
    /// Set on release; stays true only if no dotted box lies within one unit of the arrow.
    /// </summary>
    private bool notInPlace;
    private Vector2 screenPos;
    private float posX;
    private float posY;
    public Vector2 startPos;
    public Vector2 returnPos;
    public GameObject[] gameObjects;

    #endregion

    #region Give the direction the player must move
    public PlayerControl playerManager;
    public DottedBox dottedBoxManager;
    #endregion

    public abstract void GiveDirection(); // Abstract method.
    private void Start() {

        // We store the arrow's start position, so that it can return there.
        startPos = transform.position;
        returnPos = transform.position;
    }
    private void Update() {


    }

    // Moving an arrow object around on the screen.
    // When we press down on the mouse button.
    // We get the arrow objects screen position.
    // Get the mouse position.
    #region Moving an arrow object
    public void OnMouseDown() {

        // Keeps the gap between the cursor and the arrow so it does not jump to the cursor when
        // dragged.
        screenPos = Camera.main.WorldToScreenPoint(transform.position);
        posX = Input.mousePosition.x - screenPos.x;
        posY = Input.mousePosition.y - screenPos.y;

    }

    public void OnMouseUp() {


        notInPlace = true;
        // Every box is checked, so if several are within range the last one in the array wins. An
        // empty array always sends the arrow back.
        for (int i = 0; i < gameObjects.Length; i++) {
            if (transform.position.x >= gameObjects[i].transform.position.x - 1) {
                if (transform.position.x <= gameObjects[i].transform.position.x + 1) {
                    if (transform.position.y <= gameObjects[i].transform.position.y + 1) {
                        if (transform.position.y >= gameObjects[i].transform.position.y - 1) {
                            transform.position = gameObjects[i].transform.position;
                            notInPlace = false;
                        }
                    }
                }
            }
        }
        if (notInPlace) {
            transform.position = returnPos;
        }
    }

    public void OnMouseDrag() {
        // Subtracting the grab gap keeps the arrow under the same point of the cursor.
        var dragPos = new Vector2(Input.mousePosition.x - posX, Input.mousePosition.y - posY);
        Vector2 worldPos = Camera.main.ScreenToWorldPoint(dragPos);
        // The Vector2 is widened to a Vector3, so z becomes 0.
        transform.position = worldPos;
    }
    #endregion
}
