using UnityEngine;

public class FlameThrowBackpack : MonoBehaviour
{
    public GameObject flameThrower;
    public GameObject flamepack;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled each frame; activeInHierarchy also follows parents, so hiding a parent hides the
        // pack.
        if(flameThrower.activeInHierarchy == true)
        {
            flamepack.SetActive(true);
        }
        else
        {
            flamepack.SetActive(false);
        }
    }
}
