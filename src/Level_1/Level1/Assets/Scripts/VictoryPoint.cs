/*
 * Each frame, when the player's current step target is this object's position, stops the player
 * and shows the play button.
 */
using UnityEngine;

public class VictoryPoint : MonoBehaviour
{

    public GameObject playButton;
    private PlayerControl playerManager;
    void Start() {
        playerManager = GameObject.FindWithTag("Player").GetComponent<PlayerControl>();
    }

    void Update() {
        if(playerManager.pos == transform.position) {
            playerManager.isMoving = false;
            playButton.SetActive(true);
        }

    }
}
