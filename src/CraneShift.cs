using UnityEngine;

public class CraneShift : MonoBehaviour {

	float startX;
	float Distance = 5;
	bool lvl13;
	// Use this for initialization
	void  Start (){
		startX = transform.position.x;
		if(Application.loadedLevelName == "Level13"){
			lvl13=true;
		}else{
			lvl13=false;
		}
	}
	
	// Update is called once per frame
	void  Update () {
		if(lvl13){
			if(gameObject.tag == "CraneOpp"){
				// PingPong moves from 0 to 20 and back at 5 units per second. Subtracting from 20
				// keeps CraneOpp cranes at the opposite end, so at t=1 one is 5 right of its start
				// and the other 15.
				Distance = 20 - Mathf.PingPong (Time.time * 5, 20);		//For duable left right moment.
				Vector3 temp = gameObject.transform.position;
				temp.x = Distance + startX;
				gameObject.transform.position = temp;
			}else{
				Distance = Mathf.PingPong (Time.time * 5, 20);		//For duable left right moment.
				Vector3 temp = gameObject.transform.position;
				temp.x = Distance + startX;
				gameObject.transform.position = temp;
			}
		}else{
		// Outside Level13 the swing is 10 units. The offset is never negative, so cranes only move
		// to the right of their start x.
		Distance = Mathf.PingPong (Time.time * 5, 10);		//For duable left right moment.
		Vector3 temp = gameObject.transform.position;
		temp.x = Distance + startX;
		gameObject.transform.position = temp;
		}
	}
}
