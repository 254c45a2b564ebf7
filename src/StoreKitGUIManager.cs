/*
 * Reports network reachability: false only for NotReachable, and true for carrier or local-area
 * connections.
 */
using Prime31;
using UnityEngine;
public class StoreKitGUIManager : MonoBehaviourGUI
{
	public static bool isConnectedToNetwork ()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return false;
		}

		return true;
	}
}
