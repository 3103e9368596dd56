/// <summary>
/// Holds one turret speed, filled by helperscript.DefaultCannon.
/// </summary>
public class CannonConfig {
	public float turretSpeed;
}
