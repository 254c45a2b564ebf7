using UnityEngine;

/// <summary>
/// The computer's player. Its speed is chosen per match by MultiplayerCode and also scales the score
/// reward.
/// </summary>
public class NPCController : PlayerController {

	public static float speedOfMovement;
}
