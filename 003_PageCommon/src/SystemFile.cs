using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace PageCommon
{
    /// <summary>
    /// Has no members beyond an empty parameterless constructor.
    /// </summary>
    public class SystemFile
    {
        public SystemFile()
        {
        }
    }
}
