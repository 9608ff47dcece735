using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the kill and wave records from GameData every frame, so the labels stay current but make
/// new strings each frame.
/// </summary>
public class Stats : MonoBehaviour
{
    //stats UI
    public Text totalKillsText;
    public Text bestWaveText;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        totalKillsText.text = GameData.instance.totalKills.ToString();
        bestWaveText.text = GameData.instance.bestWave.ToString();
    }
}
