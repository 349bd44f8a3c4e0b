using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup whose own object is the panel: it starts closed, stays across scenes, and Open brings
/// it up with a message. Closing it is its object's SetActive(false).
/// </summary>
public class Popup<T> : MonoBehaviour where T : Popup<T> {

	public static T Instance;
	public Text Message;

	void Awake()
	{
		Instance=(T)this;
		DontDestroyOnLoad(gameObject);
		gameObject.SetActive(false);
	}

	public void Open(string gameName,string message)
	{
		if(Message)
		{
			Message.text=message;
		}
		gameObject.SetActive(true);
	}
}
