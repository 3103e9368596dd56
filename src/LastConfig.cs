/// <summary>
/// The saved progress: stars earned per stage, 0 where a stage has none.
/// </summary>
public class LastConfig {
	public int[] stars;
}
