/// <summary>
/// A saved pilot's name and rank, loaded and stored by global.
/// </summary>
public class Pilot
{
	public string name;
	public int rank;

	public Pilot(string name, int rank)
	{
		this.name = name;
		this.rank = rank;
	}
}
