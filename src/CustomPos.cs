/// <summary>
/// A plain pair of x and y floats with no behaviour.
/// </summary>
public class CustomPos {
	public float x;
	public float y;
}
