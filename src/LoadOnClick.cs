/*
 * Shows a loading image and then loads a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadOnClick : MonoBehaviour {

      public GameObject loadingImage ;

	
	public void LoadScene(string scene_name)
       {

		  loadingImage.SetActive (true);
           SceneManager.LoadScene(scene_name);
       }
}
