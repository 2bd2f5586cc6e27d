/*
 * Moves the player one grid unit at a time in dir. While isMoving is set, Move either advances pos
 * by one unit and starts the Movement coroutine, or, at the board edge, sends the player back to
 * its start, stops it and shows the play button. Movement clears isMoving until the glide ends, so
 * only one step runs at once. Arrows and VictoryPoint compare against pos, the target of the
 * current step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerControl : MonoBehaviour
{

    public Sprite emmaBack;  //Til de sprites vi skal have til vores player
    public Sprite emmaRightSide;

    #region Player Movement
    [HideInInspector]
    public DIRECTIONS dir;
    [HideInInspector]
    public Vector3 pos;
    private Vector3 startPos;
    /// <summary>
    /// Glide speed in units per second; a one-unit step takes about 0.2 seconds.
    /// </summary>
    private float smoothMove = 5;
    public bool isMoving;
    public bool canMove;
    public GameObject playButtom;
    #endregion


    void Start()
    {
        dir = DIRECTIONS.Right;
        pos = transform.position;
        startPos = transform.position;

    }

    void Update()
    {
        Move();
    }

    // Simpel movement, der udfører det muliges position på boardet.
    private void Move() {
        // While a step is gliding or a run has ended, isMoving is false and the player stays put.
        if (isMoving) {
            switch (dir) {
                case DIRECTIONS.Down:
                    // Edge limits are y from -8 to 8 and x from -15 to 15; reaching one ends the
                    // run and resets the player.
                    if (transform.position.y <= -8) {
                        transform.position = startPos;
                        isMoving = false;
                        playButtom.SetActive(true);
                        pos = transform.position;
                    }
                    else {
                        // pos changes before the glide starts, so it already names the tile being
                        // entered.
                        pos.y -= 1;
                        StartCoroutine(Movement(pos));
                    }
                    break;

                case DIRECTIONS.Up:
                    if (transform.position.y >= 8) {
                        transform.position = startPos;
                        isMoving = false;
                        playButtom.SetActive(true);
                        pos = transform.position;
                    }
                    else {
                        pos.y += 1;
                        GetComponent<SpriteRenderer>().sprite = emmaBack; // Skifter vores billede
                        StartCoroutine(Movement(pos));
                    }
                    break;

                case DIRECTIONS.Left:
                    if (transform.position.x <= -15) {
                        transform.position = startPos;
                        isMoving = false;
                        playButtom.SetActive(true);
                        pos = transform.position;
                    }
                    else {
                        pos.x -= 1;
                        StartCoroutine(Movement(pos));
                    }
                    break;

                case DIRECTIONS.Right:
                    if (transform.position.x >= 15) {
                        transform.position = startPos;
                        isMoving = false;
                        playButtom.SetActive(true);
                        pos = transform.position;
                    }
                    else {
                        pos.x += 1;
                        GetComponent<SpriteRenderer>().sprite = emmaRightSide;
                        StartCoroutine(Movement(pos));
                    }
                    break;
            }
        }
    }

    // Smoothly moves to the pos the player recieve.
    private IEnumerator Movement(Vector2 target) {
        // Cleared at once so Move starts no further step while this glide runs.
        isMoving = false;
        // The glide ends within 0.05 units of the target, so the transform can rest just short of
        // pos.
        while (Vector3.Distance(transform.position, target) > 0.05f) {
            transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime * smoothMove);
            yield return null;
        }
        // Stepping resumes only if the play button is hidden; a button shown at an edge or by
        // VictoryPoint ends the run.
        isMoving = !playButtom.activeSelf;
    }
}
