/*
 * Steps an index between 0 and maxIndex and shows only the object and button at that index, taken
 * from two parallel arrays.
 */
using UnityEngine;

public class WeaponSkinSwitch : MonoBehaviour {

    public int maxIndex;
    public int currentIndex;
    public GameObject[] objectSelection;
    public GameObject[] buttonSelection;

    public Texture texture1;


    // Use this for initialization
    void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
    }

    /// <summary>
    /// Steps on no further than maxIndex.
    /// </summary>
    public void ChangeObjectNext()
    {
        if (currentIndex < maxIndex)
        {
            currentIndex += 1;
            SelectObject(currentIndex);
        }
    }

    public void ChangeWeaponPrevious()
    {
        // Stops at 0, the lower counterpart of the maxIndex cap in ChangeObjectNext.
        if (currentIndex >= 1)
        {
            currentIndex -= 1;
            SelectObject(currentIndex);
        }
    }

    /// <summary>
    /// buttonSelection needs an entry for each index of objectSelection; from index 2, Next gives
    /// 3, which is shown while every other index is hidden.
    /// </summary>
    void SelectObject (int num)
    {
        for (int i = 0; i < objectSelection.Length; i++)
        {
            if(i == num)
            {
                objectSelection[i].SetActive(true);
                buttonSelection[i].SetActive(true);
            }
            else
            {
                objectSelection[i].SetActive(false);
                buttonSelection[i].SetActive(false);
            }
        }
    }

}
