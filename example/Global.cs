using System;
using System.Collections;
using TallaVel.Common.Base;

namespace Example
{
    //Mengisi session baru dengan yang dibaca oleh library.
    public class Global : System.Web.HttpApplication
    {
        protected void Session_Start(object sender, EventArgs e)
        {
            Session["Timer"] = new ArrayList();
            Session[ConstantApp.SESSION_ERROR_CLASS] = new RekeningControl();
        }
    }
}
