/*
 * Declares what a list page's base logic must offer: its view-list settings, drawing and binding
 * the entry form and filter, binding and exporting the list, and handling grid and button events.
 * Nearly every member returns an Exception instead of void, so the caller gets it back as a value.
 * Several handlers also take a ModalPopupProperties or a title Label, which the caller passes in
 * from its own page.
 */
using System;
using System.Web.UI.WebControls;
using AtlasControlToolkit;

namespace TallaVel.Common.UI
{
    public interface IBaseViewList
    {
		#region INIT

		ViewListProperties GetViewListProperties();
	
		#endregion
		
		#region FORM
		
		void SetModePage();
	
		void RequestDrawForm(GridView ugrv);
	
		Exception BindDataFormEntry(GridView ugrv, int mode);
	
		/// <summary>
		/// Takes a grid, a panel and an integer n, so the caller chooses which filter panel is
		/// loaded.
		/// </summary>
		Exception LoadFilter(GridView ugrv, Panel upnl, int n);
	
		#endregion
		
		#region LIST

		Exception Export();

		Exception BindList(bool selected, bool force);
		
		/// <summary>
		/// Same as the overload above, but without the force flag.
		/// </summary>
		Exception BindList(bool selected);
		
		void DrawList (GridView ugrv);
		
		#endregion

		#region EVENTS

		#region LIST EVENTS
			
		Exception ugrv_list_RowCommand(
			object sender, GridViewCommandEventArgs e, ModalPopupProperties Mpp, Label ulbl_Judul);
		
		Exception ugrv_list_RowCreated (
		 object sender, GridViewRowEventArgs e);
		 
		 #endregion
		 
		 #region SHARED EVENTS
		 
 		Exception ugrv_list_PageIndexChanging(
			object sender, GridViewPageEventArgs e);
		
		Exception ugrv_list_RowEditing(
			object sender, GridViewEditEventArgs e);
		
		Exception ugrv_list_RowUpdating(
			object sender, GridViewUpdateEventArgs e);
		
		Exception ugrv_list_RowCancelingEdit(
			object sender, GridViewCancelEditEventArgs e);
		
		Exception ubtn_Print_Click(
			object sender, System.Web.UI.ImageClickEventArgs e);

		Exception ubtn_Add_Click(
			object sender, System.Web.UI.ImageClickEventArgs e);
		
		/// <summary>
		/// Overload of the two-argument ubtn_Add_Click that also receives the popup settings and
		/// the title label.
		/// </summary>
		Exception ubtn_Add_Click(
			object sender, System.Web.UI.ImageClickEventArgs e, 
			ModalPopupProperties Mpp, Label ulbl_Judul);
		
		Exception ubtn_Cancel_Click(
			object sender, System.Web.UI.ImageClickEventArgs e,
			ModalPopupProperties Mpp);
		
		Exception ubtn_Delete_Click(
			object sender, System.Web.UI.ImageClickEventArgs e);

		Exception ubtn_Save_Click(
			object sender, System.Web.UI.ImageClickEventArgs e, 
			Label ulbl_Judul, ModalPopupProperties Mpp);

		Exception ubtn_Find_Click(
			object sender, System.Web.UI.ImageClickEventArgs e);

		#endregion
		
		#region FORM EVENTS
		
		/// <summary>
		/// These handlers are for the form grid, while the list grid's handlers are above.
		/// </summary>
		Exception ugrv_form_RowCreated (
			object sender, GridViewRowEventArgs e);
		
		Exception ugrv_form_PageIndexChanging(
			object sender, GridViewPageEventArgs e);

		#endregion
		
		#endregion
	}
}
