/*
 * Keeps a named list of string entries in a Vector, where each entry is either a bare string or a
 * "key=value" pair stored as one string. Lookups scan in order and act on the first match:
 * find_val matches the "key=" prefix case-sensitively, find_entry matches a whole entry ignoring
 * case. get_val, remove_val and set_val all go through find_val.
 */
using System;


namespace com.peltevik.JSInterp
{
	
	
	public class ArgsSection
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public System.String name;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.Vector entries;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int nentries;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int max_entries;
		
		public ArgsSection(System.String _name)
		{
			name = (System.String) _name;
			entries = new java.util.Vector();
		}
		
		/// <summary>
		/// Returns the whole first entry, not just its value, and needs the "=" right after key, so
		/// key "si" does not match "size=10".
		/// </summary>
		public virtual System.String find_val(System.String key)
		{
			System.String val = null;
			
			java.util.Enumeration e = entries.elements();
			while (e.hasMoreElements())
			{
				System.String s = (System.String) e.nextElement();
				if (com.ms.vjsharp.lang.StringImpl.startsWith(s, key + "="))
					return s;
			}
			return null;
		}
		
		public virtual System.String find_entry(System.String key)
		{
			java.util.Enumeration e = entries.elements();
			while (e.hasMoreElements())
			{
				System.String s = (System.String) e.nextElement();
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(s, key))
					return s;
			}
			return null;
		}
		
		/// <summary>
		/// Cuts at the first '=' of the found entry: for "size=10", indexOf gives 4 and
		/// substring(5) yields "10", and any later '=' stays in the value.
		/// </summary>
		public virtual System.String get_val(System.String key)
		{
			System.String val = find_val(key);
			if (val != null)
			{
				int i = com.ms.vjsharp.lang.StringImpl.indexOf(val, "=");
				return com.ms.vjsharp.lang.StringImpl.substring(val, i + 1);
			}
			return null;
		}
		
		public virtual System.String get_name()
		{
			return name;
		}
		
		public virtual java.util.Enumeration get_entries()
		{
			return entries.elements();
		}
		
		/// <summary>
		/// Indices at or past the end give null, but a negative index goes straight to the Vector.
		/// </summary>
		public virtual System.String get_entry(int index)
		{
			if (index >= entries.size())
				return null;
			return (System.String) entries.elementAt(index);
		}
		
		public virtual bool remove_val(System.String key)
		{
			System.String val = find_val(key);
			if (val != null)
			{
				entries.removeElement(val);
				return true;
			}
			return false;
		}
		
		public virtual bool remove_entry(System.String entry)
		{
			System.String e = find_entry(entry);
			if (e != null)
			{
				entries.removeElement(e);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Only the first matching entry is removed, and the new pair is appended, so the key moves
		/// to the last position.
		/// </summary>
		public virtual void  set_val(System.String key, System.String value)
		{
			remove_val(key);
			entries.addElement(key + "=" + value);
		}
		
		/// <summary>
		/// Stores the caller's Vector itself, so later changes made through either reference show
		/// in both.
		/// </summary>
		public virtual void  set_entries(java.util.Vector _entries)
		{
			entries = _entries;
		}
		
		public virtual void  add_entry(System.String entry)
		{
			entries.addElement(entry);
		}
		
		/// <summary>
		/// The copy is shallow, so the clone and the original share one entries Vector.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
