/*
 * Declares an assembly-level attribute, allowed several times, whose constructor takes one
 * namespace string.
 */
using System;

namespace vc.cppcli.attributes.aa
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string ns)
		{
		}
	}
}
