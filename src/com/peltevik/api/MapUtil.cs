using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using com.ms.vjsharp.cor;

namespace com.peltevik.api
{
	#region MapUtil
  /// <summary>
  /// Convenience routines to support map building
  /// </summary>
	public class MapUtil
	{
		/// <summary>
		/// Calls the kernel routine GetTempPath in order to extract the 
		/// file system's proposed directory for a temporary file.
		/// </summary>
		/// <param name="len">len of the output StringBuffer.
		/// </param>
		/// <param name="dir">java.lang.StringBuffer that receives the path to the directory.
		/// </param>
		/// <returns>Number of characters written to "dir"
		/// </returns>
    
		[DllImport("KERNEL32", EntryPoint="GetTempPath", SetLastError=false, CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(33034)]
		private static extern System.Int32 GetTempPathNative(System.Int32 len, System.Text.StringBuilder dir);
		/// <summary>
		/// Wraps the Win32 GetTempFileName. With a nonzero seed the name is built from the seed's
		/// low 16 bits, and the file is neither created nor checked for existence.
		/// </summary>
		[DllImport("KERNEL32", EntryPoint="GetTempFileName", SetLastError=false, CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(33034)]
		private static extern System.Int32 GetTempFileNameNative(System.String dir, System.String prefix, System.Int32 seed, System.Text.StringBuilder fname);
		[JavaFlags(264)]
		[PInvokeHelperName("GetTempPath<PInvokeHelper>KERNEL32")]
		public static System.Int32 GetTempPath(System.Int32 len, java.lang.StringBuffer dir)
		{
			return MapUtil.GetTempPathNative(len, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(dir));
		}
		[JavaFlags(264)]
		[PInvokeHelperName("GetTempFileName<PInvokeHelper>KERNEL32")]
		public static System.Int32 GetTempFileName(System.String dir, System.String prefix, System.Int32 seed, java.lang.StringBuffer fname)
		{
			return MapUtil.GetTempFileNameNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(dir), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(prefix), seed, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(fname));
		}
		
		/// <summary> 
		/// Calls the WIN32 routine GetTempPath and then GetTempFileName.  
		/// Returns a java.io.File corresponding to a WIN32 path, 
		/// suitable for use as a temporary file.  Should not actually create 
		/// the file.  But you'll probably want to name it something else, or at 
		/// least delete it when done, because these get real ugly real fast 
		/// when reused over, and over, and over, and.... 
		/// </summary>
    
		[JavaFlags(8)]
		public static java.io.File getTempFile()
		{
			// The capacity of 256 must stay in step with the length passed to GetTempPath below,
			// because that length tells the native call how much room it has.
			java.lang.StringBuffer wTmp = new java.lang.StringBuffer(256);
			
			MapUtil.GetTempPath(256, wTmp);

			java.lang.StringBuffer answr = new java.lang.StringBuffer(256);
			System.String prefix = "mottmp";
			
			// The cast keeps the low 32 bits of the clock, and the native call uses only the low
			// 16. A seed that comes out as zero makes GetTempFileName create the file itself.
			MapUtil.GetTempFileName(wTmp.ToString(), prefix, (int) java.lang.System.currentTimeMillis(), answr);
			
			if (answr == null)
				return (null);

			return (new java.io.File(((System.Object)answr).ToString()));
		}

		/// <summary>
		/// Given an array of Strings, check to see if each element is unique.
		/// </summary>
		/// <param name="arr">The array to check for uniqueness.
		/// </param>
		/// <returns> True if every element is unique, false otherwise.
		/// 
		/// Creation date: (2/21/2001 6:47:55 PM)
		/// </returns>
		public static bool checkUnique(System.String[] arr)
		{
			// Java Hashtable.contains searches values, not keys. This works only because each
			// string is stored as its own value. A null element throws, and an empty array returns
			// true.
			java.util.Hashtable h = new java.util.Hashtable(arr.Length);

			for (int i = 0; i < arr.Length; i++)
				if (!h.contains(arr[i]))
					h.put(arr[i], arr[i]);
				else
				{
					return false;
				}
			return true;
		}
		
		/// <summary>
		/// Decode a URL (or webfile submit) encoded string into a list of 
		/// XMLEntities.  Parse on the &amp; and =. Create a new URLKeyValuePair 
		/// XMLEntity for each key, with the decoded value attached when present.
		/// Assumes the string passed in does NOT contain the servlet name in it.
		/// </summary>
		/// <param name="urlEncodedStr">A String, URL encoded (as if by a browser)
		/// </param>
		/// <returns> An XMLEntity of type DecodedURL, with all the pairs expanded
		/// and as children.
		/// </returns>
    
		public static XMLEntity URLDecode(System.String urlEncodedStr)
		{
			XMLEntity top = new XMLEntity("DecodedURL");
			XMLEntity hnext;
			
			// StringTokenizer skips empty tokens, so "a=1&&b=2" yields two pairs, and an empty
			// string yields a DecodedURL with no children.
			java.util.StringTokenizer t = new java.util.StringTokenizer(urlEncodedStr, "&");

			while (t.hasMoreTokens())
			{
				hnext = new XMLEntity("URLKeyValuePair");

				System.String k = t.nextToken();
				// Only the first '=' splits: "k=a=b" gives key k and value "a=b". With no '=' the
				// pair gets a key but no value attribute, and "k=" gives an empty value.
				int eq = k.IndexOf('=');
				System.String v = (eq >= 0) ? k.Substring(eq + 1) : null;
				if (eq >= 0)
					k = k.Substring(0, eq);
				hnext.AddAttribute(/*NOXLATE*/"key", k);

				if (v != null)
				{
					// Only the value is decoded. The key is stored as it arrived, so "a%20b=1"
					// keeps the key "a%20b".
					System.String decv = URLDecoder.decode(v, /*NOXLATE*/"UTF8");

					hnext.AddAttribute(/*NOXLATE*/"value", decv);
				}
				top.AddEntity(hnext);
			}
			return top;
		}

		/// <summary>
		/// Convenience addition to RegApi to make reading registry SUBKEYS easier.
		/// This will read the registry subkey specified by the path param and the index
		/// param provided. 
		/// Note that the 'index' parameter is NOT necessarily the order of subkeys,
		/// but index = 0 generally gets the FIRST one listed.
		/// </summary>
		/// <param name="r">The RegApi instance that we want to poke at.
		/// </param>
		/// <param name="path">This describes the registry portion we are after, e.g., HKLM/software/peltevik
		/// legit path formats are currently:
		/// HKLM/path/subkeys	-- where no escaping is required
		/// HKLM/path/subke\/ys	-- test case, subkey containing a /
		/// </param>
		/// <param name="k">The index of the subkey to read.
		/// </param>
		/// <returns> The String value of that subkey, or null if the lookup
		/// reported a problem.
		/// </returns>
		/// <exception cref="com.ms.lang.RegKeyException">when there are no more subkeys
		/// 
		/// </exception>
    
		[JavaFlags(8)]
		[JavaThrownExceptions("1;com/ms/lang/RegKeyException;")]
		public static System.String enumKey(RegApi r, System.String path, System.Int32 k)
		{
			XMLEntity hbuf = r.GetSubkey(path, k);

			// Return code 4 is checked before isInteresting, so it ends the enumeration with
			// RegKeyException rather than a null result.
			if (hbuf.GetReturnCode() == 4)
				throw new com.ms.lang.RegKeyException();

			if (hbuf.isInteresting)
				return (null);

			return (System.String) hbuf.GetAttribute(/*NOXLATE*/"subkey");
		}

		/// <summary>
		/// Convenience addition to RegApi to make reading registry VALUES easier.
		/// This will read the registry value specified by the path and value param.
		/// </summary>
		/// <param name="r">The RegApi instance that we want to poke at.
		/// </param>
		/// <param name="path">This describes the registry portion we are after, e.g., HKLM/software/peltevik
		/// legit path formats are currently:
		/// HKLM/path/subkeys	-- where no escaping is required
		/// HKLM/path/subke\/ys	-- test case, subkey containing a /
		/// </param>
		/// <param name="val">The name of the key, e.g., "Version".
		/// 
		/// </param>
		/// <param name="def">Default String to return if no value exists.
		/// </param>
		/// <returns> The String result.
		/// </returns>
		/// <exception cref="RegKeyException">if the registry lookup reports a problem.
		/// 
		/// </exception>
    
		[JavaFlags(8)]
		[JavaThrownExceptions("1;com/ms/lang/RegKeyException;")]
		public static System.String getStringValue(RegApi r, System.String path, System.String val, System.String def)
		{
			
			XMLEntity x = r.GetValue(path, val);

			// A reported problem throws, while a lookup that succeeds without a value yields the
			// default.
			if (x.isInteresting)
				throw new com.ms.lang.RegKeyException();

			if (x.GetAttribute(/*NOXLATE*/"value") == null)
				return (def);

			return (System.String) x.GetAttribute(/*NOXLATE*/"value");
		}

		/// <summary>
		/// Extended version of GetValue - uses GetValueEx to read the value, 
		/// but just strips off any leading/trailing "s.
		/// </summary>
		/// <param name="r">The RegApi instance that we want to poke at.
		/// </param>
		/// <param name="path">This describes the registry portion we are after, e.g., HKLM/software/peltevik
		/// legit path formats are currently:
		/// HKLM/path/subkeys	-- where no escaping is required
		/// HKLM/path/subke\/ys	-- test case, subkey containing a /
		/// </param>
		/// <param name="val">The name of the key, e.g., "Version".
		/// 
		/// </param>
		/// <param name="def">Default String to return if no value exists.
		/// </param>
		/// <returns> The String result.
		/// </returns>
		/// <exception cref="RegKeyException">if the registry lookup reports a problem.
		/// 
		/// </exception>
    
		[JavaFlags(8)]
		[JavaThrownExceptions("1;com/ms/lang/RegKeyException;")]
		public static System.String getStringValueEx(RegApi r, System.String path, System.String val, System.String def)
		{
			XMLEntity x = r.GetValueEx(path, val);

			if (x.isInteresting)
				throw new com.ms.lang.RegKeyException();

			System.String res = (System.String) x.GetAttribute(/*NOXLATE*/"value");
			
			if (res == null)
				return (def);
			
			// Strips one pair of enclosing quotes: abc in quotes has length 5 and becomes
			// Substring(1, 3), abc. A lone quote, or text quoted on one side only, comes back
			// unchanged.
			if (res.Length >= 2 && res[0] == '"' && res[res.Length - 1] == '"')
				return res.Substring(1, (res.Length - 1) - (1));
			
			return (res);
		}

		/// <summary>
		/// Check how many equal constraints in vxmleProspects are satisfied in 
		/// the results. Return a vector of those xmleProspects whose constraints
		/// do not conflict with the results, each annotated with its number of
		/// matches (AssertionMatches) and of unmatched results (Ass_DontCare).
		/// 
		/// This is only to be called by the experts subsystem.
		/// </summary>
		/// <param name="vxmleProspects">
		/// </param>
		/// <param name="vxmleResults">
		/// </param>
		
		public static java.util.Vector compare(java.util.Vector vxmleProspects, java.util.Vector vxmleResults)
		{
			// Prospects are annotated in place, so the same objects in vxmleProspects are changed
			// as well as returned.
			java.util.Vector vxmleMatchProspects = new java.util.Vector();
			java.util.Enumeration eProspects = vxmleProspects.elements();
			java.util.Enumeration eAttributes;
			XMLEntity xmleProspect;
			System.Int32 sCurMatches, sDC;
			System.Int32 sAttrVecLength = vxmleResults.size();
			
			try
			{
				while (eProspects.hasMoreElements())
				{
					xmleProspect = (XMLEntity) eProspects.nextElement();
					eAttributes = xmleProspect.GetEntities();
					// A result of -1 means a value conflict and drops the prospect; 0 or more
					// keeps it.
					if ((sCurMatches = _intersect(eAttributes, vxmleResults)) >= 0)
					{
						// Each attribute is deleted before it is added, so a repeated call leaves
						// one value under that name.
						xmleProspect.DeleteAttribute(/*NOXLATE*/"AssertionMatches");
						System.String strAssertionMatches = (java.lang.Integer.toString(sCurMatches));
						xmleProspect.AddAttribute(/*NOXLATE*/"AssertionMatches", strAssertionMatches);
						// Ass_DontCare counts results this prospect did not match: 5 results with
						// 3 matches gives 2.
						sDC = sAttrVecLength - sCurMatches;
						strAssertionMatches = (java.lang.Integer.toString(sDC));
						xmleProspect.DeleteAttribute(/*NOXLATE*/"Ass_DontCare");
						xmleProspect.AddAttribute(/*NOXLATE*/"Ass_DontCare", strAssertionMatches);
						
						vxmleMatchProspects.addElement(xmleProspect);
					}
				}
			}
			catch (java.util.NoSuchElementException e)
			{
				java.lang.System.@out.println(/*NOXLATE*/"MapUtil::compare() " + e.ToString());
				return (new java.util.Vector());
			}
			catch (PeltevikInternalException)
			{
				// One prospect whose Id is missing from the results discards the whole answer,
				// including prospects already matched.
				return (new java.util.Vector());
			}
			return (vxmleMatchProspects);
		}
		
		/// <summary>
		/// Counts the child entities of a prospect whose Id and Value both match a result. Returns
		/// -1 on a value conflict and throws when an Id has no result at all. A prospect with no
		/// children gives 0.
		/// </summary>
		[JavaThrownExceptions("1;com/peltevik/api/PeltevikInternalException;")]
		private static System.Int32 _intersect(java.util.Enumeration eDomain, java.util.Vector vRange)
		{
			System.Int32 sMatches = 0;
			System.Boolean fFound = false;
			
			try
			{
				while (eDomain.hasMoreElements())
				{
					fFound = false;
					
					XMLEntity eLeft = (XMLEntity) eDomain.nextElement();
					System.String strLeftID = eLeft.GetAttribute(/*NOXLATE*/"Id");
					// look for the same attribute in 'vRange' and verify that it matches
					java.util.Enumeration eRange = vRange.elements();
					while (eRange.hasMoreElements())
					{
						XMLEntity eRight = (XMLEntity) eRange.nextElement();
						System.String strRightID = eRight.GetAttribute(/*NOXLATE*/"Id");
						// once we found the match, verify that the values are the same too
						if (strLeftID.Equals(strRightID))
						{
							System.String strLeftValue = eLeft.GetAttribute(/*NOXLATE*/"Value");
							System.String strRightValue = eRight.GetAttribute(/*NOXLATE*/"Value");
							if (strRightValue.Equals(strLeftValue))
							{
								sMatches += 1;
								fFound = true;
								break;
							}
							// Only the first result with this Id is compared. A different value
							// there rejects the prospect even if a later result with the same Id
							// would match.
							return (- 1);
						}
					}
					if (!fFound)
					{
						System.String strWhere = "MapUtil _intersect Invalid function mapping";
						java.lang.System.@out.println(strWhere);
						eLeft.Print();
						throw new PeltevikInternalException(strWhere);
					}
				}
			}
			catch (java.util.NoSuchElementException e)
			{
				System.String strWhere = /*NOXLATE*/"MapUtil _intersect()" + e.ToString();
				java.lang.System.@out.println(strWhere);
				throw new PeltevikInternalException(strWhere);
			}
			return (sMatches);
		}

		public MapUtil()
		{
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
	#endregion
}
