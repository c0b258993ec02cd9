/*
 * Bundles the paths and identifiers given at construction (install, temp and map paths, vendor,
 * web target, host id) with the MetaFrame, MapArgs, MapApi and ApiLoader passed in, and hands them
 * out through getters. A Properties table lets callers attach extra name/value pairs afterwards.
 * getApi, bind and RunMap go to the MapApi, and getVersion goes to the ApiLoader. getApi and bind
 * return null or the caller's default when no MapApi was given.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public sealed class ApiContext
	{
		private java.util.Properties props;
		private System.String installDir;
		private System.String vendor;
		private System.String webtarget;
		private System.String mapPath;
		private System.String mapName;
		private System.String hostId;
		private System.String tempDir;
		private System.Boolean mrunmode;
		private com.peltevik.api.MapArgs mapArgs;
		private com.peltevik.api.MetaFrame metaFrame;
		private com.peltevik.api.MapApi mapi;
		private com.peltevik.api.ApiLoader loader;
		
		public ApiContext(System.String installDir, System.String vendor, System.String webtarget, System.String mapPath, System.String hostId, com.peltevik.api.MapArgs margs, com.peltevik.api.MetaFrame metaFrame, System.String tmpDir, com.peltevik.api.MapApi mapi, com.peltevik.api.ApiLoader loader)
		{
			this.installDir = installDir;
			this.vendor = vendor;
			this.webtarget = webtarget;
			this.mapPath = mapPath;
			this.hostId = hostId;
			// mapName starts as the full map path, so getMapName and getMapPath return the same
			// string.
			this.mapName = mapPath;
			this.metaFrame = metaFrame;
			this.tempDir = tmpDir;
			this.mapi = mapi;
			this.mapArgs = margs;
			// Copies the static MapApi.mrunmode value as it is now, so getMRunMode keeps this
			// value even if the static changes later.
			mrunmode = MapApi.mrunmode;
			props = new java.util.Properties();
			this.loader = loader;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public void  addProperty(System.String name, System.String value)
		{
			// Properties is a Hashtable, so a null name or value throws NullPointerException, and
			// a repeated name replaces the earlier value.
			props.put(name, value);
		}
		public System.String getProperty(System.String name)
		{
			return (System.String) props.get(name);
		}
		public System.String getInstallDir()
		{
			return installDir;
		}
		public System.String getTempDir()
		{
			return tempDir;
		}
		public System.String getVendor()
		{
			return vendor;
		}
		public System.String getWebtarget()
		{
			return webtarget;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.Boolean isEndUserVendor()
		{
			// Returns true whatever vendor was passed.
			return true;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.Boolean getMRunMode()
		{
			return mrunmode;
		}
		public System.String getMapPath()
		{
			return mapPath;
		}
		public System.String getMapName()
		{
			return mapName;
		}
		public System.String getHostId()
		{
			return hostId;
		}
		public com.peltevik.api.MetaFrame getMetaFrame()
		{
			return metaFrame;
		}
		public System.Object getApi(System.String name)
		{
			if (mapi != null)
				return mapi.GetApi(name);
			return null;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public com.peltevik.api.MapArgs getMapArgs()
		{
			return mapArgs;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public void  RunMap(System.String map)
		{
			// Precondition: the context was built with a MapApi, because there is no fallback here
			// as there is in getApi and bind.
			mapi.RunMap(map);
		}
		public System.String getVersion(System.String archive)
		{
			// Precondition: a non-null loader was passed to the constructor.
			return loader.getVersion(archive);
		}
		public System.String bind(System.String key, System.String dflt)
		{
			if (mapi == null)
				return dflt;
			return mapi.bind(key, dflt);
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// base.MemberwiseClone gives a shallow copy, so the copy shares the props table and
			// every referenced object with the original.
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
