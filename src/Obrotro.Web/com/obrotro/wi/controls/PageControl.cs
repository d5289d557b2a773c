using System;
using java.util;

namespace com.obrotro.wi.controls
{
	/// <summary>Generic page control for pages with no custom controls</summary>
	public class PageControl
	{
		private Map attributes;
		private ArrayList invalidFields;
		
		/// <summary>
		/// A null name is rejected; null values are accepted and stored.
		/// </summary>
		public virtual void  setAttribute(System.String name, System.Object value)
		{
			if (name == null)
			{
				throw new java.lang.IllegalArgumentException("Attribute name must be non-null");
			}
			attributes.put(name, value);
		}
		
		/// <summary>
		/// Gives null both for a missing name and for a name stored with a null value.
		/// </summary>
		public virtual System.Object getAttribute(System.String name)
		{
			return attributes.get(name);
		}
		
		/// <summary>Adds the given field name to list of invalid fields on the form.  Will
		/// mark page labels as being invalid.
		/// </summary>
		/// <param name="field">id of field being marked invalid</param>
		public virtual void  addInvalidField(System.String field)
		{
			// Duplicates are kept; they do not change the label results, and the first one added
			// stays first.
			invalidFields.add(field);
		}
		
		/// <summary>Gets the marking class for the supplied field name.  Used to mark
		/// field labels as invalid.
		/// </summary>
		/// <param name="field">- id of field being queried for invalidity</param>
		/// <returns> "invalidField" if field has been marked invalid; "" if not
		/// </returns>
		public virtual System.String getLabelClass(System.String field)
		{
			return (invalidFields.contains(field)?"invalidField":"");
		}
		
		/// <summary>
		/// Prefixes the label of an invalid field with an asterisk; valid fields get an empty
		/// string.
		/// </summary>
		public virtual System.String getLabelPrefix(System.String field)
		{
			return (invalidFields.contains(field)?"*":"");
		}
		
		/// <summary>Gets the first invalid field in the list of invalidFields.  Returns null if the list of invalidFields is empty.</summary>
		/// <returns> name of first invalid field in invalidFields.  null if list is empty</returns>
		public virtual System.String getFirstInvalidField()
		{
			return (invalidFields.size() > 0?(System.String) invalidFields.get(0):null);
		}

		public PageControl()
		{
			attributes = new HashMap();
			invalidFields = new ArrayList(5);
		}
	}
}
