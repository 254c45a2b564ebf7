using System;
using UnityEngine;

[System.Serializable]
public class PlayerID {

	public string playerID = "";
	public string playerName = "";

	/// <summary>
	/// Builds the text by hand, escaping backslashes and quotes in the name.
	/// </summary>
	public string ToStringFormat() {
		return "{\"Name\":\""+playerName.Replace ("\\", "\\\\").Replace ("\"", "\\\"")+"\",\"Id\":\""+playerID+"\"}";
	}
}
