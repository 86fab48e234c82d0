/*
 * Plays a named animation on the carriage avatar at a set speed, and shows its bubble and state
 * objects to match a kingdom season's state.
 */
using UnityEngine;
using FennoDex.Controller;

public class CarriageController : NormalController {

	public Animator animator{
		get;
		set;
	}
	public string baseAnimation{
		get;
		set;
	}
	public float rate{
		get;
		set;
	}

	public GameObject avatorObj;

	public GameObject[] state;

	public GameObject qipao;

	void Start () {
		if(animator == null){
			// An Animator assigned beforehand is kept; otherwise it comes from avatorObj.
			this.animator = this.avatorObj.GetComponent<Animator>();
		}
	}
	public void playAnimation(){
		// Names that start with "null" leave the animator untouched.
		if(!this.baseAnimation.StartsWith("null")){
			this.animator.enabled = true;
			this.animator.speed = rate;
			this.animator.Play(this.baseAnimation);
		}else{
			
		}
	}
	public void changeState(com.model.thrift.game.DKingdomSeason season){
		// State 1 shows the bubble and state[0], and state 2 shows the bubble and state[1]. Any
		// other value hides all three, so state needs at least two entries.
		if(season.State == 1){
			this.qipao.SetActive(true);
			this.state[0].SetActive(true);
			this.state[1].SetActive(false);
		}else if(season.State == 2){
			this.qipao.SetActive(true);
			this.state[0].SetActive(false);
			this.state[1].SetActive(true);
		}else{
			this.qipao.SetActive(false);
			this.state[0].SetActive(false);
			this.state[1].SetActive(false);
		}
	}
}
