using UnityEngine;

/// <summary>
/// Shakes the camera while shakeDuration is above 0, by up to shakeAmount around where it rests,
/// then puts it back.
/// </summary>
public class CameraShakeManage : MonoBehaviour
{
    public float shakeDuration;
    public float shakeAmount;

    Vector3 restPosition;

    void Start()
    {
        restPosition = transform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            transform.localPosition = restPosition + Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime;
        }
        else
        {
            transform.localPosition = restPosition;
        }
    }
} //end of class
