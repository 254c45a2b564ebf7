using System;
using UnityEngine;

[System.Serializable]
public class PlayerID {

	public string playerID = "";
	public string playerName = "";

	/// <summary>
	/// Builds the text by hand with no escaping, so quotes in a name break the format.
	/// </summary>
	public string ToStringFormat() {
		return "{\"Name\":\""+playerName+"\",\"Id\":\""+playerID+"\"}";
	}
}
