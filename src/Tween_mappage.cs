/// <summary>
/// Pops the map page's items in; Awake stores this instance statically.
/// </summary>
public class Tween_mappage : TweenPopIn
{
	public static Tween_mappage myscript;

	void Awake()
	{
		myscript = this;
	}
	public void Mappagein()
	{
		PopIn();
	}
}
