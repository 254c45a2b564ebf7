// Stand-in for Prime31's Game Center and StoreKit plugin: only the base class and the one call that
// src/ uses. No peer exists here: each message is kept, in order, for the host to read, and printed;
// the host plays the peer with SendMessage on the named object.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}

public static class GameCenterMultiplayerBinding
{
	public static readonly List<(string gameObjectName, string methodName, string param)> messages = new List<(string, string, string)> ();

	public static void sendMessageToAllPeers (string gameObjectName, string methodName, string param, bool reliably)
	{
		messages.Add ((gameObjectName, methodName, param));
		Debug.Log ("To peer: " + gameObjectName + "." + methodName + " (" + param + ")");
	}
}
