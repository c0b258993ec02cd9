using System;
using java.util;

namespace com.peltevik.api.snmp
{
    // The other half of SnmpApi: the built-in OID data (tags and the MIB2 macro), the GET and
    // GET-NEXT jobs on String arrays, and the reshaping of (OID, value) pairs into named rows.
    public abstract partial class SnmpApi
    {
        // The built-in tags, written as a data file for AddSnmpData would write them:
        // <tag>OidList / <tag>NameList, comma lists, ${MIB2} expanded when the tag is bound.
        private static String[][] oidData = new String[][] {
            new String[] {"systemOidList", "${MIB2}.1.1.0, ${MIB2}.1.2.0, ${MIB2}.1.3.0, ${MIB2}.1.4.0, ${MIB2}.1.5.0, ${MIB2}.1.6.0, ${MIB2}.1.7.0"},
            new String[] {"systemNameList", "sysDescr, sysObjectID, sysUpTime, sysContact, sysName, sysLocation, sysServices"},
        };

        /// <summary>
        /// MIB2 is stored as a property before the tags, so ${MIB2} in the built-in lists can be
        /// expanded when they are bound.
        /// </summary>
        static SnmpApi()
        {
            MIB2 = "1.3.6.1.2.1";
            privateOidData = new com.peltevik.util.NestedProperties((com.peltevik.util.NestedProperties) null);
            privateOidData.setProperty("MIB2", MIB2);
            for (int i = 0; i < oidData.Length; ++i)
                privateOidData.setProperty(oidData[i][0], oidData[i][1]);
            // oidsAndNames starts as the built-in set. AddSnmpData puts each file on top of the
            // current layer, so later files override earlier ones and the built-ins.
            oidsAndNames = privateOidData;
        }

        // GET of the OIDs, in one PDU or one PDU each; the values become attributes OID = value
        // of an entity named entityName. null when the session could not reach the address.
        public virtual XMLEntity Get(String[] oids, String entityName, bool getOidsOneByOne)
        {
            XMLEntity xml = new XMLEntity(entityName);
            if (session == null)
                return noInitError(xml, "SnmpSession");
            if (!validOids(oids))
                return paramError(xml, "oids");
            // Each entry i is matched to oids[i]. A null entry (no answer) is skipped by both
            // branches and adds nothing.
            Object[] values = session.get(SnmpApi.ip, oids, getOidsOneByOne);
            // null here means the session could not resolve the address or open a socket, or the
            // OID list was empty.
            if (values == null)
                return null;
            for (int i = 0; i < values.Length; ++i)
            {
                if (values[i] is SnmpVarBind)
                {
                    SnmpVarBind vb = (SnmpVarBind) values[i];
                    xml.AddAttribute(vb.getName(), (Object) valueString(vb));
                }
                else if (values[i] is SnmpErrors)
                    snmpError(xml, (i < oids.Length) ? oids[i] : null, (SnmpErrors) values[i]);
            }
            return xml;
        }

        // GET-NEXT walk of the subtrees (columns) of the OIDs: one child entity "Row" per step,
        // with attributes OID = value for each column.
        public virtual XMLEntity GetNext(String[] oids, String entityName)
        {
            XMLEntity xml = new XMLEntity(entityName);
            if (session == null)
                return noInitError(xml, "SnmpSession");
            if (!validOids(oids))
                return paramError(xml, "oids");
            // Each element is either an Object[] of varbinds for one step or the SnmpErrors that
            // ended the walk.
            Vector rows = session.getNext(SnmpApi.ip, oids);
            if (rows == null)
                return null;
            Enumeration e = rows.elements();
            while (e.hasMoreElements())
            {
                Object o = e.nextElement();
                if (o is SnmpErrors)
                {
                    snmpError(xml, null, (SnmpErrors) o);
                    // An error element produces no Row; it only sets the return code and reason on
                    // the parent.
                    continue;
                }
                Object[] row = (Object[]) o;
                XMLEntity rowXml = new XMLEntity("Row");
                for (int i = 0; i < row.Length; ++i)
                {
                    if (row[i] is SnmpVarBind)
                    {
                        SnmpVarBind vb = (SnmpVarBind) row[i];
                        rowXml.AddAttribute(vb.getName(), (Object) valueString(vb));
                    }
                }
                xml.AddEntity(rowXml);
            }
            return xml;
        }

        // (OID, value) attributes into one child entity per OID, named by its tag name, with
        // the three columns Name, OID and Value.
        public virtual XMLEntity convert2ColTo3ColXML(String[] names, String[] oids, XMLEntity xml)
        {
            XMLEntity result = new XMLEntity(xml.GetName());
            for (int i = 0; i < oids.Length; ++i)
            {
                // When names is shorter than oids, the OID text itself names the entity.
                String name = (i < names.Length) ? names[i] : oids[i];
                XMLEntity item = new XMLEntity(name);
                item.AddAttribute("Name", (Object) name);
                item.AddAttribute("OID", (Object) oids[i]);
                // The lookup uses the requested OID text, so it finds a value only when the agent
                // answered with the same name string. Otherwise Value is left out.
                String value = xml.GetAttribute(oids[i]);
                if (value != null)
                    item.AddAttribute("Value", (Object) value);
                result.AddEntity(item);
            }
            return result;
        }

        /// <summary>
        /// Any OID that fails to parse rejects the whole list. An empty array passes.
        /// </summary>
        private static bool validOids(String[] oids)
        {
            try
            {
                for (int i = 0; i < oids.Length; ++i)
                    new SnmpOID(oids[i]);
            }
            catch (SnmpException)
            {
                return false;
            }
            return true;
        }

        // The text of the value: what the SnmpVar itself prints after "oid: ".
        private static String valueString(SnmpVarBind vb)
        {
            String s = vb.ToString();
            // Strips the name and ": " from the front, e.g. "1.3.6.1.2.1.1.5.0: host" gives
            // "host".
            return (s == null) ? "" : s.Substring(vb.getName().Length + 2);
        }

        // An agent's error-status gets its text; a time-out or a transport error the MapError code.
        private static void snmpError(XMLEntity xml, String oid, SnmpErrors error)
        {
            String reason;
            // Only the agent's error-status gets a specific text; a time-out gets ETIMEOUT, and
            // every other type falls back to EFAILED.
            if (error.getType() == SnmpErrors.SNMP_ERROR)
            {
                reason = SnmpException.exceptionString(error.getCode());
                xml.SetReturnCode(EFAILED);
            }
            else if (error.getType() == SnmpErrors.TIME_OUT)
            {
                reason = ERR_TIMEOUT;
                xml.SetReturnCode(ETIMEOUT);
            }
            else
            {
                reason = ERR_FAILED;
                xml.SetReturnCode(EFAILED);
            }
            // GetTagValues checks this mark to return the raw entity. With several errors, the
            // last reason wins.
            xml.SetInteresting(reason);
            if (oid != null)
                xml.AddAttribute(oid, (Object) reason);
        }
    }
}
