namespace com.obrotro.wing.core
{
	/// <summary>
	/// A provider at the bottom of the engine that gets resources from one place (a farm). Its
	/// name keys the user's access tokens and the resources' "Obrotro.NameOfSource".
	/// </summary>
	public interface Source : Provider
	{
		string getName();
	}
}
