using com.ms.vjsharp.cor;

using com.ms.lang;
using com.ms.vjsharp.lang;

namespace com.peltevik.api
{
	/**
	 * This is the API to access "regular expression utility" functions provided by the agent.<br>
	 *
	 * @version 1.0
	 * @since API 1.0
	 */
	public class RegexpApi : MapError
	{
		/**
		 * Constructor.
		 */
		public RegexpApi() : base()
		{
		}
	}

}
