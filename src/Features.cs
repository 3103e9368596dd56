/// <summary>
/// The boosts: which are switched on in this play, and how many of each are in stock.
/// </summary>
public class Features {
	public bool Laser;
	public bool IsShots2;
	public bool IsLaser2;
	public bool IsMissile;
	public bool IsFireB;
	public int CountShots2;
	public int CountLaser2;
	public int CountMissile;
	public int CountFireB;
}
