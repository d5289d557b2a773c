namespace com.obrotro.wing.core
{
	/// <summary>
	/// Something a resource can do (launch, session control, desktop control), kept on the
	/// resource under a behaviour name.
	/// </summary>
	public interface Behavior
	{
	}
}
