/*
 * Wraps an ApiLoader built from the given root, vendor, target, host and map settings, and
 * forwards each lookup by API name to it.
 */
using System.Runtime.CompilerServices;

namespace com.peltevik.api
{
	public class TestApiLoader
	{
		private ApiLoader apiLoader;

		public TestApiLoader(string peltevikRoot, string vendor, string webtarget, string topMapPath, string hostId, MapArgs mapArgs, MetaFrame mf, string tmpDir, MapApi mapi)
		{
			this.apiLoader = null;
			this.apiLoader = new ApiLoader(peltevikRoot, vendor, webtarget, topMapPath, hostId, mapArgs, mf, tmpDir, mapi);
		}

		public virtual object locateApi(string apiName)
		{
			return this.apiLoader.locateApi(apiName);
		}
	}
}
