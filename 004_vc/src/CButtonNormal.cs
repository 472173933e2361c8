/*
 * Defines a label that sizes itself to its text and aligns it middle-left. If setting either
 * property throws, the finally block disposes the half-built control.
 */
using System.Drawing;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PageCommon;

internal class CButtonNormal : Label
{
    public CButtonNormal()
    {
        bool flag = false;
        try
        {
            AutoSize = true;
            base.TextAlign = ContentAlignment.MiddleLeft;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                Dispose(disposing: true);
            }
        }
    }
}
