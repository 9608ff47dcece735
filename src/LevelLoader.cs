using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by its build index.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    public void LoadLevel(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
}
