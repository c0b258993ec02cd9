/*
 * Exposes get, set and remove calls over a shared MapArgs, and each call is aimed at a fixed
 * section: Args for map arguments, IncidentData and PostData for incident values, and GlobalData,
 * StatData and ContactInfo. A null input or a null MapArgs turns each call into a no-op or a null
 * result. Writes and removals in GlobalData happen only if the Args section held
 * allowGlobalUpdate=yes, in any case, when the object was built. Later changes to that argument do
 * not change the flag.
 */
using System;

namespace com.peltevik.api
{
	/**
	 * A set of functions that can be applied to the current
	 * State of the MapArgs object through the ApiContext
	 *
	 **/
	public class IncidentDataApi {
		public MapArgs margs;
		public bool allowGlobalUpdate;

		public IncidentDataApi(MapArgs _margs) {
			margs = null;
			allowGlobalUpdate = false;
		    margs = _margs;
		    string agu = margs.get_val("Args", "allowGlobalUpdate");
		    if(agu!=null && agu.Equals("yes", StringComparison.OrdinalIgnoreCase))
		    	allowGlobalUpdate=true;

		    java.lang.System.@out.println("IncidentDataApi(a,b) : allowGlobalUpdate : "+(allowGlobalUpdate ? "true" : "false"));
		}

		public IncidentDataApi(ApiContext ctx) {
			margs = null;
			allowGlobalUpdate = false;
		    margs = ctx.getMapArgs();
		    string agu = margs.get_val("Args", "allowGlobalUpdate");
		    if(agu!=null && agu.Equals("yes", StringComparison.OrdinalIgnoreCase))
		    	allowGlobalUpdate=true;
		    	
		    java.lang.System.@out.println("IncidentDataApi(x) : allowGlobalUpdate : "+(allowGlobalUpdate ? "true" : "false"));

		}

		public virtual void AddStatEntry(string key, string value) {
			if(margs==null || key==null || value==null)
				return;

		    // Replaces any earlier value for the key, because set_val removes it first, and
		    // creates StatData if it is missing.
		    margs.set_val("StatData", key, value);
		}

		public virtual string GetMapArg(string key) {
			if(margs==null || key==null)
				return null;

			return margs.get_val("Args", key);
		}

		public virtual void SetMapArg(string key, string val) {
			if(margs==null || key==null || val==null)
				return;

			margs.set_val("Args", key, val);
	    }

		public virtual void RemoveMapArg(string key) {
			if(margs==null || key==null)
				return;

			margs.remove_val("Args", key);
	    }

		public virtual string GetIncidentArg(string key) {
			if(margs==null || key==null)
				return null;

			// IncidentData wins over PostData when both hold the key.
			string val=margs.get_val("IncidentData", key);
			if(val==null)
				val=margs.get_val("PostData", key);

		    return val;
	    }

		public virtual void SetIncidentArg(string key, string val, bool postable) {
			if(margs==null || key==null || val==null)
				return;

		    // The postable flag picks the section, and the key is not removed from the other one,
		    // so a later GetIncidentArg may still return the IncidentData copy.
		    if (!postable)
		        margs.set_val("IncidentData", key, val);
		    else
		    	margs.set_val("PostData", key, val);
	    }

		public virtual void RemoveIncidentArg(string key) {
			if(margs==null || key==null)
				return;

			margs.remove_val("IncidentData", key);
			margs.remove_val("PostData", key);
	    }

		public virtual string GetGlobalArg(string key) {
			if(margs==null || key==null)
				return null;

			return margs.get_val("GlobalData", key);
	    }

		public virtual void SetGlobalArg(string key, string val) {
			if(!allowGlobalUpdate || margs==null || key==null || val==null)
				return;

			margs.set_val("GlobalData", key, val);
	    }

		public virtual void RemoveGlobalArg(string key) {
			if(!allowGlobalUpdate || margs==null || key==null)
				return;

			margs.remove_val("GlobalData", key);
	    }

		public virtual XMLEntity GetMapArgs() {
			if(margs==null)
				return null;

			XMLEntity mapArgs=new XMLEntity("MapArguments");
			XMLEntity argEntity;
			string entry;
			string argKey;
			string argValue;
		    int i=0;
			// get_entry returns null once the index reaches the entry count or when Args is
			// missing, which ends the loop. Entries without '=' are skipped but still counted.
			while((entry = margs.get_entry("Args", i))!=null) {
				int indexEqu = entry.IndexOf('=');
				if (indexEqu != -1) {
					argKey=entry.Substring(0, indexEqu);
					argValue=entry.Substring(indexEqu+1);
					argEntity=new XMLEntity("mapArg");
					// Each pair becomes its own mapArg child holding one attribute, so "k=v"
					// yields a mapArg with attribute k set to v.
					argEntity.AddAttribute(argKey, argValue);
					mapArgs.AddEntity(argEntity);
				}
				i++;
			}
			return mapArgs;
		}

		public virtual string GetContactInfo(string key) {
			if(key==null)
				return null;
			if(margs==null)
				return null;

			string val=margs.get_val("ContactInfo", key);
			if(val!=null && key.Equals("emailAddress", StringComparison.OrdinalIgnoreCase)) {
			    // Email values are cut at the first "!*pref*!" marker, so "abc!*pref*!1" returns
			    // "abc". Other keys come back whole.
			    int indexOfpref = val.IndexOf("!*pref*!", StringComparison.Ordinal);
			    if(indexOfpref!=-1) {
			      return val.Substring(0, indexOfpref);
			    }
			}
			return val;
		}
	}
}
