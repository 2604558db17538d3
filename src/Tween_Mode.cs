/// <summary>
/// Pops the modes page's items in; Awake stores this instance statically.
/// </summary>
public class Tween_Mode : TweenPopIn
{
	public static Tween_Mode myScript;

	void Awake()
	{
		myScript = this;
	}
	public void modesPgeIn()
	{
		PopIn();
	}
}
