/*
 * A Properties table with a parent chain: a key missing here is looked up in the parent,
 * recursively, before the caller's default is used. Entries can be loaded from a file, and
 * expandMacros replaces ${name} references using the same chained lookup.
 */
namespace com.peltevik.util
{
	using System;
	using com.ms.vjsharp.cor;

	using File			= java.io.File;
	using IOException	= java.io.IOException;
	using PrintStream	= java.io.PrintStream;
	using PrintWriter	= java.io.PrintWriter;
	//ms using java.lang Package types are fully qualified

	public class NestedProperties: java.util.Properties
	{
		[JavaFlags(0)]	
		public NestedProperties parent;

		public NestedProperties(NestedProperties parent) : base()
		{
			this.parent = null;

			this.parent = parent;
		}

		public NestedProperties(File f, NestedProperties parent) : base()
		{
			this.parent = null;

			// A null file leaves the table empty. Read errors are ignored, and a missing file is
			// only logged.
			if (f != null)
			{
				if (f.exists())
				{
					try
					{
						java.io.FileInputStream fis = new java.io.FileInputStream(f);
						base.load(fis);
						fis.close();
					}
					catch (IOException e)
					{
					}
					;
				}
				else
				{
					try
					{
						Log.log.println("Loading NestedProperties : no such file " + f.getCanonicalPath());
					}
					catch (IOException e)
					{
					}
					;
				}
			}

			this.parent = parent;
		}

		public override string getProperty(string key)
		{
			return getProperty(key, null);
		} // getProperty

		public override string getProperty(string key, string dflt)
		{
			// Only a null result from this table moves the lookup on to the parent.
			string value = base.getProperty(key);

			if (value == null)
			{
				if (parent == null)
				{
					return dflt;
				}
				else
				{
					return parent.getProperty(key, dflt);
				}
			}
			return value;
		} // getProperty

		public override void list(PrintWriter pw)
		{
			if (parent != null)
			{
				// Parent entries are listed first, so an overridden key appears twice, with the
				// local value last.
				parent.list(pw);
			}
			base.list(pw);
		} // list
		public override void list(PrintStream ps)
		{
			if (parent != null)
			{
				parent.list(ps);
			}
			base.list(ps);
		} // list

		public override object setProperty(string key, string val)
		{
			// A null key or value is ignored. Otherwise the previous local value is returned.
			if (key == null || val == null)
			{
				return null;
			}
			return base.put(key, val);
		} // setProperty

		public virtual string expandMacros(string /*ms.lang*/ in_)
		{
			string /*ms.lang*/ _in = in_;
			// local copy
			int search = 0;
			int i = _in.IndexOf("${", search, StringComparison.Ordinal);
			while (i >= 0 && search < (_in.Length))
			{
				int j = _in.IndexOf("}", i, StringComparison.Ordinal);
				if (j > i)
				{
					int varlen = (j - (i + 2));
					string /*ms.lang*/ key = _in.Substring(i + 2, varlen);
					string value = getProperty(key);
					if (value != null)
					{
						// Values are expanded before insertion, and search resumes after them, so
						// inserted text is not scanned again. For example, home=/u and
						// path=${home}/bin turn ${path}:x into /u/bin:x.
						value = expandMacros(value);
						string /*ms.lang*/ pre = "";
						if (i > 0)
						{
							pre = _in.Substring(0, i);
						}
						pre = pre + value;
						search = (pre.Length);
						if (j < (_in.Length))
						{
							pre = pre + _in.Substring(j + 1);
						}
						_in = pre;
					}
					else
					{
						// An unknown name is left as written, and scanning continues past its ${.
						search = i + 2;
					}
				}
				else
				{
					search = i + 2;
				}
				i = _in.IndexOf("${", search, StringComparison.Ordinal);
			}
			// loop
			return _in;
		} // expandMacros
	} // NestedProperties
} // namespace com.peltevik.util
