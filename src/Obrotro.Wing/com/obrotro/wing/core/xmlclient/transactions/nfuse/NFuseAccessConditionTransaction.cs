using com.obrotro.wing.core.mpssource;
using IOConfig = com.obrotro.wing.core.xmlclient.IOConfig;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	/// <summary>
	/// Base for transactions that carry access conditions; these are converted into the request's
	/// session context.
	/// </summary>
	public abstract class NFuseAccessConditionTransaction : NFuseProtocolTransaction, 
		AccessConditionTransaction
	{
		protected com.obrotro.wing.types.AccessConditions accessConditions;

		/** Create an Xml client transaction with the appropriate 
		*  parameters to parse a ticket.
		* @param mpsService Handle to an MPS Service.
		* @param ioConfig
		* @throws WireException If an unacceptable configuration exists for the
		* nFuse configuration.
		*/
		  public NFuseAccessConditionTransaction(IOConfig ioConfig, MPSService mpsService)
			  : base(ioConfig, mpsService)
		  {
		  } // NFuseAccessConditionTransaction


		  /// <summary>
		  /// Optional; when never called, null access conditions are passed to the converter.
		  /// </summary>
		  public virtual void setAccessConditions(com.obrotro.wing.types.AccessConditions accessConditions)
		  {
			 this.accessConditions = accessConditions;
		  } // setAccessConditions

	} // class NFuseAccessConditionTransaction
} // namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
