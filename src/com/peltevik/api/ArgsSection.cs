/*
 * Keeps one named section as an ordered vector of raw text entries, most of them "key=value"
 * pairs. Lookups scan the vector in order and stop at the first match, so with duplicate keys only
 * the first one is read or removed. set_val removes that first match and appends the new pair,
 * which moves a replaced key to the end of the section.
 */
using System;
using java.util;

namespace com.peltevik.api
{
	public class ArgsSection  {
		public string name;
		public Vector entries;
		public int nentries;
		public int max_entries;
		
		public ArgsSection (string _name) {
			name = string.Copy(_name);
			entries = new Vector();
		}
		
	    /// <summary>
	    /// Matches the text before '=' ignoring case and returns the whole entry, so key "mode"
	    /// finds "MODE=1" but not "modex=1".
	    /// </summary>
	    public virtual string find_val(string key) 
		{
			string ans = null;
			Enumeration list;
			string tkn;
		
			string lca = key.ToLower();
			list = entries.elements();
			while (list.hasMoreElements()) {
				tkn = (string)list.nextElement();
				if (tkn.ToLower().StartsWith(lca + "=", StringComparison.Ordinal)) {
					return tkn;
				}
			}
			return null;
	    }

	    public virtual string find_entry(string key)
		{
			Enumeration list;
			string tkn;

			list = entries.elements();
			while (list.hasMoreElements()) {
				tkn = (string)list.nextElement();
				// Compares the whole entry, so "flag" matches a bare "FLAG" but not "flag=1".
				if (tkn.Equals(key, StringComparison.OrdinalIgnoreCase)) {
					return tkn;
				}
			}
			return null;
	    }


		public virtual string get_val(string key)
		{
			string tkn = find_val(key);
			int ix;
		
			if (tkn != null) {
				// Splits at the first '=', so a value may itself hold '=': "k=a=b" gives "a=b".
				ix = tkn.IndexOf('=');
				return tkn.Substring(ix+1);
			}
			return null;
	    }

	    public virtual string get_name(){
			return name;
	    }
		
	    public virtual Enumeration get_entries()
		{
			return entries.elements();
	    }
		
	    public virtual string get_entry (int index)
		{
			if (index >= entries.size()) {
				return null;
			}
			return (string)entries.elementAt(index);
	    }
		
	    public virtual bool remove_val(string key)
		{
			string ans = find_val(key);

			if (ans != null) {
				entries.removeElement(ans);
				return true;
			}
			return false;
	    }

	    public virtual bool remove_entry(string entry)
		{
			string ans = find_entry(entry);

			if (ans != null) {
				entries.removeElement(ans);
				return true;
			}
			return false;
	    }

		
		public virtual void set_val(string key, string value)
		{
			remove_val(key);
			add_entry(key + "=" + value);
		}
		
	    public virtual void set_entries(Vector _entries) { entries = _entries; }

	    public virtual void add_entry(string entry) {
			entries.addElement(entry);
	    }
	}
}
