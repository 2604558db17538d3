/// <summary>
/// Pops a popup's items in; it keeps no static instance.
/// </summary>
public class Tween_Packs : TweenPopIn
{
	public void Packs_In()
	{
		PopIn();
	}
}
