/*
 * Moves this object toward "Coaster1Target" at 1.5 units per second, facing it, until a collider
 * tagged "Cart1" enters its trigger. It then snaps to the target's pose, sets Animator
 * "ReachAtStop" and parents itself to the cart to ride along.
 */
using UnityEngine;

public class MoveTowardsCoaster1 : MonoBehaviour {

    Transform target;
    bool ReachedAtStop;
    float speed = 1.5f;

    void Start()
    {
        target = GameObject.Find("Coaster1Target").transform;
    }


    void Update()
    {
        if (ReachedAtStop == false)
        {
            transform.LookAt(target);
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);

            Debug.Log("update");
        }   
    }

    /// <summary>
    /// Needs an Animator; nothing resets ReachedAtStop.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.CompareTag("Cart1"))
        {
            ReachedAtStop = true;
            GetComponent<Animator>().SetBool("ReachAtStop", true);
            transform.position = target.position;
            transform.rotation = target.rotation;
            transform.parent = Other.gameObject.transform;
        }    
    }

}
