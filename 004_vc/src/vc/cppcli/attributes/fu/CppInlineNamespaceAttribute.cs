/*
 * Declares an assembly-level attribute that may be repeated and whose constructor takes one
 * namespace string.
 */
using System;

namespace vc.cppcli.attributes.fu
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string ns)
		{
		}
	}
}
