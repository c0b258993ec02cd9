/*
 * An exception subclass with no message, cause or fields of its own.
 */
using System;
using java.lang;

namespace com.peltevik.api {
	public class BadAttributeName: java.lang.Exception {
		public BadAttributeName ()
		{
		}
	}
}
