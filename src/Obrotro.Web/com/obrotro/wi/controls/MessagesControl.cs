/*
 * Collects messages for the messages screen in the order addMessage receives them and hands them
 * out filtered by priority. Each query rescans the whole list through getMessagesList, keeping
 * messages whose getPriority() is the same reference as the requested type, so order within one
 * priority follows the addMessage calls. getNavButtonStyle picks a style from the most severe
 * priority present.
 */
using System;
using com.obrotro.wing;
using com.obrotro.wi.pageutils;
using java.util;

namespace com.obrotro.wi.controls
{
	
	public class MessagesControl
	{
		private ArrayList messages;
		
		public MessagesControl()
		{
			messages = new ArrayList(5);
		}
		
		public virtual void  addMessage(MessageScreenMessage message)
		{
			messages.add(message);
		}
		
		public virtual MessageScreenMessage[] getMessages(MessageType priority)
		{
			ArrayList messageList = getMessagesList(priority);
			MessageScreenMessage[] messageArray = new MessageScreenMessage[0];
			messageArray = (MessageScreenMessage[]) messageList.toArray(messageArray);
			return messageArray;
		}
		
		/// <summary>
		/// Groups errors, then warnings, information and successes; a message with any other
		/// priority is left out here but still counted by getNumMessages().
		/// </summary>
		public virtual MessageScreenMessage[] getMessages()
		{
			ArrayList messageList = new ArrayList();
			messageList.addAll(getMessagesList(MessageType.ERROR));
			messageList.addAll(getMessagesList(MessageType.WARNING));
			messageList.addAll(getMessagesList(MessageType.INFORMATION));
			messageList.addAll(getMessagesList(MessageType.SUCCESS));
			MessageScreenMessage[] messageArray = new MessageScreenMessage[0];
			messageArray = (MessageScreenMessage[]) messageList.toArray(messageArray);
			return messageArray;
		}
		
		public virtual int getNumMessages(MessageType priority)
		{
			return getMessages(priority).Length;
		}
		
		public virtual int getNumMessages()
		{
			return messages.size();
		}
		
		public virtual System.String getNumMessagesAsString(MessageType priority)
		{
			System.String num = java.lang.Integer.toString(getNumMessages(priority));
			return num;
		}
		
		public virtual System.String getNumMessagesAsString()
		{
			System.String num = java.lang.Integer.toString(getNumMessages());
			return num;
		}
		
		private ArrayList getMessagesList(MessageType priority)
		{
			ArrayList messageList = new ArrayList(5);
			Iterator messageIterator = messages.iterator();
			while (messageIterator.hasNext())
			{
				MessageScreenMessage sm = (MessageScreenMessage) messageIterator.next();
				if (sm.getPriority() == priority)
				{
					messageList.add(sm);
				}
			}
			return messageList;
		}
		
		/// <summary>
		/// Checks severities from highest down and stops at the first that has a message. Example:
		/// one warning and two successes give navButtonWarning, and no messages give the empty
		/// string.
		/// </summary>
		public virtual System.String getNavButtonStyle()
		{
			System.String buttonSt = "";
			if (getNumMessages(MessageType.ERROR) > 0)
			{
				buttonSt = "navButtonError";
			}
			else if (getNumMessages(MessageType.WARNING) > 0)
			{
				buttonSt = "navButtonWarning";
			}
			else if (getNumMessages(MessageType.INFORMATION) > 0)
			{
				buttonSt = "navButtonInfo";
			}
			else if (getNumMessages(MessageType.SUCCESS) > 0)
			{
				buttonSt = "navButtonSuccess";
			}
			return buttonSt;
		}
	}
}
