using UnityEngine;

public class HoverMotion : MonoBehaviour
{
    public float speed;
    Rigidbody mRigidbody;

    private void Start()
    {
        mRigidbody = GetComponent<Rigidbody>();
    }

    void Update()
    {
        // A steady push along its own forward every frame keeps spawned objects flying the way
        // their spawn point faced.
        mRigidbody.AddForce(transform.transform.forward * speed);
    }
} //end of class
