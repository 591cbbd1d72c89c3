/*
 * Pushes the Rigidbody upward each frame until its height reaches 9.333977; after that no force is
 * added, though the body keeps its velocity.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour {

    public float BallonUpSpeed;
    bool BallonUp = true;
    float StopPosition = 9.333977f;
    
    void Update()
    {
        if (BallonUp == true)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.up * BallonUpSpeed);
        // Checked after the push, so the frame that crosses the height still adds force.
        if (GetComponent<Rigidbody>().position.y >= StopPosition)
            {
                BallonUp = false;
                
                Debug.Log("Ballonstop");
            }
        }
    }
}
