/*
 * Scene name constants; LevelSelectionHandler loads MENU and MAINSCENE by these names.
 */
using UnityEngine;

public class SceneNames : MonoBehaviour {




	public const string MENU = "MenuFBS";
	public const string LEVELSELECTION = "LevelSelection";
	public const string GAMEPLAY="GamePlay";
	public const string MAINSCENE="GameFBS";







}
