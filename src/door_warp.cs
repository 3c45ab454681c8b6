/*
 * Teleports the Player to the paired door when this door is clicked: blue1 and blue2, green1 and
 * green2, and red1 and red2 each send the player to the other door of the pair.
 */
using UnityEngine;

public class door_warp : MonoBehaviour {

	void OnMouseDown(){
		// Names are matched by substring in this order, so each door's name should contain only
		// one of these tokens.
		if(this.gameObject.name.Contains("blue1")){
			uni.objSrch("Player").transform.position = uni.objSrch("blue2").transform.position;
		}else if(this.gameObject.name.Contains("blue2")){
			uni.objSrch("Player").transform.position = uni.objSrch("blue1").transform.position;
		}else if(this.gameObject.name.Contains("green1")){
			uni.objSrch("Player").transform.position = uni.objSrch("green2").transform.position;
		}else if(this.gameObject.name.Contains("green2")){
			uni.objSrch("Player").transform.position = uni.objSrch("green1").transform.position;
		}else if(this.gameObject.name.Contains("red1")){
			uni.objSrch("Player").transform.position = uni.objSrch("red2").transform.position;
		}else if(this.gameObject.name.Contains("red2")){
			uni.objSrch("Player").transform.position = uni.objSrch("red1").transform.position;
		}

	}

}
