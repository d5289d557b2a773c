/*
 * Turns one input line into its customized replacement text.
 */
namespace com.obrotro.wi.install.file
{
	public interface FileCustomization
	{
		string performCustomization(string inLine);
	}
}
