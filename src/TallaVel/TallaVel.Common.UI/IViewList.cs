/*
 * Exposes a view-list page's data control, base page and list, form and filter grids, plus a find
 * handler and title-link setup.
 */
using System.Web.UI.WebControls;

using TallaVel.Common.Base;

namespace TallaVel.Common.UI
{
    public interface IViewList
    {
        #region INIT

		IDataControl GetDataControl();
		
		IBaseViewList GetBasePage();
		
		GridView GetGrvList();
		
		GridView GetGrvForm();
		
		GridView GetGrvFilter ();
		
		#endregion
		
		#region EVENTS
		
		void ubtn_Find_Click(
			        object sender, System.Web.UI.ImageClickEventArgs args);
			
		void SetTitleLinks(IBaseViewList basepage, int pos);
		
		#endregion
	}
}
