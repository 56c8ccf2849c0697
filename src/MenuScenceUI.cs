/*
 * Restores normal time scale before loading the named scene, undoing any pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MenuScenceUI : MonoBehaviour {
	//Main Menu
	public void LoadGame(string name)
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene (name);
	}
}
