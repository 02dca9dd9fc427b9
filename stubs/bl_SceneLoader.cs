// Stand-in for the bl_SceneLoader loading-screen asset: LoadLevel loads the scene through the stand-in's SceneManager,
// with no loading screen.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour {
	public void LoadLevel (string sceneName) {
		SceneManager.LoadScene (sceneName);
	}
}
