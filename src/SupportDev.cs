/*
 * On click, asks the IAP object to buy tier 1, 2 or 3. Any other tier value does nothing.
 */
using UnityEngine;

public class SupportDev : MonoBehaviour {

	public int tier;

	void Start () {
	
	}

	void click(){
		if(tier == 1){
			GameObject.Find("IAP").SendMessage("buyTier1");
		}else if(tier == 2){
			GameObject.Find("IAP").SendMessage("buyTier2");
		}else if(tier == 3){
			GameObject.Find("IAP").SendMessage("buyTier3");
		}

	}
}
