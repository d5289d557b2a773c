/*
 * Each instance allocates its own unnamed thread data slot, so every thread reading or writing
 * through that instance sees only its own value.
 */
using System;
using java.util;
namespace com.obrotro.wing.platform
{
	public sealed class ThreadLocalSlot
	{
		private System.LocalDataStoreSlot slot = null;
		
		public ThreadLocalSlot()
		{
			slot = System.Threading.Thread.AllocateDataSlot();
		}
		
		public System.Object getData()
		{
			return System.Threading.Thread.GetData(slot);
		}
		
		public void  setData(System.Object data)
		{
			System.Threading.Thread.SetData(slot, data);
		}
	}
}
