// Stand-in for the ad networks: prints which ad it was asked for and shows none.
using UnityEngine;

public class AdsScript : MonoBehaviour {
	public static void ShowStartApp () { print ("ShowStartApp"); }

	public static void ShowBothBottomNativeAds () { print ("ShowBothBottomNativeAds"); }

	public static void ShowAdmob () { print ("ShowAdmob"); }
}
