/*
 * Declares a repeatable assembly-level attribute whose constructor ignores its string argument.
 */
using System;

namespace vc.cppcli.attributes.fj
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}
