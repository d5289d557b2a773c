/*
 * Converts a list of string pairs into a Tickets object of the NFuse protocol types, and gives the
 * class Java-style clone and string members.
 */
using System;

using java.util;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.obrotro.xml.NFuseProtocol;

namespace com.obrotro.wing.core.xmlclient.util
{
    public class Utilities
    {
        private Utilities()
        {
        }

        /// <summary>
        /// Returns null for a null or empty list; otherwise each element becomes one Ticket, in
        /// iteration order, so a list holding {"t1", "abc"} yields one Ticket with tag "t1" and
        /// Text "abc".
        /// </summary>
        public static Tickets ticketsAndTagsFromList(List ticketTagsToInvalidate)
        {
            if ((ticketTagsToInvalidate != null) && (ticketTagsToInvalidate.size() > 0))
            {
                Tickets tickets = new Tickets();

                int numTicketTagsToInvalidate = ticketTagsToInvalidate.size();

                if (numTicketTagsToInvalidate >= 0) {
                    tickets.Ticket = new Ticket[numTicketTagsToInvalidate];
                } else {
                    throw new java.lang.NegativeArraySizeException();
                }

                Iterator iter = ticketTagsToInvalidate.iterator();
                int metaIndex = 0;
                while (iter.hasNext())
                {
                    // Each element must be a string array of at least two items, with the tag
                    // first and the ticket text second, or the cast or indexing throws.
                    string[] ticketAndTags = (string[]) (iter.next());

                    tickets.Ticket[metaIndex] = new Ticket();
                    tickets.Ticket[metaIndex].tag = ticketAndTags[0];
                    tickets.Ticket[metaIndex].Text = ticketAndTags[1];
                    metaIndex++;
                }

                return tickets;
            }

            return null;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            // Delegates to the J# runtime's Java-style toString for this object.
            return ObjectImpl.jloToString(this);
        }
    }
}
