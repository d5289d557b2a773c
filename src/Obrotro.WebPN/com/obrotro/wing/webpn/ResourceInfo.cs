/*
 * A displayable resource with an id, description, icons, access methods, an enabled flag, named
 * attributes (single or multiple values) and a source name.
 */
using com.obrotro.wing.types;

namespace com.obrotro.wing.webpn
{
	public interface ResourceInfo : Displayable
	{
		string getId();

		string getDescription();

		Icon getIcon();

		Icon[] getMultiImageIcon();

		IconType[] getMultiImageIconInfo();

		AccessMethod getDefaultAccessMethod();

		AccessMethod[] getAvailableAccessMethods();

		bool isAccessMethodAvailable(AccessMethod method);

		bool isEnabled();

		string getAttribute(string name);

		string[] getAttributeValues(string name);

        string getNameOfSource();
	}
}
