using com.peltevik.api;
using com.peltevik.api.wbem.JCW;
using com.ms.com;

namespace com.peltevik.api.wbem
{
    // The other half of WbemApi: the status-code text catalog, the connection to a namespace and the
    // entity built from one WBEM object. The JCW classes are reached through their helpers (AttemptQI),
    // as J# dispatched calls on them.
    public partial class WbemApi
    {
        /// <summary>
        /// If the status-code text component can't be created, both fields stay null. ErrorText
        /// then returns "" and mapWbemException records no status text.
        /// </summary>
        static WbemApi()
        {
            try {
                errorCatalog = new WbemStatusCodeText();
                errTxt = __IWbemStatusCodeText_Helper.AttemptQI(errorCatalog);
            }
            catch (ComError) {
                errorCatalog = null;
                errTxt = null;
            }
        }

        // Connect to the namespace as the current user; null if WBEM or the namespace is not there.
        private IWbemServices ConnectToServer(string @namespace, XMLEntity current) {
            // One-element array that receives ConnectServer's output service.
            IWbemServices[] wbemService = new IWbemServices[1];
            try {
                IWbemLocator locator = __IWbemLocator_Helper.AttemptQI(new WbemLocator());
                locator.ConnectServer(@namespace, connectUser, connectPasswd, connectLocale,
                              connectSecurityFlags, connectAuthority, null, wbemService);
            }
            catch (ComFailException cfe) {
                // current may be null here, in which case mapWbemException records nothing.
                mapWbemException(cfe, current, "ConnectServer(" + @namespace + ")", false);
                return null;
            }
            catch (ComError) {
                // A ComError means the WBEM classes themselves could not be reached, not just a
                // bad namespace.
                if (current != null)
                    current.SetInteresting(WBEM_NAMESPACE_NOT_SUPPORTED);
                return null;
            }
            return wbemService[0];
        }

        // one attribute per property, embedded objects as child entities
        private XMLEntity addObject(string entityName, IWbemClassObject obj, SafeArray names) {
            XMLEntity ce = new XMLEntity(entityName);
            Variant vt = new Variant();

            // Bounds are inclusive, so an array bounded 0..2 yields three properties.
            for (int i = names.getLBound(); i <= names.getUBound(); i++) {
                string name = names.getString(i);
                // Clear before each Get so a failed read can't leave the previous property's value
                // behind.
                vt.VariantClear();
                try {
                    obj.Get(name, 0, vt, null, null);
                }
                catch (ComFailException) {
                    // A property that can't be read is left out silently, without marking the
                    // entity.
                    continue;
                }

                // Embedded objects recurse through addSubObject. Other values are read a second
                // time by GetProperty to format them.
                if (vt.getvt() == Variant.VariantDispatch || vt.getvt() == Variant.VariantObject)
                    addSubObject(name, ce, vt);
                else
                    ce.AddAttribute(name, GetProperty(obj, name));
            }
            return ce;
        }
    }
}
