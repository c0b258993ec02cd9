namespace com.peltevik.api
{
    /**
     * Subclass this interface to create extensions on API Server.
     **/
    public interface ApiExtensionInterface
    {
        /// <summary>
        /// Every extension must supply both a name and an author string.
        /// </summary>
        string getExtensionName();
        string getExtensionAuthor();
    } //ApiExtensionInterface
}
