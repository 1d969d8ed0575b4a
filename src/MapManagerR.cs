public class MapManagerR
{
	// Counts from 1.
	public int curMapIndex = 1;
}
