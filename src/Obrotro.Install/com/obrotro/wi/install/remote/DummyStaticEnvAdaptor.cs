/*
 * Provides a StaticEnvironmentAdaptor that supports nothing but diagnostic logging: every query
 * and setter throws UnsupportedOperationException, while getDiagnosticLogger hands out a logger
 * that discards all messages. A caller that only needs somewhere to send log calls can use it, but
 * any attempt to read component details, resources, configuration, attributes or locale fails at
 * once.
 */
using System;

using com.obrotro.wi.install;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.install.remote
{

	/// <summary>
	/// Holds no state; each member either throws or builds a fresh object, so instances are
	/// interchangeable.
	/// </summary>
	public class DummyStaticEnvAdaptor : StaticEnvironmentAdaptor
	{
		/// <summary>
		/// Like every member below except getDiagnosticLogger, this fails immediately instead of
		/// returning a default, so a caller cannot mistake a missing value for a real one.
		/// </summary>
		public virtual String getComponentDescription()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual int getComponentVersionMajor()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual int getComponentVersionMinor()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual long getComponentRevision()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual String getComponentVendor()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual Component[] getChildComponents()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual String[] listResourcePath(String root, String path)
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual java.io.InputStream getResourceStream(String root, String path)
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual String getConfigurationValue(String key)
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual ResourceBundleFactory getResourceBundleFactory(String bundleName)
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual Object getApplicationAttribute(String name)
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual void  setApplicationAttribute(String name, Object value)
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual java.util.Locale getSystemLocale()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public virtual void  overrideSystemLocale(java.util.Locale locale)
		{
			throw new java.lang.UnsupportedOperationException();
		}

		/// <summary>
		/// Returns a new DummyLogger on each call rather than a shared one; since the logger keeps
		/// nothing, this only costs an allocation.
		/// </summary>
		public virtual Logger getDiagnosticLogger()
		{
			return  new DummyLogger(this);
		}
		///@brief	Dummy Logger class used only for this class
		private class DummyLogger : Logger
		{
			/// <summary>
			/// Every overload, with or without a component, throwable or localizable text, drops
			/// the message and returns an empty string.
			/// </summary>
			public virtual String log(MessageType severity, String msg)
			{
				return "";
			}
			public virtual String log(MessageType severity, LocalizableString msg)
			{
				return "";
			}
			public virtual String log(MessageType severity, String msg, java.lang.Throwable t)
			{
				return "";
			}
			public virtual String log(MessageType severity, LocalizableString msg, java.lang.Throwable t)
			{
				return "";
			}
			public virtual String log(Message msg)
			{
				return "";
			}
			public virtual String log(Component component, MessageType severity, String msg)
			{
				return "";
			}
			public virtual String log(Component component, MessageType severity, LocalizableString msg)
			{
				return "";
			}
			public virtual String log(Component component, MessageType severity, String msg, java.lang.Throwable t)
			{
				return "";
			}
			public virtual String log(Component component, MessageType severity, LocalizableString msg, java.lang.Throwable t)
			{
				return "";
			}
			public virtual String log(Component component, Message msg)
			{
				return "";
			}

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DummyStaticEnvAdaptor g;
			/// <summary>
			/// Takes the adaptor that created it; a null argument makes the GetType call throw a
			/// NullReferenceException, so a logger is never built without its adaptor.
			/// </summary>
			public DummyLogger(DummyStaticEnvAdaptor e)
			{if (e == null) e.GetType(); g = e;
			}
		}
	// @inner DummyLogger
	}
}
