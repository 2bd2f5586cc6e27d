/*
 * Restart button: it remembers the player's position at Start. When clicked, it puts the player
 * back there facing right, sets the player moving and hides itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayButtom : MonoBehaviour, IPointerClickHandler {

    // For our movement script.
    private PlayerControl playerManager;
    private Vector3 startPosition;
    void Start()
    {
        playerManager = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        startPosition = playerManager.transform.position;
    }

    void Update()
    {
        
    }

    // Resets the player, so that the level starts over.
    public void OnPointerClick(PointerEventData eventData) {
        playerManager.transform.position = startPosition;
        playerManager.pos = startPosition;
        playerManager.dir = DIRECTIONS.Right;
        playerManager.isMoving = true;
        // PlayerControl keeps stepping only while its playButtom object is inactive.
        gameObject.SetActive(false);
       
    }
}
