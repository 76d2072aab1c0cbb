/*
 * Loads a scene by name, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
   public void GoToScene(string scene_name)
   {
       SceneManager.LoadScene(scene_name);
   }
}
