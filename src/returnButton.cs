/*
 * Android's back button for the menu: each GUIController screen tells which one it is, and the
 * Escape key then takes GUIController's way back from it.
 */
using UnityEngine;

public class returnButton : MonoBehaviour
{
	public static returnButton Instance;

	System.Action goBack;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		ImInMainMenu();
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			goBack();
	}

	public void ImInMainMenu()
	{
		goBack = GUIController.Instance.Open_ExitPanel;
	}

	public void ImInExit()
	{
		goBack = GUIController.Instance.Exit_ExitPanel;
	}

	public void ImInChooseLevel()
	{
		goBack = GUIController.Instance.Exit_ChooseLevels;
	}

	public void ImInRate()
	{
		goBack = GUIController.Instance.Exit_Rate;
	}

	public void ImInHS()
	{
		goBack = GUIController.Instance.Exit_HS;
	}

	public void ImInBMR()
	{
		goBack = GUIController.Instance.Exit_BMR;
	}

	public void ImInBCR()
	{
		goBack = GUIController.Instance.Exit_BCR;
	}

	public void ImInM3()
	{
		goBack = GUIController.Instance.Exit_3DM3;
	}

	public void ImInMazecraft()
	{
		goBack = GUIController.Instance.Exit_Mazecraft;
	}

	public void ImInControls()
	{
		goBack = GUIController.Instance.Exit_Controls_Menu;
	}
}
