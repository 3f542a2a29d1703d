using UnityEngine;

/// <summary>
/// Script of the "loading" level: goes on to the track that choseMapScript saved as
/// locationIndex, the level named "location" plus the index.
/// </summary>
public class loadingScript : MonoBehaviour {

	void Start () {
		Application.LoadLevelAsync("location" + PlayerPrefs.GetInt("locationIndex"));
	}
}
