/*
 * Abstract factory that builds a WebPN from a configuration or an engine component, and builds a
 * new or recovered UserContext for it. It also holds named properties. getInstance loads the
 * concrete builder by the name in IMPL_CLASS, creates it through newInstance and casts it to
 * WebPNBuilder.
 */
using com.ms.vjsharp.util;
using java.io;
using com.obrotro.wing.config;
using java.lang;
using com.obrotro.wing.platform;
using com.ms.vjsharp.lang;

namespace com.obrotro.wing.webpn
{
	public abstract class WebPNBuilder
	{
		public abstract WebPN createWebPN(com.obrotro.wing.config.Configuration config, StaticEnvironmentAdaptor adaptor);

		public abstract WebPN createWebPN(Component engine, StaticEnvironmentAdaptor adaptor);

		public abstract UserContext createInitialUserContext(WebPN webpn, UserEnvironmentAdaptor adaptor);

		public abstract UserContext recoverUserContext(WebPN webpn, UserEnvironmentAdaptor adaptor);

		public abstract void  setProperty(string name, object value);

		public abstract object getProperty(string name);

		public const string PROP_AGGREGATOR_FACTORY_PARAMS = "Obrotro.AggregatorFactoryParams";

		public const string PROP_MPSSOURCE_FACTORY_PARAMS = "Obrotro.MPSSourceFactoryParams";

		public const string PROP_GLOBAL_FACTORY_PARAMS = "Obrotro.GlobalFactoryParams";
		
		/// <summary>
		/// Names the concrete builder that getInstance loads, so renaming or moving that class
		/// requires changing this string.
		/// </summary>
		private const string IMPL_CLASS = "Obrotro.WebPN!com.obrotro.wing.webpnimpl.WebPNBuilderImpl";
		
		public  WebPNBuilder()
		{
		}
		
		public static WebPNBuilder getInstance()
		{
			try
			{
				// A loaded class that is not a WebPNBuilder fails the C# cast with
				// InvalidCastException, which none of the catch blocks below handle.
				return (WebPNBuilder)Platform.loadClass(WebPNBuilder.IMPL_CLASS).newInstance();
			}
			catch (ClassNotFoundException e)
			{
				throw new RuntimeException("WebPNBuilder implementation class " + WebPNBuilder.IMPL_CLASS + " not found");
			}
			catch (InstantiationException e)
			{
				throw new RuntimeException("Unable to instantiate WebPNBuilder implementation class");
			}
			catch (IllegalAccessException e)
			{
				throw new RuntimeException("Unable to instantiate WebPNBuilder implementation class");
			}
		}
		
		new public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
