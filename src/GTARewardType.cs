/// <summary>
/// What a watched rewarded video pays: coins, a car (unlockWeapon) or a level (unlockmissions).
/// </summary>
public enum GTARewardType {
	coins,
	unlockWeapon,
	unlockmissions
}
