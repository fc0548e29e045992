/*
 * Extends IBaseViewList with lookup handlers: two checkbox changes and a lookup search button,
 * each returning an Exception.
 */
using System;
using System.Web.UI.WebControls;

namespace TallaVel.Common.UI
{
    public interface IBaseViewListLookup: IBaseViewList
    {
	    Exception uchk_Pilih_CheckedChanged(
			        object sender, EventArgs e);
			
		Exception uchk_HPilih_CheckedChanged(
		            object sender, EventArgs e);
		
		Exception ubtn_FindLookup_Click(
			        object sender, System.Web.UI.ImageClickEventArgs e);

	}
}
