/*
 * Builds and queries an in-memory XML-like tree. Each entity holds a sanitized name, an ordered
 * list of string attributes keyed without regard to case, child entities that link back to their
 * parent, a return code and an optional reason that marks it interesting. Names and keys go
 * through changeInvalidChars on each store and lookup, so callers may pass raw text. Path queries
 * walk the subtree recursively, and compare and substring filters run over their results. Output
 * is indented text through a PrintWriter, using a shared static indent and separator pair, or
 * start/end calls on a MetaFrame.
 */
using System;
using java.io;
using java.util;

namespace com.peltevik.api
{
    public class XMLEntity : MapError
    {
        /// <summary>
        /// Indent shared by every entity. printAttributes adds one tab per level and Print removes
        /// one when it closes an entity, so a complete Print call leaves it where it started.
        /// </summary>
        private static string tab;      // used to print xml entities in a tree
        /// <summary>
        /// Holds XMLAttribute objects in insertion order, and AddAttribute keeps at most one per
        /// key regardless of case.
        /// </summary>
        public Vector attributes;       // a list of all attributes in this
        // any objects placed in "attributes" will be printed out on a new
        // line as was-all attributes of this entity.
        public Vector entities;         // a list of child entities, if any
        public bool isInteresting;      // a flag - when on, we display it specially
        // too
        public string name;             // the XML name of this entity
        public string reason;           // why it's interesting
        /// <summary>
        /// Starts at 0; for example, MapError.paramError stores EPARAM (2) here.
        /// </summary>
        public int retcode;             // return code
        /// <summary>
        /// Set only by AddEntity, and GetParent(name) follows this chain upward until it reaches
        /// null.
        /// </summary>
        public XMLEntity parent;        // who made me?  Note that this can be null

        // This flag is set to inform the user that this entity is a reference to
        // an external resource.  In the case of a Replay "configscript" command
        // the "url" attribute points to the location where the external script
        // is stored.  This flag is set so that when the entity returned to the
        // engine is printed out, it will contain information telling where this
        // external data can be found.
        public bool isExternalReference;

        /// <summary>
        /// changeInvalidChars cuts longer names to their first 64 characters, so two long names
        /// sharing that prefix become the same key.
        /// </summary>
        private const int    ENTITY_NAME_MAXLEN = 64;
        /// <summary>
        /// Selectors for GetEntitiesCompare, applied as attribute-value op given-value; for
        /// example, LT keeps entities whose value sorts before the given one.
        /// </summary>
        public const int    EQ = 0;
        public const int    NE = 1;
        public const int    LE = 2;
        public const int    LT = 3;
        public const int    GE = 4;
        public const int    GT = 5;
        public const int    ALL = -1;

        /// <summary>
        /// The name is sanitized on construction, and a null name stays null.
        /// </summary>
        public XMLEntity(string _name) {
            retcode = 0;
            attributes = new Vector();
            entities = new Vector();
            isInteresting = false;
            name = XMLEntity.changeInvalidChars(_name);
            reason = null;
            isExternalReference = false;
        }

        public XMLEntity() {
            retcode = 0;
            attributes = new Vector();
            entities = new Vector();
            isInteresting = false;
            name = null;
            reason = null;
            isExternalReference = false;
        }

        public const string INVALID_STRING_ARG = "INVALID_STRING_ARGUMENT";
        public const string INVALID_INT_ARG = "INVALID_INTEGER_ARGUMENT";

        // XML separators.
        public const string XML_GT = ">";
        public const string XML_LT = "<";

        // HTML separators, useful for printing the data, but not for storing
        public const string HTML_GT = "&gt;";
        /// <summary>
        /// Passing these to setSeparators makes Print write escaped tags that show as literal text
        /// in an HTML page.
        /// </summary>
        public const string HTML_LT = "&lt;";

        // These are the default separators for an XMLEntity
        private static string PRNT_LT = XML_LT;
        private static string PRNT_GT = XML_GT;

        // Use these methods to set and reset the separators used to print XMLEntities
        public static void setSeparators(string lessThan, string greaterThan) {
            // These are static, so the change applies to every entity printed afterwards, not just
            // one tree.
            PRNT_LT = lessThan;
            PRNT_GT = greaterThan;
        }

        public virtual void setExternalReference(bool val) { isExternalReference = val; }

        /// <summary>
        /// The numeric overloads format the number with Java's toString and store the text through
        /// the object overload, so 42 is kept as "42".
        /// </summary>
        public virtual void AddAttribute(string name, int _value) {
            AddAttribute(name, (object)java.lang.Integer.toString(_value));
        }

        public virtual void AddAttribute(string name, long _value) {
            AddAttribute(name, (object)java.lang.Long.toString(_value));
        }

        public virtual void AddAttribute(string name, double _value) {
            AddAttribute(name, (object)java.lang.Double.toString(_value));
        }

        /// <summary>
        /// A null name or value is logged and ignored. Otherwise the key is sanitized, and an
        /// existing attribute matching it in any letter case gets the new value while keeping its
        /// original key spelling and position. Only a new key is appended. Example: adding
        /// "Port"=80 after "port"=8080 leaves a single attribute named port with value 80.
        /// </summary>
        public virtual void AddAttribute(string name, object _value) {
            if (name == null || _value == null) {
                ApiLog.log.println("AddAttribute(" + name + ", " + _value + ") : NULL DATA");
                return;
            }

            Enumeration e = attributes.elements();
            XMLAttribute tmp;
            string key = XMLEntity.changeInvalidChars(name);

            while (e.hasMoreElements()) {
                tmp = (XMLAttribute) e.nextElement();
                if (tmp.name.Equals(key, StringComparison.OrdinalIgnoreCase)) {
                    tmp.value = _value.ToString();
                    return;
                }
            }
            XMLAttribute newAttr = new XMLAttribute(key, _value.ToString());
            attributes.addElement(newAttr);
        }

        /// <summary>
        /// Copies each attribute of e through AddAttribute, so keys already present here take e's
        /// values.
        /// </summary>
        public virtual void AddAttributes(XMLEntity e) {
            Enumeration l = e.attributes.elements();
            XMLAttribute tmp;
            while (l.hasMoreElements()) {
                tmp = (XMLAttribute) l.nextElement();
                AddAttribute(tmp.name, (object)tmp.value);
            }
        }

        /// <summary>
        /// The child is not removed from any earlier parent's list, so adding it to a second parent
        /// leaves it listed in both, with parent pointing at the last one.
        /// </summary>
        public virtual void AddEntity(XMLEntity e) {
            entities.addElement(e);
            e.parent = this;
        }

        /// <summary>
        /// Case is ignored for both key and value, and a missing attribute gives false.
        /// </summary>
        public virtual bool AttributeEquals(string name, string value) {
            name = XMLEntity.changeInvalidChars(name);
            string a = GetAttribute(name);
            if (a == null) return false;
            return a.Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Removes only the first attribute whose sanitized key matches regardless of case, and
        /// reports whether one was removed.
        /// </summary>
        public virtual bool DeleteAttribute(string name) {
            name = XMLEntity.changeInvalidChars(name);
            Enumeration e = attributes.elements();
            while (e.hasMoreElements()) {
                XMLAttribute tmp = (XMLAttribute) e.nextElement();
                if (tmp.name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return attributes.removeElement(tmp);
            }

            return false;
        }

        /// <summary>
        /// Drops all children without clearing their parent references.
        /// </summary>
        public virtual void DeleteEntities() {
            entities.removeAllElements();
        }

        /// <summary>
        /// Removes every direct child whose name matches the sanitized argument regardless of case;
        /// grandchildren are not searched.
        /// </summary>
        public virtual bool DeleteEntities(string _name) {
            _name = XMLEntity.changeInvalidChars(_name);
            XMLEntity tmp;
            bool deleted = false;
            // Walking from the end keeps removeElementAt from shifting children that have not yet
            // been checked.
            for (int i = entities.size() - 1; i >= 0; i--) {
                tmp = (XMLEntity) entities.elementAt(i);
                if (_name.Equals(tmp.GetName(), StringComparison.OrdinalIgnoreCase)) {
                    entities.removeElementAt(i);
                    deleted = true;
                }
            }
            return deleted;
        }

        /// <summary>
        /// Returns the value of the first key matching the sanitized name regardless of case, or
        /// null. For example, GetAttribute("my port") finds a key stored as my_port.
        /// </summary>
        public virtual string GetAttribute(string name) {
            if (name == null) return null;

            name = XMLEntity.changeInvalidChars(name);
            Enumeration e = attributes.elements();
            while (e.hasMoreElements()) {
                XMLAttribute tmp = (XMLAttribute) e.nextElement();
                if (tmp.name.Equals(name, StringComparison.OrdinalIgnoreCase)) return tmp.value;
            }

            return null;
        }

        // The attribute as an Integer; null when it is absent or not a number.
        public virtual java.lang.Integer AttributeToInt(string name) {
            // Text outside int range, such as "3000000000", also fails to parse and gives null.
            string a = GetAttribute(name);
            if (a == null) return null;
            try {
                return new java.lang.Integer(java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(a)));
            } catch (java.lang.NumberFormatException) {
                return null;
            }
        }

        /// <summary>
        /// Enumerates only direct children, in insertion order.
        /// </summary>
        public virtual Enumeration GetEntities() {return entities.elements();}

        // Get the names of the attributes
        public virtual Enumeration GetAttributeNames() {
            // The names are copied into a new Vector, so the returned enumeration does not change
            // when attributes are added later.
            Enumeration e = attributes.elements();
            Vector all = new Vector(attributes.size());

            while (e.hasMoreElements())
                all.addElement(((XMLAttribute) e.nextElement()).name);

            return all.elements();
        }

        // Get the attributes themselves
        public virtual Enumeration GetAttributes() { return attributes.elements(); }

        // Get the values of the attributes
        public virtual Enumeration GetAttributeValues() {
            Enumeration e = attributes.elements();
            Vector all = new Vector(attributes.size());

            while (e.hasMoreElements())
                all.addElement(((XMLAttribute) e.nextElement()).value);

            return all.elements();
        }

        // get an enumeration of XMLEntities using path, where path is a
        // string in the form "user/jsp/log"
        //
        public virtual Enumeration GetEntities(string path) {

            // A null path returns the direct children. Otherwise every descendant whose
            // slash-joined name path from here equals the path, ignoring case, is returned.
            if (path == null) return GetEntities();

            string me;
            string first = path;

            // If the first segment is this entity's own name it is dropped, so the path may start
            // here or at the children. On an entity named user, "user/jsp/log" and "jsp/log" both
            // return every log under every jsp child.
            int idx = first.IndexOf('/');
            if (idx > 0) {
                me = first.Substring(0, idx);
                if (me.Equals(name, StringComparison.OrdinalIgnoreCase))
                    first = first.Substring(idx + 1);
            }

            Vector allEntities = new Vector();


            ApiLog.log.println(first);
            traverseEntity(first, this, "", allEntities);
            return allEntities.elements();
        }

        /// <summary>
        /// Keeps the path matches that have attribute name and whose lowercased value compares to
        /// the lowercased value under boolCompare, using ordinal character order; entities without
        /// the attribute are dropped. The order is not numeric: with value "9", an attribute "10"
        /// counts as LT because '1' sorts before '9'.
        /// </summary>
        public virtual Enumeration GetEntitiesCompare(string path, string name,
        string value, int boolCompare) {

            Enumeration all = GetEntities(path);
            XMLEntity e;
            string val1, val2 = value;
            Vector returnedEntities = new Vector();

            while (all.hasMoreElements()) {
                e = (XMLEntity) all.nextElement();

                val1 = e.GetAttribute(name);

                if (val1 != null) {
                    // convert to lowercase and compare
                    val1 = val1.ToLower();
                    val2 = value.ToLower();
                    switch (boolCompare) {
                    case EQ:
                        if (string.CompareOrdinal(val1, val2) == 0)
                            returnedEntities.addElement(e);
                        break;

                    case NE:
                        if (string.CompareOrdinal(val1, val2) != 0)
                            returnedEntities.addElement(e);
                        break;

                    case LE:
                        if (string.CompareOrdinal(val1, val2) <= 0)
                            returnedEntities.addElement(e);
                        break;

                    case LT:
                        if (string.CompareOrdinal(val1, val2) < 0)
                            returnedEntities.addElement(e);
                        break;

                    case GE:
                        if (string.CompareOrdinal(val1, val2) >= 0)
                            returnedEntities.addElement(e);
                        break;

                    case GT:
                        if (string.CompareOrdinal(val1, val2) > 0)
                            returnedEntities.addElement(e);
                        break;

                    // A selector outside EQ through GT, such as ALL, keeps the entity without
                    // comparing values.
                    default:
                        returnedEntities.addElement(e);
                        break;
                    }
                }
            }

            return returnedEntities.elements();

        }


        /// <summary>
        /// Keeps the path matches whose attribute contains valueSubString as a case-sensitive
        /// ordinal substring, unlike the other lookups here, which ignore case. "Eth" matches
        /// "Eth0" but not "eth0".
        /// </summary>
        public virtual Enumeration GetEntitiesLike(string path, string name, string valueSubString) {

            Enumeration all = GetEntities(path);
            XMLEntity e;
            string val;
            Vector returnedEntities = new Vector();

            while (all.hasMoreElements()) {
                e = (XMLEntity) all.nextElement();
                val = e.GetAttribute(name);
                if ((val != null) && (val.IndexOf(valueSubString, StringComparison.Ordinal) != -1))
                    returnedEntities.addElement(e);
            }
            return returnedEntities.elements();
        }


        // get a particular entity by name, like "MiBrowser" etc
        public virtual XMLEntity GetEntity(string entityName) {

            // Returns the first direct child whose name matches regardless of case. The argument
            // is not sanitized, so "Mi Browser" will not find a child stored as Mi_Browser.
            Enumeration e = entities.elements();

            while (e.hasMoreElements()) {
                XMLEntity tmp = (XMLEntity) e.nextElement();
                if (entityName.Equals(tmp.name, StringComparison.OrdinalIgnoreCase)) return tmp;
            }
            return null;
        }

        public virtual XMLEntity GetEntity(string name, string value) {

            // Searches direct children only and returns the first whose attribute name equals
            // value regardless of case, or null.
            Enumeration all = GetEntities();
            XMLEntity e;
            string thisVal;

            while (all.hasMoreElements()) {
                e = (XMLEntity) all.nextElement();

                thisVal = e.GetAttribute(name);

                if ( (thisVal != null)&&(thisVal.Equals(value, StringComparison.OrdinalIgnoreCase)) )
                    return e;
            }

            return null;
        }

        // Get the XML name of this entity.
        public virtual string GetName() { return name; }

        public virtual int GetNumAttributes() { return attributes.size(); }

        public virtual int GetNumEntities() { return entities.size(); }

        public virtual XMLEntity GetParent() { return parent;}

        // search up the tree for this name, return it
        public virtual XMLEntity GetParent(string name) {

            // Starts at the parent, so this entity is never returned even when its own name
            // matches; the search stops after the entity that has no parent.
            XMLEntity tmp = parent;
            while (tmp != null) {
                if (name.Equals(tmp.name, StringComparison.OrdinalIgnoreCase))
                    return tmp;

                tmp = tmp.parent;
            }

            return null;
        }

        // search up the tree for this entity name, return its attribute
        public virtual string GetParentAttribute(string parentName, string attributeName) {

            // Null when no ancestor has that name, otherwise that ancestor's attribute value, or
            // null if it lacks one.
            XMLEntity tmp = GetParent(parentName);
            if (tmp == null) return null;

            return tmp.GetAttribute(attributeName);
        }

        public virtual int GetReturnCode() { return retcode; }

        public virtual bool IsInteresting() {return isInteresting;}

        /*
         *  If you just call Print without args, it prints to stdout.
         *  I didn't want to just change Print(PrintStream), because
         *  that was the old call, and the new call is PrintWriter.
         */
        public virtual void Print(PrintWriter @out) {

            // Writes the opening tag at the current indent, then the attributes and children one
            // level deeper, then the closing tag back at the original indent. With default
            // separators, entity a with attribute k=v prints <a>, then a tab and <k>v</k>, then
            // </a>. An interesting entity shows its reason in quotes after the opening tag.
            XMLEntity me = this;
            if (tab == null) tab = "";

            if (isInteresting)
                @out.println(tab + PRNT_LT + name + PRNT_GT + " \"" + reason + "\"");
            else
                @out.println(tab + PRNT_LT + name + PRNT_GT);

            me.printAttributes(@out);
            me.printEntities(@out);

            // Removes the tab that printAttributes added, so the closing tag lines up with the
            // opening one.
            if (tab.Length > 0)
                tab = tab.Substring(0, tab.Length - 1);

            @out.println(tab + PRNT_LT + "/" + name + PRNT_GT);

        }

        public virtual void Print() {
            Print(Engine.@out);
        }

        /// <summary>
        /// MapError's helpers call this with an error string and also set a return code.
        /// </summary>
        public virtual void SetInteresting(string _reason) {
            reason = _reason;
            isInteresting = true;
        }

        public virtual string GetInterestingMessage() {
            return getInterestingMessage();
        }

        /// <summary>
        /// Returns null unless the entity is marked interesting, even if reason was assigned
        /// directly.
        /// </summary>
        public virtual string getInterestingMessage() {
            if (!isInteresting) return null;
            return reason;
        }

        // SetName & getName are used internally.  Allowing them to be
        // set by the user may break the interface.

        public virtual void SetName(string _name) {
            // Sanitizes the name as the constructor does, so "eth 0" is stored as eth_0.
            name = XMLEntity.changeInvalidChars(_name);
        }

        public virtual void SetReturnCode(int ret) { retcode = ret; }

        /// <summary>
        /// Clears this entity and, when includeChildren is set, every interesting descendant at any
        /// depth that GetInterestingEntities finds.
        /// </summary>
        public virtual void SetUnInteresting(bool includeChildren) {
            reason = null;
            isInteresting = false;
            if (!includeChildren) return;
            Enumeration e = GetInterestingEntities();
            XMLEntity tmp;
            while (e.hasMoreElements()) {
                tmp = (XMLEntity) e.nextElement();
                tmp.reason = null;
                tmp.isInteresting = false;
            }
        }

        /// <summary>
        /// Collects the interesting descendants depth-first, each before its own children; this
        /// entity itself is never included.
        /// </summary>
        public virtual Enumeration GetInterestingEntities() {

            Vector allEntities = new Vector();

            traverseEntity(this, allEntities);

            return allEntities.elements();
        }


        /// <summary>
        /// Sends each attribute to the frame as a name/value item, in stored order.
        /// </summary>
        private void logAttributes(MetaFrame mf) {
            Enumeration e = attributes.elements();
            XMLAttribute tmp;
            while (e.hasMoreElements()) {
                tmp = (XMLAttribute) e.nextElement();
                mf.AddItem(tmp.name, tmp.value);
            }
        }

        /// <summary>
        /// If this entity has attribute name, its value goes to the frame labelled by the value of
        /// this entity's tag attribute, or by name when that is absent. With tag "label",
        /// label=Port1 and speed=100, asking for speed adds the item Port1 with 100.
        /// </summary>
        private void logAttribute(string name, string tag, MetaFrame mf) {

            string attribute = null;
            if (tag != null)
                attribute = GetAttribute(tag);

            string theValue  = GetAttribute(name);

            if (theValue != null)
                if (attribute != null)
                    mf.AddItem(attribute, theValue);
                else
                    mf.AddItem(name, theValue);
        }


        /// <summary>
        /// Applies logAttribute to the direct children only, and does nothing when name or tag is
        /// null.
        /// </summary>
        public virtual void logAllAttributes(string name, string tag, MetaFrame mf) {

            if (name == null || tag == null) return;

            Enumeration e = entities.elements();
            XMLEntity tmp;
            while (e.hasMoreElements()) {
                tmp = (XMLEntity) e.nextElement();
                tmp.logAttribute(name, tag, mf);
            }
        }


        /// <summary>
        /// Uses the same selection as logAllAttributes but stores the items as attributes of xml.
        /// Because AddAttribute overwrites existing keys, children sharing a label leave only the
        /// last value.
        /// </summary>
        public virtual void GetAllAttributes(string name, string tag, XMLEntity xml) {

            if (name == null || tag == null) return;

            Enumeration e = entities.elements();
            XMLEntity tmp;
            while (e.hasMoreElements()) {
                tmp = (XMLEntity) e.nextElement();
                tmp.GetNamedAttribute(name, tag, xml);
            }
        }

        private void GetNamedAttribute(string name, string tag, XMLEntity xml) {

            string attribute = null;
            if (tag != null)
                attribute = GetAttribute(tag);

            string theValue  = GetAttribute(name);

            if (theValue != null)
                if (attribute != null)
                    xml.AddAttribute(attribute, (object)theValue);
                else
                    xml.AddAttribute(name, (object)theValue);
        }

        private void logEntities(MetaFrame mf) {
            Enumeration e = entities.elements();
            XMLEntity tmp;
            while (e.hasMoreElements()) {
                tmp = (XMLEntity) e.nextElement();
                tmp.log(mf);
            }
        }

        /// <summary>
        /// An interesting entity starts with its reason; otherwise an external reference starts
        /// with an isExternalReference=YES marker, and anything else starts plainly. Attributes and
        /// children follow recursively before EndEntity. Interest takes precedence, so an
        /// interesting external reference gets no marker.
        /// </summary>
        public virtual void log(MetaFrame mf) {

            XMLEntity me = this;

            if (isInteresting)
                mf.StartInterestingEntity(name, reason);
            else if (isExternalReference)
                mf.StartAttributeEntity(name, "isExternalReference", "YES");
            else
                mf.StartEntity(name);

            me.logAttributes(mf);
            me.logEntities(mf);

            mf.EndEntity();
        }

        private void printAttributes(PrintWriter @out) {

            Enumeration e = attributes.elements();
            XMLAttribute tmp;

            // Raising the indent here, even when there are no attributes, is what puts both the
            // attributes and the children printed afterwards one tab deeper than their parent.
            tab = tab + "\t";
            while (e.hasMoreElements()) {
                tmp = (XMLAttribute) e.nextElement();
                // Each attribute is written as a nested element holding its value exactly as
                // stored.
                @out.println(tab + PRNT_LT + tmp.name + PRNT_GT + tmp.value +
                             PRNT_LT + "/" + tmp.name + PRNT_GT);
            }
        }

        private void printEntities(PrintWriter @out) {

            Enumeration e = entities.elements();
            XMLEntity tmp;
            while (e.hasMoreElements()) {
                tmp = (XMLEntity) e.nextElement();
                tmp.Print(@out);
            }
        }

        /// <summary>
        /// Turns a string into a name fit for an element. It truncates to ENTITY_NAME_MAXLEN, maps
        /// &amp;, &lt; and &gt; to '-' and spaces and many punctuation marks to '_', then adds a
        /// leading '_' if the first character is a digit. Example: "10 Gb/s (eth0)" becomes
        /// "_10_Gb_s__eth0_". Because '/' is replaced, stored names never contain the path
        /// separator.
        /// </summary>
        public static string changeInvalidChars(string data)
        {
            if (data == null) return null;

            // truncate first
            string newData = data;

            // Truncation runs before the digit prefix is added, so a result can be 65 characters
            // long.
            if (newData.Length > ENTITY_NAME_MAXLEN) {
                newData = newData.Substring(0, ENTITY_NAME_MAXLEN);
            }

            newData = newData.Replace('&', '-');
            newData = newData.Replace('!', '_');
            newData = newData.Replace('<', '-');
            newData = newData.Replace('>', '-');
            newData = newData.Replace(' ', '_');
            newData = newData.Replace('(', '_');
            newData = newData.Replace(')', '_');
            newData = newData.Replace('/', '_');
            newData = newData.Replace('~', '_');
            newData = newData.Replace(':', '_');
            newData = newData.Replace('\'', '_');
            newData = newData.Replace('\\', '_');
            newData = newData.Replace(',', '_');
            newData = newData.Replace('$', '_');
            newData = newData.Replace('#', '_');
            newData = newData.Replace('{', '_');
            newData = newData.Replace('}', '_');
            newData = newData.Replace('"', '_');
            newData = newData.Replace('%', '_');
            newData = newData.Replace('*', '_');
            newData = newData.Replace('`', '_');
            newData = newData.Replace('?', '_');
            newData = newData.Replace('/', '_');
            newData = newData.Replace('[', '_');
            newData = newData.Replace(']', '_');
            newData = newData.Replace('@', '_');
            newData = newData.Replace('^', '_');
            newData = newData.Replace('|', '_');
            newData = newData.Replace('+', '_');

            // if it starts with a digit, preceed it w/ _
            if ((newData.Length > 0) && (char.IsDigit(newData[0])))
                newData = "_" + newData;

            // if the last character is ']', put a space
            // afterwards.  this is hopefully not going to
            // be necessary all the time. (HP snmp)
            if ((newData.Length > 0) && (newData[newData.Length - 1] == ']'))
                newData = newData + " ";

            return newData;
        }

        /// <summary>
        /// Depth-first walk that builds each child's slash-joined path from the starting entity and
        /// adds the child when that path equals path, ignoring case. A matching child is not
        /// searched further, while children that do not match are searched at any depth.
        /// </summary>
        private static void traverseEntity(string path, XMLEntity start,
                                           string tmpPath, Vector results) {
            Enumeration e = start.entities.elements();
            while (e.hasMoreElements()) {
                XMLEntity tmp = (XMLEntity) e.nextElement();
                string prefix = tmpPath;
                // For path "jsp/log", a jsp child gives "jsp"; recursion continues with "jsp/",
                // and its log child gives "jsp/log", which matches.
                tmpPath = tmpPath + tmp.name;

                if (!path.Equals(tmpPath, StringComparison.OrdinalIgnoreCase)) {
                    tmpPath =  tmpPath + "/";
                    traverseEntity(path, tmp, tmpPath, results);
                    // Restoring prefix after each child lets every sibling build its path from the
                    // same parent prefix.
                    tmpPath = prefix;
                }
                else {
                    results.addElement(tmp);
                    tmpPath = prefix;
                }
            }
        }

        /// <summary>
        /// Adds each interesting descendant and always continues into its children, whether or not
        /// it is interesting itself.
        /// </summary>
        private static void traverseEntity(XMLEntity start, Vector results) {
            Enumeration e = start.entities.elements();
            while (e.hasMoreElements()) {
                XMLEntity tmp = (XMLEntity) e.nextElement();

                if (tmp.isInteresting)
                    results.addElement(tmp);

                traverseEntity(tmp, results);
            }
        }

    }
}
