using UnityEngine;
using System.Collections;

public class changeScene : MonoBehaviour {
	private AsyncOperation async = null; // When assigned, load is in progress.
	public static string changeSceneName = "sad";
	
	void Start() {
		StartCoroutine (loadScene ());
	}
	
	/// <summary>
	/// Loads the scene named in changeSceneName, which callers set before this scene opens.
	/// </summary>
	IEnumerator loadScene() {
		async = Application.LoadLevelAsync(changeSceneName);
		yield return async;
	}
	
	public tk2dTextMesh text;
	// Update is called once per frame
	void Update () {
		// Shows raw progress from 0 to 1.
		text.text = ""+async.progress;
		text.Commit ();
	}
}
