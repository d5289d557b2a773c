/*
 * Holds the state for an install caption: a message picked by a type code, given either as a
 * resource key with optional arguments or as override text, plus two ordered lists of
 * InstallCaption entries, main and additional. Callers fill the lists through the add methods and
 * read them back as arrays or counts, and entries keep insertion order.
 */
using System;
using java.util;
using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{
	public class InstallCaptionControl
	{
		public const int MESSAGE_WARN = 0;
		public const int MESSAGE_INFO = 1;
		public const int MESSAGE_NONE = 2;

		/// <summary>
		/// Starts as MESSAGE_NONE, and setMessageType stores any int without checking it against
		/// the three constants.
		/// </summary>
		private int messageType = MESSAGE_NONE;
		private String overrideMessage = null;
		private String messageKey = null;
		private String[] messageArguments = null;

		private Vector mainClients = new Vector();
		private Vector additionalClients = new Vector();

		public virtual void addMainClient(InstallCaption clientInfo)
		{
			mainClients.add(clientInfo);
		}

		/// <summary>
		/// A null array is ignored, but null elements inside a non-null array are appended as they
		/// are.
		/// </summary>
		public virtual void addMainClient(InstallCaption[] clientInfo)
		{
			if (clientInfo != null)
			{
				for(int c=0; c<clientInfo.Length;c++) 
				{
					mainClients.add(clientInfo[c]);
				}
			}
		}

		public virtual void addAdditionalClient(InstallCaption clientInfo)
		{
			additionalClients.add(clientInfo);
		}

		public virtual void addAdditionalClient(InstallCaption[] clientInfo)
		{
			if (clientInfo != null)
			{
				for(int c=0; c<clientInfo.Length;c++) 
				{
					additionalClients.add(clientInfo[c]);
				}
			}
		}

		public virtual int getMessageType()
		{
			return messageType;
		}

		public virtual void setMessageType(int value)
		{
			messageType = value;
		}

		public virtual String getMessageKey()
		{
			return messageKey;
		}

		/// <summary>
		/// Replaces only the key, so arguments set earlier by the two-argument overload stay in
		/// place.
		/// </summary>
		public virtual void setMessageKey(String key)
		{
			messageKey = key;
		}

		public virtual void setMessageKey(String key, String[] args)
		{
			messageKey = key;
			messageArguments = args;
		}

		public virtual String[] getMessageArgs()
		{
			return messageArguments;
		}

		public virtual String getOverrideMessage()
		{
			return overrideMessage;
		}

		public virtual void setOverrideMessage(String value)
		{
			overrideMessage = value;
		}

		public virtual InstallCaption[] getMainClients()
		{
			// Builds a new array sized to the current count on each call, so changing the returned
			// array does not change the list.
			return (InstallCaption[])mainClients.toArray(new InstallCaption[mainClients.size()]);
		}

		public virtual InstallCaption[] getAdditionalClients()
		{
			return (InstallCaption[])additionalClients.toArray(new InstallCaption[additionalClients.size()]);
		}

		public virtual int getMainClientsLength()
		{
			return mainClients.size();
		}

		public virtual int getAdditionalClientsLength()
		{
			return additionalClients.size();
		}
	}
}
