/*
 * Eases the camera vertically toward the player's height plus yOffset after movement, pinning x to
 * 0 and z to -10.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour {

    public GameObject player;
    public float followSpeed;
    public float yOffset;
	
	void LateUpdate () {

        Vector3 temp = new Vector3(0, player.transform.position.y + yOffset, -10f);
        gameObject.transform.position = Vector3.Lerp(transform.position, temp, followSpeed * Time.deltaTime);
    }
}
