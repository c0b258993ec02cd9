/*
 * Parses leading command-line switches against a spec string in which each character names an
 * option, and a following ':' marks an option that takes a value. The constructor fills ht from
 * the spec. parseArgs walks the leading '-' arguments, looks each letter up through value and
 * stores results through setOptionValue. It returns the arguments that are left. Callers then read
 * results with isOptionOn and getOptionValue.
 */
using System;
using com.ms.vjsharp;
namespace com.peltevik.util
{
	public class Getopts
	{
		/// <summary>
		/// Maps each option character to a Boolean for a flag or a string for a value option;
		/// parseArgs uses the type of the stored object to decide whether an option takes a value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.Hashtable ht;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool initialized;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public string opts;
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public Getopts(string options)
		{
			ht = new java.util.Hashtable();
			initialized = false;
			opts = options;
			for (int i = 0; (i < com.ms.vjsharp.lang.StringImpl.length(options)); i++)
			{
				java.lang.Character c = new java.lang.Character(com.ms.vjsharp.lang.StringImpl.charAt(options, i));
				// For spec "ab:", 'a' gets false and 'b' gets an empty string, and i skips past
				// the ':'.
				if ((((i + 1) < com.ms.vjsharp.lang.StringImpl.length(options)) && (com.ms.vjsharp.lang.StringImpl.charAt(options, (i + 1)) == ':')))
				{
					ht.put(c, com.ms.vjsharp.lang.StringImpl.createString(""));
					i++;
				}
				else
					ht.put(c, new java.lang.Boolean(false));
			}
			initialized = true;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual string[] parseArgs(string[] args)
		{
			int i;
			// Stops at the first argument that is empty or does not start with '-', so options
			// must come before the other arguments; a lone "-" is consumed with no effect.
			for (i = 0; ((i < args.Length) && (0 < com.ms.vjsharp.lang.StringImpl.length(args[i])) && ('-' == com.ms.vjsharp.lang.StringImpl.charAt(args[i], 0))); i++)
			{
				for (int j = 1; j < com.ms.vjsharp.lang.StringImpl.length(args[i]); j++)
				{
					char c = com.ms.vjsharp.lang.StringImpl.charAt(args[i], j);
					object o = value(c);
					if (o is java.lang.Boolean)
					{
						setOptionValue(c, true);
					}
					else
					{
						// The value is the rest of this argument ("-bfoo" gives "foo"), or else
						// the whole next argument, which is taken even if it starts with '-'.
						// Setting j to 0 makes the substring start at its first character. If no
						// argument is left, parsing fails.
						if (((++j) >= com.ms.vjsharp.lang.StringImpl.length(args[i])))
						{
							i++;
							j = 0;
							if ((i >= args.Length))
								throw new java.lang.Exception(("Invalid arglist after -" + c + " [valid opts: " + opts + ']'));
						}
						setOptionValue(c, com.ms.vjsharp.lang.StringImpl.substring(args[i], j));
						// Ends the inner loop so the rest of an argument that held a value is not
						// read as more options.
						j = com.ms.vjsharp.lang.StringImpl.length(args[i]);
					}
				}
			}
			string[] ret;
			// With spec "ab:" and args {"-ab", "x", "file"}, 'a' becomes true, 'b' takes "x" from
			// the next argument, i stops at 2 and {"file"} is returned.
			int len = args.Length - i;
			if (len < 0) { throw new java.lang.NegativeArraySizeException(); }
			ret = new string[len];
			java.lang.System.arraycopy(args, i, ret, 0, args.Length - i);
			return ret;

		}
		/// <summary>
		/// Storing a Boolean for a value option makes later parses treat it as a flag, and storing
		/// a string does the reverse.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void setOptionValue(char ch, bool b)
		{
			ht.put(new java.lang.Character(ch), new java.lang.Boolean(b));
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void setOptionValue(char ch, string s)
		{
			ht.put(new java.lang.Character(ch), s);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual bool isOptionOn(char ch)
		{
			// Only flag options hold a Boolean here; value options hold strings.
			java.lang.Boolean b = (java.lang.Boolean) value(ch);
			return b.booleanValue();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual string getOptionValue(char ch)
		{
			// Flags come back as the text of their Boolean, and a value option that was never
			// given returns the empty string set by the constructor.
			object o = value(ch);
			string ret = null;
			if ((null != o))
				ret = com.ms.vjsharp.lang.ObjectImpl.toString(o);
			return ret;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private object value(char c)
		{
			// Characters missing from the spec throw here, which is how parseArgs and both getters
			// reject unknown options.
			object o = ht.get(new java.lang.Character(c));
			if ((o == null))
				throw new java.lang.Exception(("Invalid option " + c + " [valid opts: " + opts + ']'));
			return o;
		}
		public override string ToString()
		{
			string ret = "options: ";
			java.util.Enumeration keys = ht.keys();
			while (keys.hasMoreElements())
			{
				java.lang.Character c = (java.lang.Character) keys.nextElement();
				ret += "\n\t[-" + c.charValue() + '=' + com.ms.vjsharp.lang.ObjectImpl.toString(ht.get(c)) + ']';
			}
			return ret;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
