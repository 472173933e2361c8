/*
 * Declares an internal assembly-level attribute that may appear several times; its constructor
 * takes one string and discards it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Diagnostics.Tracing;

namespace vc.cppcli.attributes.cd
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}
