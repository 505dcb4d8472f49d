/// <summary>
/// Spins the gun in view about Y.
/// </summary>
public class RotateY : ObjectRotateTo
{
	public RotateY ()
	{
		ySpeed = 45f;
	}
}
