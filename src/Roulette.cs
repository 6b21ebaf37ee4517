/*
 * Declares the selectable games and the app zones as two enums.
 */
using UnityEngine;
using UnityEngine.UI;

public enum SelectedGame
{
	None,
	roulette,
	CrownAndAnchor,
	MagicalCompass
}

public enum CurrentZone
{
	LoginLobbyZone,
	RulletZone,
	CrownZone,
	MagicalZone
}
