using UnityEngine;

public class DayNightCycle : MonoBehaviour {

    public int randomTime;

    [Header("Time Of Day")]
    public GameObject morningTime;
    public GameObject dayTime;
    public GameObject eveningTime;
    public GameObject nightTime;

    void Start ()
    {

        // The int overload excludes the max, so this yields 1, 2, 3 or 4.
        randomTime = Random.Range(1, 5);

	}

	/// <summary>
	/// Runs every frame, but randomTime only changes in Start, so the same object stays active for
	/// the whole session.
	/// </summary>
	void Update ()
    {
        ChangeCycle();
	}

    /// <summary>
    /// Each branch turns on exactly one time-of-day object and turns the other three off, so only
    /// one is ever visible.
    /// </summary>
    void ChangeCycle()
    {

        if (randomTime == 1) // do the following if the randomTime value is 1
        {
            morningTime.SetActive(true);
            dayTime.SetActive(false);
            eveningTime.SetActive(false);
            nightTime.SetActive(false);
        }
        else if (randomTime == 2) // do the following if the randomTime value is 2
        {
            morningTime.SetActive(false);
            dayTime.SetActive(true);
            eveningTime.SetActive(false);
            nightTime.SetActive(false);
        }
        else if (randomTime == 3) // do the following if the randomTime value is 3
        {
            morningTime.SetActive(false);
            dayTime.SetActive(false);
            eveningTime.SetActive(true);
            nightTime.SetActive(false);
        }
        else if (randomTime == 4 || randomTime == 5) // do the following if the randomTime value is either 4 or 5
        {
            morningTime.SetActive(false);
            dayTime.SetActive(false);
            eveningTime.SetActive(false);
            nightTime.SetActive(true);
        }

    }

}
