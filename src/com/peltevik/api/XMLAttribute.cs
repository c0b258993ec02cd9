/*
 * Mutable string name/value pair that XMLEntity stores and updates in place.
 */
namespace com.peltevik.api
{
    public class XMLAttribute
    {
        public string name;
        public string value;

        public XMLAttribute(string _name, string _value) {
            name = _name;
            value = _value;
        }

    }
}
