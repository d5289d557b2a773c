namespace com.obrotro.wing.types
{
	/// <summary>
	/// What a gateway found out about the user's connection (its session, the conditions it
	/// met, and the farm it vouches for), handed on to the farm with each request.
	/// </summary>
	public class AccessConditions
	{
		private string sessionId;
		private string[] conditions;
		private string farmName;
		private string farmId;

		public AccessConditions(string sessionId, string[] conditions, string farmName, string farmId)
		{
			this.sessionId = sessionId;
			this.conditions = conditions;
			this.farmName = farmName;
			this.farmId = farmId;
		}

		public virtual string getSessionId()
		{
			return sessionId;
		}

		public virtual string[] getConditions()
		{
			return conditions;
		}

		public virtual string getFarmName()
		{
			return farmName;
		}

		public virtual string getFarmId()
		{
			return farmId;
		}
	}
}
