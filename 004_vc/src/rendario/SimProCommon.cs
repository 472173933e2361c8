/*
 * Holds one static object array, PanelPtrs, shared across the process.
 */
using System;

namespace rendario
{
    internal class SimProCommon
    {
        public static Object[] PanelPtrs;
    }
}
