namespace com.obrotro.wing.core
{
	/// <summary>
	/// A provider over one other provider, whose results it passes on, changed.
	/// </summary>
	public interface Transformer : Provider
	{
	}
}
