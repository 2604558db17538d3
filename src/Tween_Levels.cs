/// <summary>
/// Pops the levels page's items in; Awake stores this instance statically.
/// </summary>
public class Tween_Levels : TweenPopIn
{
	public static Tween_Levels myscript;

	void Awake()
	{
		myscript = this;
	}
	public void levelsin()
	{
		PopIn();
	}
}
