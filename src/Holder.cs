using UnityEngine;
using System.Collections;

/// <summary>
/// Runs in edit mode too, so Update also drives the board in the editor and needs Scripts to be
/// assigned there.
/// </summary>
[System.Serializable]
[ExecuteInEditMode]
public class Holder : MonoBehaviour {

	public GameObject matSlot;
	public GameObject chip;
	
	public AllScripts Scripts;
	
	public bool playedFin;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Flips the Tray for testings sake only.
		if(Scripts.sim.testFlip == true){
			// While the test flip flag is on, the tray's rotation is overwritten every frame.
			var angles = this.transform.eulerAngles;
			angles.y = 180;
			this.transform.eulerAngles = angles;
		}
		if(Scripts.sim.testFlip == false){
			var angles2 = transform.eulerAngles;
			angles2.y = 0;
			transform.eulerAngles = angles2;
		}
		
		// Plays the finishing animation once the board is cleared.
		if(Scripts.sim.mode == 1 || Scripts.sim.mode == 0){		
			// Starts the finish animation only once per clear. The playedFin flag is set inside
			// FinSpin, and no spin starts while a reset is pending.
			if(!playedFin && Scripts.sim.cleared && !Scripts.sim.resetBoard){
				StartCoroutine(FinSpin());
			}
		}
		
		// Resets the piece on every frame that resetBoard is true, not just once.
		if(Scripts.sim.resetBoard){
			ResetChip();
		}
	}
	
	/// <summary>
	/// The wait is the length of the piece's own clip plus one second. For example, a clip
	/// of 0.5 s gives 1.5 s before the piece is tagged and hidden.
	/// </summary>
	public virtual IEnumerator FinSpin(){
		// Play Animation
		chip.GetComponent< Animation >().Play("tapIn");
		// This is set before the yield, so later frames during the wait start no second coroutine.
		playedFin = true;
		yield return new WaitForSeconds(chip.GetComponent< Animation >().clip.length + 1);
		this.transform.tag = "Finish";
		chip.SetActive(false);
			
	}
	
	
	/// <summary>
	/// Puts the piece back to a local rotation of (-90, 0, 0), shows it again and clears playedFin
	/// so the next clear can play the animation.
	/// </summary>
	public virtual void ResetChip(){

		this.transform.tag = "Finish";
		
		var qX1 = chip.transform.localRotation;
		var vX1 = qX1.eulerAngles;
		vX1.x = -90;
		qX1.eulerAngles = vX1;
		chip.transform.localRotation = qX1;
		

		var qX2 = chip.transform.localRotation;
		var vX2 = qX2.eulerAngles;
		vX2.y = 0;
		qX2.eulerAngles = vX2;
		chip.transform.localRotation = qX2;
		
		var qX3 = chip.transform.localRotation;
		var vX3 = qX3.eulerAngles;
		vX3.z = 0;
		qX3.eulerAngles = vX3;
		chip.transform.localRotation = qX3;
	
		// The piece is re-enabled only after its rotation is restored, so it never appears at the
		// old angle.
		chip.SetActive(true);
		playedFin = false;
	}
	
}
