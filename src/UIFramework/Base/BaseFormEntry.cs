using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TallaVel.Common.Base;
using eWorld.UI;
using eWorld.UI.Compatibility;

namespace TallaVel.Common.UI
{
    public interface IBaseFormEntry
    {
        void Page_Load(object sender, EventArgs e);
        bool IsProperDataControl(IDataControl cDataControl);
        IDataControl GetDataControl();
        IDataControl GetDataControlFromSession();
        IDataControl GetDataControl(BaseBO BO);
        void LoadForm();

        void SaveData();
        void ubtn_Back_Click(object sender, ImageClickEventArgs e);
        void ubtn_Save_Click(object sender, ImageClickEventArgs e);
    }
}
