/*
 * Test arrow with no setup whose GiveDirection only logs a message every frame.
 */
using UnityEngine;

class testpil : ArrowDirection {
    private new void Start() {

    }
    private new void Update() {
        GiveDirection();
    }

    public override void GiveDirection() {
        Debug.Log("Hejsa");
    }
}
