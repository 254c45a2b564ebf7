using UnityEngine;

/// <summary>
/// A player on the court; the computer's NPCController derives from it. canHit says whether it may
/// hit the ball now.
/// </summary>
public class PlayerController : MonoBehaviour {

	public PlayerID currentPlayerId;
	public bool canHit;

	void Start () {
		// The computer plays as the opponent, any other controller as this device's player.
		if (this is NPCController) {
			currentPlayerId = MultiplayerCode.opponentPlayerID;
		} else {
			currentPlayerId = MultiplayerCode.currentPlayerID;
		}
	}

	/// <summary>
	/// Lets this player hit after a short delay, so the serve is not struck straight away.
	/// </summary>
	public void SetCanHitTrueDelay () {
		Invoke ("SetCanHitTrue", 0.5f);
	}

	void SetCanHitTrue () {
		canHit = true;
	}
}
