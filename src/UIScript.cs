using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIScript : MonoBehaviour
{
	//UI Canvas Objects that need to be turned On or Off, we store them here
	public GameObject menuCanvas;
	public GameObject joystick;
	/// <summary>
	/// Must carry a ScrollRect, which closeInfo resets when hiding the panel.
	/// </summary>
	public GameObject infoPanel;
	public GameObject closeIPButton;
	public GameObject splash;

	//remember, y = 0 is at the top, and y goes 'backwards' with +values
	public float openedMenuPoisition = 502;

	// Use this for initialization
	void Start () {
		//Sets all the non-default Canvas Objects to not active, so they don't sow up when the app bulids
		//and so they are ready for some button action (Canvas Objects can have an 'On Awake' script, but this cannot, hence why we use 'Start')
		menuCanvas.gameObject.active = false;
		// infoPanel and splash are left as set in the scene.
		joystick.gameObject.active = false;
	}

	// Update is called once per frame
	void Update () {
		
	}

	//Sets 'selected' GameObject in EventSystem to 'null' so that buttons don't stay in 'Hover' mode
	//its' a visual thing though, would work fine without it
	private void clearSelection()
	{
		// Needs an EventSystem in the scene, since EventSystem.current is null without one.
		EventSystem.current.SetSelectedGameObject (null);
	}

	//Sets menu to be active
	public void openSubMenu()
	{
		clearSelection ();

		menuCanvas.gameObject.active = true;
	}

	//Sets menu to NOT be active
	public void closeSubMenu()
	{
		clearSelection ();

		menuCanvas.gameObject.active = false;
	}

	//Doesn't just show joystick, it toggles show/hide, and also always closes the menu after (for a cleaner look too)
	public void showJoystick ()
	{
		clearSelection ();

		// Each press flips the state, so a second press hides the joystick again.
		joystick.gameObject.active =  !joystick.gameObject.active;

		// The menu closes whether the joystick was just shown or hidden.
		closeSubMenu ();
	}

	//Only used to hide joystick
	public void hideJoystick ()
	{
		clearSelection ();

		joystick.gameObject.active = false;
	}

	//Something for the Info panel to use, sets it to active, and closes the SubMenu (for looks)
	public void openInfo()
	{
		clearSelection ();

		infoPanel.gameObject.active = true;

		closeSubMenu ();
	}

	//Something for the Info panel to use, sets it to NOT active, and sets teh scroll position to the top
	public void closeInfo()
	{
		clearSelection ();

		// The panel is hidden first and then scrolled back, so it reopens already at the top.
		infoPanel.gameObject.active = false;

		//so that the scroll bar of the panel comes back at the top, it is just visual and doesn't effect anything if not, but visually I want it that way
		infoPanel.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
	}

	//Sets the Splash (Title) screen to not active, called on 'Ready!' button press, so no rigid logic
	public void closeSplash()
	{
		splash.gameObject.active = false;
	}
}
