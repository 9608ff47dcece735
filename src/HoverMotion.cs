using UnityEngine;

public class HoverMotion : MonoBehaviour
{
    public float speed;
    Rigidbody mRigidbody;

    private void Start()
    {
        mRigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // A steady push along its own forward every physics step keeps spawned objects flying the
        // way their spawn point faced.
        mRigidbody.AddForce(transform.forward * speed);
    }
} //end of class
