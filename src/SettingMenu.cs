/*
 * Declares an empty component; attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingMenu : MonoBehaviour {

}
