/*
 * Queues a browser alert for the page; repeat calls in one request are dropped, since the key is
 * fixed.
 */
using System;
using System.Web;
using System.Web.UI;

namespace ZoomLa.Common
{
    public class Fun
    {
        public static void MessBox(string message, Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "MessBox", "alert(" + HttpUtility.JavaScriptStringEncode(message, true) + ");", true);
        }
    }
}
