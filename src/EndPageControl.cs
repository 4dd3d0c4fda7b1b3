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
		// Loads the title scene by name, so the scene must be in the build under exactly this
		// name.
		Application.LoadLevel("title 151102");
	}
	public void OnQuitGame()
	{
		// Ignored in the editor.
		Application.Quit();
	}
	
}
