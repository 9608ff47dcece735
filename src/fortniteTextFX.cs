/*
 * Parents a UI Text to the object named "Canvas" and shows a random number from 8 to 19. For
 * two-digit values, it waits one second, blanks its own text and spawns two prefab copies at its
 * anchored position: one shows the first digit and the other shows the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fortniteTextFX : MonoBehaviour
{
    private string currentString;

    private RectTransform thisRectTransform;
    private Text thisText;

    private GameObject currentCanvas;

    public GameObject leftSpawner;
    public GameObject rightSpawner;

    public int randomNumber;

    // Use this for initialization
    void Awake()
    {
        currentCanvas = GameObject.Find("Canvas");
        thisRectTransform = GetComponent<RectTransform>();
        thisText = GetComponent<Text>();
        // Integer Random.Range excludes the maximum, so 8 and 9 are single digits that skip the
        // split.
        randomNumber = Random.Range(8, 20);
        thisText.text = randomNumber.ToString();
        currentString = thisText.text;
        transform.SetParent(currentCanvas.transform, false);
        if(thisText.text.Length > 1)
        {
            StartCoroutine("startEffect");
        }
    }

    IEnumerator startEffect()
    {
        yield return new WaitForSeconds(1f);
        thisText.text = string.Empty;
        // The passed coordinates become local position because SetParent below uses false.
        GameObject leftNumber = Instantiate(leftSpawner, new Vector2(thisRectTransform.anchoredPosition.x, thisRectTransform.anchoredPosition.y), Quaternion.identity);
        leftNumber.transform.SetParent(currentCanvas.transform, false);
        leftNumber.GetComponent<Text>().text = currentString.Substring(0, 1);

        GameObject rightNumber = Instantiate(rightSpawner, new Vector2(thisRectTransform.anchoredPosition.x, thisRectTransform.anchoredPosition.y), Quaternion.identity);
        rightNumber.transform.SetParent(currentCanvas.transform, false);
        // For example, "15" gives "1" on the left and "5" here.
        rightNumber.GetComponent<Text>().text = currentString.Substring(1);
    }
}
