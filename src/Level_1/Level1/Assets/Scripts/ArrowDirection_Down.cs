/*
 * Dragged arrow that turns the player downward when the player's next tile is the arrow's tile.
 * Dragging and snapping come from ArrowDirection, and this check runs every frame.
 */
using UnityEngine;

class ArrowDirection_Down : ArrowDirection {
    private new void Start() {

        playerManager = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        dottedBoxManager = GameObject.FindGameObjectWithTag("DottedBox").GetComponent<DottedBox>();
        gameObjects = GameObject.FindGameObjectsWithTag("DottedBox");
        returnPos = transform.position;

    }
    private new void Update() {
        GiveDirection();
        startPos = transform.position;
    }

    // Give the player direction to where they must move.
    public override void GiveDirection() {
        // pos is the target of the step in progress, so the new direction applies from the next
        // step.
        if (transform.position == playerManager.pos) {
            playerManager.dir = DIRECTIONS.Down;
        }

    }
}
