/*
 * Copies damage, fireRate and range into their UI sliders every frame, so field changes appear on
 * the next frame; each slider clamps the value to its own min and max.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponStats : MonoBehaviour
{

    [Header("Values")]
    public float damage;
    public float fireRate;
    public float range;

    [Header("UI Sliders")]
    public Slider damageSlider;
    public Slider fireRateSlider;
    public Slider rangeSlider;

    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        UpdateGunStats();
    }

    void UpdateGunStats()
    {
        damageSlider.value = damage;
        fireRateSlider.value = fireRate;
        rangeSlider.value = range;
    }
}
