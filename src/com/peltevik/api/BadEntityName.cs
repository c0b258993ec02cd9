/*
 * An exception subclass with no message, cause or fields of its own.
 */
using System;
using java.lang;

namespace com.peltevik.api{
	public class BadEntityName: java.lang.Exception {
		public BadEntityName ()
		{
		}
	}
}
