/*
 * Represents an OBJECT IDENTIFIER as an array of numeric sub-identifiers and renders it in dotted
 * form; getValue returns that dotted string rather than the array.
 */
using System;
using System.Text;

namespace com.peltevik.api.snmp
{
    public partial class SnmpOID : SnmpVar
    {
        private long[] value;

        public SnmpOID(String oid)
        {
            // A null oid leaves value unset; decodeVar uses this and fills value through decode
            // right after construction.
            if (oid == null)
                return;
            setOID(oid);
        }

        public override object getValue()
        {
            return ToString();
        }

        public override String ToString()
        {
            StringBuilder sb;

            sb = new StringBuilder();
            // Joins the parts with dots and no leading dot, so {1, 3, 6} gives 1.3.6.
            for (int i = 0; i < value.Length; ++i)
            {
                if (i == 0)
                    sb.Append(System.Convert.ToString(value[i]));
                else
                    sb.Append("." + System.Convert.ToString(value[i]));
            }
            return sb.ToString();
        }
    }
}
