using UnityEngine;


/// <summary>
/// Buttons on the end page.
/// </summary>
public class EndPageControl : MonoBehaviour {
	
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public void OnBackToStartPage()
	{
		// Back to the start page, the scene every other way back to the start loads.
		Application.LoadLevel("start v0 r0");
	}
	public void OnQuitGame()
	{
		// Ignored in the editor.
		Application.Quit();
	}
	
}
