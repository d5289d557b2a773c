/*
 * Maps Icon objects to string ids and back through a SecureObjectCache that each instance creates
 * and keeps.
 */
using System;

namespace com.obrotro.wi
{
	public sealed class IconCache
	{
		private com.obrotro.wing.util.SecureObjectCache objCache;
		public IconCache()
		{
			this.objCache = new com.obrotro.wing.util.SecureObjectCache(16);
		}
		public string putIcon(com.obrotro.wing.Icon icon)
		{
			// The cache's return value is cast to string, so a non-string result throws
			// InvalidCastException here.
			return (string)(this.objCache.put(icon));
		}
		/// <summary>
		/// Synchronized makes concurrent getIcon calls on one instance take turns by locking on
		/// that instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
		public com.obrotro.wing.Icon getIcon(string id)
		{
			// A null from the cache comes back as null.
			return (com.obrotro.wing.Icon)(this.objCache.get(id));
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(0x408005)] 
		public Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)] 
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
