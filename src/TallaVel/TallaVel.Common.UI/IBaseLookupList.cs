/*
 * Contract for lookup-list pages, implemented by BaseLookupList, covering session data-control
 * access, list binding, and the grid, checkbox and button handlers a page wires up.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TallaVel.Common.Base;

namespace TallaVel.Common.UI
{
    public interface IBaseLookupList
    {
        bool IsProperDataControl(IDataControl cDataControl);
        IDataControl GetDataControlFromSession();
        IDataControl GetDataControl(BaseBO BO);
        void ResetUIDefaultSession();
        void BindList();

        void Page_Load(object sender, EventArgs e);
        /// <summary>
        /// Row creation is where each checkbox receives the row index that both checkbox handlers
        /// depend on.
        /// </summary>
        void ugrv_list_RowCreated(object sender, GridViewRowEventArgs e);
        void ugrv_list_PageIndexChanging(object sender, GridViewPageEventArgs e);
        void ubtn_Back_Click(object sender, ImageClickEventArgs e);
        void ubtn_Save_Click(object sender, ImageClickEventArgs e);
        void ubtn_Find_Click(object sender, ImageClickEventArgs e);
        void uchk_SelectAll_CheckedChanged(object sender, EventArgs e);
        void uchk_Select_CheckedChanged(object sender, EventArgs e);
    }
}
