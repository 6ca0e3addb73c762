/*
 * Public methods load the MainGame scene or quit the application.
 */
using UnityEngine;

[System.Serializable]
public class StartGame : MonoBehaviour {
public void Start () {
}

public void Start_Game_Main () {
	Application.LoadLevel("MainGame");
}

public void QuitGame () {
	// Ignored when running inside the Unity editor.
	Application.Quit();  
}
}
