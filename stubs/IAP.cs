// Stand-in for the in-app billing plug-in on the object named "IAP": no store can be reached here,
// so every purchase and restore answers unpaid and changes nothing.
using UnityEngine;

public class IAP : MonoBehaviour {

	void buyTier1 () {
		unpaid ("buyTier1");
	}

	void buyTier2 () {
		unpaid ("buyTier2");
	}

	void buyTier3 () {
		unpaid ("buyTier3");
	}

	void restoreClicked () {
		unpaid ("restoreClicked");
	}

	void unpaid (string request) {
		print ("IAP: " + request + ": no purchase was made");
	}
}
