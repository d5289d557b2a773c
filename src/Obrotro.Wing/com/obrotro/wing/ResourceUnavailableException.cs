using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// A resource exists but cannot be reached now. The suggested resolutions are those of the
	/// first resolvable failure among its causes.
	/// </summary>
	public class ResourceUnavailableException : java.lang.Exception, ResolvableException
	{
		private string resourceId;

		public ResourceUnavailableException(string message, string resourceId) : base(message)
		{
			this.resourceId = resourceId;
		}

		public ResourceUnavailableException(string message, string resourceId, System.Exception cause) : base(message, cause)
		{
			this.resourceId = resourceId;
		}

		public virtual ErrorResolution[] getSuggestedResolutions()
		{
			for (System.Exception e = InnerException; e != null; e = e.InnerException)
			{
				if (e is ResolvableException)
				{
					return ((ResolvableException) e).getSuggestedResolutions();
				}
			}
			return null;
		}

		public virtual bool hasSuggestedResolution(ErrorResolution resolution)
		{
			ErrorResolution[] resolutions = getSuggestedResolutions();
			return resolutions != null && System.Array.IndexOf(resolutions, resolution) >= 0;
		}
	}
}
