using UnityEngine;
using UnityEngine.UI;

public class CoinPickUp : MonoBehaviour {

    public int value;
    public Text cashValue; // Reference the Text UI component used to display the cash value 

    public int cashMin; // Declare the min / max boundary of the cash value which will be randomly generated
    public int cashMax;

    public GameObject cashPickUpFX; // Declare the game object FX that will be spawned when we pickup cash

    void Start ()
    {

        // The first call happens at once (0 delay), so the coin has a value before it can be
        // picked up.
        InvokeRepeating("GenerateCashValue", 0f, 30f); // Invoke the function after every 30 seconds.

	}

	void Update ()
    {
        cashValue.text = value.ToString();
	}

    void GenerateCashValue() // This function generates cash values ranging from min-boundary to the max-boundary
    {

        // The int overload of Random.Range excludes the max, so cashMin 5 and cashMax 10 give
        // values 5 to 9.
        value = Random.Range(cashMin, cashMax); // Generate a random cash value ranging from the min cash-bounds to the max cash-bounds

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") // if the box collider belongs to the player..
        {

            GameData.instance.cash += value; // Increment the new cash value

            // The effect spawns at the coin's pose before the coin is destroyed.
            Instantiate(cashPickUpFX, gameObject.transform.position, gameObject.transform.rotation); // Spawn the prefab fx when we pickup the cash

            Destroy(gameObject); // Destroy the cash game object

        }
    }

}
