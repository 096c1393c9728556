using UnityEngine;

public class DamageDisplay : MonoBehaviour {

	public Texture2D _firstHit;//Contains the 1 time damage
	public Texture2D _finalHit;//Contains the damage after finisher hit

	
	public static DamageDisplay _changeDamage;
	// Use this for initialization
	void  Start () {
		// The static reference points to the last instance that started.
		_changeDamage=this;
	
	}
	
	// Update is called once per frame
	void  Update () {
		
	}
	
	
	/// <summary>
	/// Only damage values 1 and 2 change the texture; any other value leaves the current one.
	/// </summary>
	public void DamageReport(){
		if(StaticVariables._carDamage==1){
			guiTexture.texture=_firstHit;
		}else if(StaticVariables._carDamage==2){
			guiTexture.texture=_finalHit;	
		}
	
	}
}
