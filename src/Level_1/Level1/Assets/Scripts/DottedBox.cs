/*
 * Component with empty Start and Update; arrows find DottedBox-tagged objects as their drop
 * targets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DottedBox : MonoBehaviour
{
    void Start() {

    }

    void Update()
    {

    }

}
