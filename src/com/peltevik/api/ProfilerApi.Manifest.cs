/*
 * Sets the profiler's API set and error codes in a static constructor, and pulls manifests out of
 * the running map's archive. extractManifest locates the .mzp for mapName, falling back to mapName
 * itself. It copies the first .rmf entry and the kt.pmf entry into <installPath>/tmp under their
 * base names, recording names, paths and extraction results in fields.
 */
using System;
using com.peltevik.JSInterp;
using java.io;
using StringBuffer = java.lang.StringBuffer;
namespace com.peltevik.api
{
	public partial class ProfilerApi
	{
		static ProfilerApi()
		{
			apiSet = "CLIENT_MOTKT";
			OPERATION_FAILED = MapError.EFAILED;
			SECURITY_VIOLATION = MapError.ESECURITY;
		}

		// Extracts the manifests of the running map archive into <install>/tmp: the reference manifest
		// (first *.rmf entry: manifestName/manifestPath) and the profile manifest kt.pmf (pmfManifestName/Path).
		public virtual void extractManifest()
		{
			string archive = JS.locateMapSource(this.mapName, ".mzp");
			if (archive == null)
				archive = this.mapName;
			// When there is no archive, the manifest fields keep their earlier values.
			if (!new File(archive).exists()) {
				ApiLog.log.println(new StringBuffer().append("extractManifest: no map archive ").append(archive).ToString());
				return;
			}
			string tmp = new StringBuffer().append(this.installPath).append(File.separator).append("tmp").ToString();
			new File(tmp).mkdirs();
			try
			{
				java.util.zip.ZipFile zf = new java.util.zip.ZipFile(archive);
				string rmf = null;
				string pmf = null;
				for (java.util.Enumeration e = zf.entries(); e.hasMoreElements(); ) {
					string name = ((java.util.zip.ZipEntry)e.nextElement()).getName();
					// Matching uses the lowercased base name, so a KT.PMF inside a subfolder also
					// counts; only the first entry of each kind is taken.
					string lower = baseName(name).ToLower();
					if (rmf == null && lower.EndsWith(".rmf", StringComparison.Ordinal))
						rmf = name;
					else if (pmf == null && lower.Equals("kt.pmf"))
						pmf = name;
				}
				if (rmf != null) {
					this.manifestName = baseName(rmf);
					this.manifestPath = new StringBuffer().append(tmp).append(File.separator).append(this.manifestName).ToString();
					this.extractedRmfManifest = this.extractFile(zf, rmf, this.manifestPath);
				}
				if (pmf != null) {
					this.pmfManifestName = baseName(pmf);
					this.pmfManifestPath = new StringBuffer().append(tmp).append(File.separator).append(this.pmfManifestName).ToString();
					this.extractedPmfManifest = this.extractFile(zf, pmf, this.pmfManifestPath);
				}
				zf.close();
			}
			catch (IOException ex)
			{
				ApiLog.log.println(new StringBuffer().append("extractManifest: ").append(archive).append(" ").append(ex).ToString());
			}
			// This line logs both extraction results even when the archive could not be read.
			ApiLog.log.println(new StringBuffer().append("manifests: rmf = ").append(this.extractedRmfManifest).append(", pmf = ").append(this.extractedPmfManifest).ToString());
		}

		private static string baseName(string entry)
		{
			// Both separators count, e.g. maps/sub\x.rmf gives x.rmf; a name with neither
			// separator is returned whole.
			int i = Math.Max(entry.LastIndexOf('/'), entry.LastIndexOf('\\'));
			return (i < 0) ? entry : entry.Substring(i + 1);
		}
	}
}
