/*
 * Abstract factory for RadeService objects: getInstance loads the implementation class named by
 * IMPL_CLASS through the platform loader and creates an instance, and callers then pass a
 * configuration and adaptor to createService. Lookup and creation failures surface as unchecked
 * runtime exceptions.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.obrotro.wing.rade
{
	public abstract class RadeBuilder
	{
		[JavaThrownExceptions("1;com/obrotro/wing/config/ConfigurationException;")]
		public abstract RadeService createService(com.obrotro.wing.config.Configuration config, StaticEnvironmentAdaptor adaptor);
		[JavaFlags(4)]
		public RadeBuilder()
		{
		}
		private const System.String IMPL_CLASS = "RadeImpl!com.obrotro" + ".wing.radeimpl.RadeBuilderImpl";
		public static RadeBuilder getInstance()
		{
			try
			{
				// The loaded class needs a no-argument constructor and must be a RadeBuilder
				// subclass.
				return (RadeBuilder) com.obrotro.wing.platform.Platform.loadClass(IMPL_CLASS).newInstance();
			}
			catch (java.lang.ClassNotFoundException)
			{
				throw new java.lang.RuntimeException("RadeBuilder implementation class " + IMPL_CLASS + " not found");
			}
			catch (java.lang.InstantiationException)
			{
				// Instantiation and access failures share one message, and neither passes on the
				// caught exception.
				throw new java.lang.RuntimeException("Unable to instantiate RadeBuilder implementation class");
			}
			catch (java.lang.IllegalAccessException)
			{
				throw new java.lang.RuntimeException("Unable to instantiate RadeBuilder implementation class");
			}
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public new virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
