using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class finalwinscript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine (InitAnim ());

		musicscript.Play ("winmusic", 1.0f);
	}

	/// <summary>
	/// Grows the medal from 0.1 to 1 in x and y over ten 0.02 s steps, keeping its z scale.
	/// </summary>
	IEnumerator InitAnim ()
	{
		GameObject medal = GameObject.Find ("medal");
		for (int i = 0; i < 10; i++) {
		
			float cx = (i + 1) * 0.1f;
			medal.transform.localScale = new Vector3 (cx, cx, medal.transform.localScale.z);
			yield return new WaitForSeconds (0.02f);
		
		}
	}

	public void Medal ()
	{
		musicscript.Play ("click", 1.0f);
		helperscript.LoadLevelCustom(12);
	
	}
	public void Quit ()
	{
		musicscript.Play ("click", 1.0f);
		helperscript.LoadLevelCustom(0);
	
	}
}
