/*
 * Drives an explosion object. On Start it tunes the main camera's PerlinShake according to the
 * object's name. ExplosionEnd destroys the object and asks the cannon to finish the round.
 * ShowExplodedEnemy swaps the enemy sprite for ExplodedSprite at zero alpha, and Update then runs
 * IncreaseOpacity each frame until the fade completes and the round is marked won. Shared game
 * state is read and written through helperscript's static fields.
 */
using UnityEngine;

public class boomscript : MonoBehaviour {

	private GameObject enemy; 
	private bool isAnimating;
	private System.Action animationStep;
	GameObject cam;

	public Sprite ExplodedSprite;

	void Start () {
		cam=GameObject.Find("Main Camera");
		ScreenShaking();
		isAnimating=false;
		var asd=Application.genuineCheckAvailable;
	}

	// Update is called once per frame
	void Update () {
		if(isAnimating){
			animationStep();
		}
	}

	public void ExplosionEnd(){
		// Destroy is deferred to the end of the frame, so the rest of this method still runs.
		Destroy(this.gameObject);
		if(helperscript.GetFeatures(false).IsFireB){
            musicscript.Stop("fireEff");
		}
		GameObject objCan=GameObject.Find("cannon");
		if(objCan!=null){
			GameObject objWB=GameObject.Find("winningBlast");
			// While a winningBlast object exists, only the object named exactly winningBlast
			// continues, so other explosions ending meanwhile don't end the round.
			if(objWB && this.gameObject.transform.name!="winningBlast") return;
			cannonscript cano=objCan.GetComponent<cannonscript>();
			// A status of 1 calls Won, 0 calls ManageEnd, and any other value does neither.
			if(helperscript.GameStatus==1){
				cano.Won();
			}else if(helperscript.GameStatus==0){
				cano.ManageEnd();
			}
		}

    }   
	
	public void ScreenShaking(){
		// Only these names set up the shake; any other name leaves PerlinShake unchanged.
		if(transform.name=="explosion(Clone)"||transform.name=="explosionCastle(Clone)"||transform.name=="winningBlast(Clone)" || transform.name=="winningBlast"){
			cam.GetComponent<PerlinShake>().duration=1f;
			cam.GetComponent<PerlinShake>().magnitude=2;
			cam.GetComponent<PerlinShake>().speed=10f;
			cam.GetComponent<PerlinShake>().testRotation=true;
		}else if(transform.name=="smallExp(Clone)"){
			cam.GetComponent<PerlinShake>().duration=1f;
			cam.GetComponent<PerlinShake>().magnitude=5;
			cam.GetComponent<PerlinShake>().speed=10f;
			cam.GetComponent<PerlinShake>().testRotation=true;
		}

	}

	public void ShowExplodedEnemy(){
		enemy=GameObject.Find("enemy");
		if(helperscript.GetFeatures(false).IsFireB){
            musicscript.Stop("fireEff");
		}

		if(enemy!=null && enemy.transform.childCount>0){
			// Starting at 1 keeps child 0, which then becomes the sprite that fades in.
			for(int i=1;i<enemy.transform.childCount;i++){
				GameObject child = enemy.transform.GetChild(i).gameObject;
				Destroy(child);
			}
			GameObject child0 = enemy.transform.GetChild(0).gameObject;
			enemy=child0;
		}

		// The sprite comparison stops a repeated call from restarting the fade.
		if(enemy!=null && enemy.GetComponent<SpriteRenderer>().sprite!=ExplodedSprite){
			Color thisColor=enemy.GetComponent<SpriteRenderer>().color;
			thisColor.a=0;
			enemy.GetComponent<SpriteRenderer>().color=thisColor;
			enemy.transform.position=new Vector3(enemy.transform.position.x,enemy.transform.position.y,0f);
			enemy.GetComponent<SpriteRenderer>().sprite=ExplodedSprite;
			isAnimating=true;
			animationStep=IncreaseOpacity;
			
		}
	}

	void IncreaseOpacity(){
		Color thisColor=enemy.GetComponent<SpriteRenderer>().color;
		// At 0.8 per second, alpha goes from 0 to 0.9 in about 1.125 seconds.
		thisColor.a+= Time.deltaTime * 0.8f;
		enemy.GetComponent<SpriteRenderer>().color = thisColor;
		if(thisColor.a>=0.9){
			isAnimating=false;
			helperscript.GameStatus=1;
			helperscript.lostStageCount=0;
			helperscript.doFollowBall=false;
		}
	}
	void DestroySelf(){
		Destroy(this.gameObject);
	}
}
