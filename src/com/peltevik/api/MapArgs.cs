/*
 * Reads a UTF-8 text file of bracketed section headers and entry lines into an ordered list of
 * ArgsSection objects, then answers section-scoped lookups and edits. Section names are stored
 * with their brackets and matched ignoring case, so "Args" and "[ARGS]" find the same section.
 * When two sections share a name, lookups by name reach only the first one.
 */
using java.util;

namespace com.peltevik.api
{
	public class MapArgs {
		public string path;
		public Vector sections;
		
		public MapArgs () {
			path = null;
			sections = new Vector();
		}

		/// <summary>
		/// Adds to the sections already held rather than replacing them. Returns false only when
		/// the file cannot be opened.
		/// </summary>
		public virtual bool load(string _path) {
			path = _path;

			TextFile reader=new TextFile();
			if(!reader.OpenRead(path, "UTF8"))
		    	return false;

		    string ln;
		    int _len;
			ArgsSection curr_section = null;

		    while ((ln = reader.Readln()) != null) {

		        // Empty lines are skipped, and a line that both starts with '[' and ends with ']'
		        // opens a new section. Entry lines seen before any header are dropped.
		        if ((_len = ln.Length) == 0) {
		        } else if ((ln[0] == '[') && (ln[_len-1] == ']')) {
			    	curr_section = add_section(ln);
				} else if (curr_section != null) {
				    // Entry lines are URL-decoded, so "a%3Db+c" is stored as "a=b c".
				    string decodedVal = URLDecoder.decode(ln, "UTF8");
					curr_section.add_entry(decodedVal);
				}
		    } // while
		    
			reader.Close();
		    return true;
		}
		
		public virtual ArgsSection add_section(string name)
		{
			ArgsSection new_section;

			// A name that already starts with '[' is kept as given. Otherwise brackets are added,
			// so "Args" is stored as "[Args]".
			if (name[0] == '[') {
				new_section = new ArgsSection(name);
			} else {
				new_section = new ArgsSection("["+name+"]");
			}
			sections.addElement(new_section);
			return new_section;
		}

		public virtual Enumeration get_sections() 
		{
			return sections.elements();
		}
		
		public virtual ArgsSection get_section(string section)
		{
			string lc_section = section;
			if (lc_section[0] != '[') {
				lc_section = "["+section+"]";
			}
			Enumeration sec_list = sections.elements();
			ArgsSection argsSection;
			while (sec_list.hasMoreElements()) {
				argsSection = (ArgsSection)sec_list.nextElement();
				if (argsSection.get_name().Equals(lc_section, System.StringComparison.OrdinalIgnoreCase)) {
					return argsSection;
				}
			}
			return null;
		}

		public virtual string get_val(string section, string key)
		{
			ArgsSection curr_section;

			curr_section = get_section(section);
			if (curr_section == null) {
				return null;
			}
			return curr_section.get_val(key);
		}
		
		public virtual ArgsSection get_section(int index)
		{
			// Vector.elementAt throws for an index outside the list instead of returning null.
			return (ArgsSection)sections.elementAt(index);
		}
		
		public virtual string get_entry (string section, int index)
		{
			ArgsSection curr_section;

			curr_section = get_section(section);
			if (curr_section == null) {
				return null;
			}
			return curr_section.get_entry(index);
		}
		
		public virtual Enumeration get_entries(string section)
		{
			ArgsSection curr_section = get_section(section);

			if (curr_section == null) {
				return null;
			}
			return curr_section.get_entries();
		}

		public virtual bool remove_val(string section, string key)
		{
			ArgsSection curr_section;
			
			curr_section = get_section(section);
			if (curr_section == null) {
				return false;
			} else {
				return curr_section.remove_val(key);
			}
		}

		public virtual bool remove_entry(string section, string entry)
		{
			ArgsSection curr_section;
			
			curr_section = get_section(section);
			if (curr_section == null) {
				return false;
			} else {
				return curr_section.remove_entry(entry);
			}
		}

		public virtual bool remove_section(string section)
		{
			ArgsSection curr_section;

			curr_section = get_section(section);
			if (curr_section != null) {
				sections.removeElement(curr_section);
				return true;
			}
			return false;
		}
		
		public virtual void set_val(string section, string key, string val)
		{
			ArgsSection curr_section;

			// Removes the first existing pair, then creates the section if it is missing, so the
			// new pair lands at the end of its section.
			remove_val(section, key);
			curr_section = get_section(section);
			if (curr_section == null) {
				curr_section = add_section(section);
			}
			curr_section.add_entry(key+"="+val);
		}

		public virtual void set_section(string section, Vector entries)
		{
			ArgsSection curr_section;

			curr_section = get_section(section);
			if (curr_section == null) {
				curr_section = add_section(section);
			}
			// The section keeps the caller's Vector itself, so later changes to that Vector show
			// up in the section.
			curr_section.set_entries(entries);
		}
	}
}
