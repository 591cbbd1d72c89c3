/*
 * Moves this object toward "Coaster4Target" at 1.5 units per second, facing it, until a "Cart4"
 * collider enters its trigger. It then snaps to the target's pose, sets Animator "ReachAtStop" and
 * parents itself to that cart.
 */
using UnityEngine;

public class MoveTowardsCoaster4 : MonoBehaviour {

    Transform target;
    bool ReachedAtStop;
    float speed = 1.5f;

    void Start()
    {
        target = GameObject.Find("Coaster4Target").transform;
    }


    void Update()
    {
        if (ReachedAtStop == false)
        {
            transform.LookAt(target);
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }
    }

    /// <summary>
    /// Needs an Animator; movement then stops permanently.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.CompareTag("Cart4"))
        {
            ReachedAtStop = true;
            GetComponent<Animator>().SetBool("ReachAtStop", true);
            transform.position = target.position;
            transform.rotation = target.rotation;
            transform.parent = Other.gameObject.transform;
        }
    }
}
