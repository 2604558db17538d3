/// <summary>
/// Pops the garage page's items in; Awake stores this instance statically.
/// </summary>
public class Tween_Garage : TweenPopIn
{
	public static Tween_Garage myscript;

	void Awake()
	{
		myscript = this;
	}
	public void AttributsIn()
	{
		PopIn();
	}
}
