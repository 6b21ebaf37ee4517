/// <summary>
/// Only stores the string passed in and exposes nothing.
/// </summary>
internal class Uri {

	private string v;

	public Uri(string v)
	{
		this.v = v;
	}
}
