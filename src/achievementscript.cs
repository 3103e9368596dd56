/*
 * Runs an awards screen with two canvases, one for badges and one for medals, and unlocks their
 * slots from saved progress. Start finds both canvases by name and opens the badge view.
 * DynamicBtn, Badges and Medals switch which canvas is active, then read the stage count, bonus
 * level or per-stage star array from helperscript and pass false to SActive for lock names in
 * order. Pressing a badge or medal button copies its sprite and label into the shared "mainBadge"
 * image and "hooray" text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class achievementscript : MonoBehaviour {
	/// <summary>
	/// Set in Start, so every handler needs Start to have run first.
	/// </summary>
	private GameObject badgeCanvas,medalCanvas;
	void Start () {
		badgeCanvas = GameObject.Find ("badgeCanvas");
		medalCanvas = GameObject.Find ("medalCanvas");

		helperscript.GetTotalStageCount ();
		medalCanvas.SetActive (false);
		Badges ();
	
	}


	public void DynamicBtn(){
		string btnTitle = helperscript.GetText ("awardBtnTxt");
		// The comparison ignores case, so a title of "Awards" shows the badge view and any other
		// title shows medals.
		if (btnTitle.ToLower () == "awards"){
			Badges ();
		}else{
			Medals ();
		}
	}


	public void Medals(){
		medalCanvas.SetActive (true);
		badgeCanvas.SetActive (false);
		musicscript.Play ("click", 1f);

		int val = helperscript.GetBonusLevel ();

		// Nested checks unlock in order: a bonus level of 2 clears lock1 and lock2 but not lock3.
		if (val > 0) {
			helperscript.SActive ("lock1", false);
			if (val > 1) {
				helperscript.SActive ("lock2", false);
				if (val > 2) {
					helperscript.SActive ("lock3", false);
				}
			}
		}

		LastConfig config = helperscript.GetConfig ();

		Debug.Log(config.stars.Length );
		// The length check guards index 59. finalBtn gets false unless that entry is above zero.
		if (config.stars.Length > 59 && config.stars [59] > 0) {

		} else {
			helperscript.SActive("finalBtn", false);

		}
	}

	public void FinalWin(){
		musicscript.Play ("click", 1f);
		helperscript.LoadLevelCustom (13);
	}

	public void Badges(){
		medalCanvas.SetActive (false);
		badgeCanvas.SetActive (true);
		musicscript.Play ("click", 1f);

		int val = helperscript.GetAvailableStage ();
		// A stage value of 5 clears only lock1, and 8 clears lock1 and lock2.
		if (val > 2) {
			helperscript.SActive ("lock1", false);
		}

		if (val > 7) {
			helperscript.SActive ("lock2", false);
		}

		LastConfig config = helperscript.GetConfig ();

		if (config.stars.Length > 22) {
			Debug.Log(config.stars[22]);
		}
		// Each deeper lock is checked only when the earlier ones passed. A positive stars[27] with
		// stars[22] at zero clears nothing.
		if (config.stars.Length > 22 && config.stars [22] > 0) {

			helperscript.SActive ("lock3", false);

			if (config.stars.Length > 27 && config.stars [27] > 0) {
				helperscript.SActive ("lock4", false);
				if (config.stars.Length > 40 && config.stars [40] > 0) {
					helperscript.SActive ("lock5", false);
					if (config.stars.Length > 52 && config.stars [52] > 0) {
						helperscript.SActive ("lock6", false);
					}
				}
			}
		}

	}
	public void Menu(){
		int scene = 0;
		// Scene 13 is the one FinalWin loads, so a last scene of 13 sends the player to scene 0.
		if (helperscript.lastScene != 13) {
			scene = helperscript.lastScene;
		}
		helperscript.LoadLevelCustom (scene);
	}


	public void BtnPressed(){
		musicscript.Play ("click", 1f);
		string btnName = EventSystem.current.currentSelectedGameObject.name;
		if (btnName != string.Empty) {
			GameObject btn = GameObject.Find (btnName);
			Sprite img = btn.GetComponent <Image> ().sprite;
			string badgeName = btn.GetComponentInChildren<Text> ().text;	
			// Full white with alpha 1 shows the sprite untinted, unlike medals, which copy the
			// button's colour.
			GameObject.Find ("mainBadge").GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("mainBadge").GetComponent <Image> ().sprite = img;
			string msg = "Hooray! you are a " + badgeName;
			// These five badge names replace the default message.
			if (badgeName == "Bouncer"){
				msg = "Wow you bounce pretty great!";
			}else if (badgeName == "Dragon Tamer"){
				msg = "Man you have tamed the dragon!";
			}else if (badgeName == "Dragon Hunter"){
				msg = "Fire breathing dragon under your control sir !";
			}else if (badgeName == "Adventurer"){
				msg = "Adventure in dark forest! Thats no piece of cake";
			}else if (badgeName == "King Conqueror"){
				msg = "King Kong in their face ! Hahahah ";
			}

			helperscript.SetText ("hooray", msg);
		}


	}




	//medals
	public void MedalBtnPressed(){
		musicscript.Play ("click", 1f);
		string btnName = EventSystem.current.currentSelectedGameObject.name;
		if (btnName != string.Empty) {
			GameObject btn = GameObject.Find (btnName);
			Sprite img = btn.GetComponent <Image> ().sprite;
			Color clr =(btn.GetComponent <Image> ().color);
			string medalName = btn.GetComponentInChildren<Text> ().text;	
			GameObject.Find ("mainBadge").GetComponent <Image> ().sprite = img;
			GameObject.Find ("mainBadge").GetComponent <Image> ().color = clr;
			helperscript.SetText ("hooray", "Holder of "+ medalName + " medal");
		}


	}
}
