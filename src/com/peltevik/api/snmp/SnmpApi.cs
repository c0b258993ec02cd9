/*
 * Provides the SNMP entry points of an API layer: opening a session to one agent address, fetching
 * values for OIDs, and resolving named tags to OID and display-name lists from a properties store.
 * The session, target ip, one-by-one flag and tag store are static, so every instance shares them
 * and the latest successful StartSession replaces the session for all. Tag lookups read keys
 * formed from the tag plus Oid, OidList, Name or NameList, and GetTagValues joins the resolved
 * OIDs with their names into the returned XML. Subclasses decide through isNetAccessAllowed
 * whether a session may be opened.
 */
using System;
using System.IO;
using java.util;

namespace com.peltevik.api.snmp
{
    public abstract partial class SnmpApi : MapError
    {
        static SnmpSession session;
        static string ip;

        static bool getOidsOneByOne;
        static com.peltevik.util.NestedProperties privateOidData;
        static com.peltevik.util.NestedProperties oidsAndNames;


        public static string MIB2;

        /// <summary>
        /// Checked by both StartSession overloads that take a community; returning false stops the
        /// session from being created.
        /// </summary>
        public abstract bool isNetAccessAllowed ();


        public SnmpApi(ApiContext ctx)
        {
        }

        public virtual bool StartSession(string ip)
        {
            if (ip == null)
                return false;
            // Falls back to the community string public when none is given.
            return StartSession(ip, "public");
        }

        public virtual bool StartSession(string ip, string community, int retries, int timeout)
        {
            if (ip == null || community == null) return false;
            // The target address is stored before the access check. A denied call therefore still
            // replaces the recorded ip while leaving the previous session in place.
            SnmpApi.ip = ip;
            if (!isNetAccessAllowed())
            {
                ApiLog.log.println("Net Access Denied:  Cannot open " + ip);
                return false;
            }

            session = new SnmpSession(community, retries, timeout);
            return true;
        }

        public virtual bool StartSession(string ip, string community)
        {
            if (ip == null || community == null) return false;
            SnmpApi.ip = ip;
            if (!isNetAccessAllowed())
            {
                ApiLog.log.println("Net Access Denied:  Cannot open " + ip);
                return false;
            }
            
            // This overload keeps SnmpSession's default settings and only sets the community,
            // unlike the overload that passes retries and timeout.
            session = new SnmpSession();
            session.setCommunity(community);
            ApiLog.log.println("Started SNMP session with:  ip = " + ip);
            return true;
        }

        public virtual XMLEntity GetNext(Vector oids, string entityName)
        {
            XMLEntity xml = new XMLEntity("GetNext");
            if (oids == null)
                return paramError(xml, "oids");
            if (entityName == null)
                return paramError(xml, "entityName");
            // The Vector is copied into a string array for the array overload, so its elements are
            // expected to be strings.
            String[] goids = new String[oids.size()];
            oids.copyInto((Object[])goids);
            return GetNext(goids, entityName);
        }

        public virtual XMLEntity Get(Vector oids, string entityName)
        {
            XMLEntity xml = new XMLEntity("Get");
            if (oids == null)
                return paramError(xml, "oids");
            if (entityName == null)
                return paramError(xml, "entityName");
            String[] goids = new String[oids.size()];
            oids.copyInto((Object[])goids);
            // Uses the shared getOidsOneByOne setting, whereas the next overload lets the caller
            // choose.
            return Get(goids, entityName, getOidsOneByOne);
        }

        public virtual XMLEntity Get(Vector oids, string entityName, bool getOidsOneByOne)
        {
            XMLEntity xml = new XMLEntity("Get");
            if (oids == null)
                return paramError(xml, "oids");
            if (entityName == null)
                return paramError(xml, "entityName");
            String[] goids = new String[oids.size()];
            oids.copyInto((Object[])goids);
            return Get(goids, entityName, getOidsOneByOne);
        }

        public virtual XMLEntity GetTagValues(String label, String tag)
        {

            XMLEntity xml = new XMLEntity("GetTagValues");
            if (label == null)
                return paramError(xml, "label");
            if (tag == null)
                return paramError(xml, "tag");
            // Looks up the tag plus Oid, then the tag plus OidList; an unknown tag yields an empty
            // OID array rather than null.
            String[] oids = bindOidTag(tag);
            xml = Get(oids, label, false);
            if (xml == null)
                return null;
            // A result that reports itself as interesting is returned unchanged instead of being
            // reshaped into the three-column form.
            if (xml.IsInteresting())
                return xml;
            // Names come from the same tag with Name or NameList, and convert2ColTo3ColXML pairs
            // them with the OIDs and the fetched values.
            String[] names = bindNameTag(tag);
            return convert2ColTo3ColXML(names, oids, xml);

        }

        public virtual XMLEntity GetSystemValues()
        {
            // Resolves the keys systemOid or systemOidList, and systemName or systemNameList.
            return GetTagValues("System Values", "system");
        }

        public virtual void AddSnmpData(String fileName)
        {
            if (fileName == null)
                return;
            java.io.File file = new java.io.File(fileName);
            // A missing file is ignored. Otherwise a new NestedProperties is built from the file
            // with the current store passed in, and it then replaces that store.
            if (file.exists())
            {
                com.peltevik.util.NestedProperties bundle = new com.peltevik.util.NestedProperties(file, oidsAndNames);
                oidsAndNames = bundle;
            }
        }

        public virtual void bindTagToOid(String key, String val)
        {
            if (key == null || val == null)	
                return;
            // Writes into the shared static store, so the binding is visible to every instance; a
            // null key or value is ignored.
            oidsAndNames.setProperty(key, val);
        }

		public virtual String[] bindOidTag(String tag)
        {
            String[] s = bindTag(tag, "Oid");
            if (s != null)
            {
                String[] oids = new String[s.Length];
                for (int index = 0; index < s.Length; ++index)
                    oids[index] = oidsAndNames.expandMacros(s[index]);
                return oids;
            }

            // The list key is consulted only when the single key is absent.
            s = bindTag(tag, "OidList");
            if (s != null)
            {
                String[] oids = new String[s.Length];
                for (int index = 0; index < s.Length; ++index)
                    oids[index] = oidsAndNames.expandMacros(s[index]);
                return oids;
            }
            return new String[0];
        }

		public virtual String[] bindNameTag(String tag)
        {
            String[] s = bindTag(tag, "Name");
            if (s != null)
                return s;
            s = bindTag(tag, "NameList");
            if (s != null)
                return s;
            return new String[0];
        }

        private String[] bindTag(String tag, String suffix)
        {
            // A null tag gives an empty array, while a missing property gives null so callers can
            // fall back to the next suffix.
            if (tag == null)
                return new String[0];
            String bindTag = tag;
            if (suffix != null)
                bindTag = tag + suffix;
            String value = oidsAndNames.getProperty(bindTag);
            if (value == null)
                return null;
            // A value without a comma becomes one trimmed entry.
            int index = value.IndexOf(",");
            if (index < 0)
            {
                String[] retVal = new String[1];
                retVal[0] = value.Trim();
                return retVal;
            }
            // StringTokenizer skips empty fields between adjacent commas, so "a,,b" gives two
            // entries, and each token is trimmed, so " a , b " gives a and b.
            StringTokenizer tok = new StringTokenizer(value, ",");
            String[] retVal2 = new String[tok.countTokens()];
            for (int i = 0; i < retVal2.Length; ++i)
                retVal2[i] = tok.nextToken().Trim();
            return retVal2;
        }
    }
}
