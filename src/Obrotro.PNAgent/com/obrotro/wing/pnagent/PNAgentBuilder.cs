/*
 * An abstract factory for PNAgentService. getInstance loads a fixed implementation class by name
 * and instantiates it reflectively. Callers then use setProperty and getProperty with names such
 * as the three PROP_ constants, and call createService with a configuration and environment
 * adaptor.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	public abstract class PNAgentBuilder
	{
		public const string PROP_AGGREGATOR_FACTORY_PARAMS = "Obrotro.AggregatorFactoryParams";
		public const string PROP_MPSSOURCE_FACTORY_PARAMS = "Obrotro.MPSSourceFactoryParams";
		public const string PROP_GLOBAL_FACTORY_PARAMS = "Obrotro.GlobalFactoryParams";
		/// <summary>
		/// Passed unchanged to Platform.loadClass, and quoted in the not-found error message.
		/// </summary>
		private const string IMPL_CLASS = "Obrotro.PNAgent!com.obrotro.wing.pnagentimpl.PNAgentBuilderImpl";
		[JavaThrownExceptions("1;com/obrotro/wing/config/ConfigurationException;")]
		public abstract PNAgentService createService(com.obrotro.wing.config.Configuration config, StaticEnvironmentAdaptor adaptor);
		public abstract void setProperty(string name, object value);
		public abstract object getProperty(string name);
		[JavaFlags(0x4)]
		public PNAgentBuilder()
		{
		}
		/// <summary>
		/// newInstance builds a fresh builder on each call, not a shared one. Every reflection
		/// failure is rethrown as an unchecked RuntimeException, so callers never handle a checked
		/// exception here.
		/// </summary>
		public static PNAgentBuilder getInstance()
		{
			try
			{
				return (PNAgentBuilder)com.obrotro.wing.platform.Platform.loadClass(IMPL_CLASS).newInstance();
			}
			catch (java.lang.ClassNotFoundException)
			{
				throw new java.lang.RuntimeException(new java.lang.StringBuffer().append("PNAgentBuilder implementation class ").append(IMPL_CLASS).append(" not found").ToString());
			}
			catch (java.lang.InstantiationException)
			{
				// Instantiation and access failures share this message, which omits the class
				// name.
				throw new java.lang.RuntimeException("Unable to instantiate PNAgentBuilder implementation class");
			}
			catch (java.lang.IllegalAccessException)
			{
				throw new java.lang.RuntimeException("Unable to instantiate PNAgentBuilder implementation class");
			}
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
