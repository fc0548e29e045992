/*
 * Declares what a lookup-list page exposes to shared code: setup steps, data controls, lookup
 * properties, the base lookup object, the page and its list grid. It also declares the page's
 * load, paging, back, save, find and checkbox handlers.
 */
using System;
using System.Web.UI.WebControls;

using TallaVel.Common.Base;
using TallaVel.Common.Lib;

namespace TallaVel.Common.UI
{
    public interface ILookupList
    {
        #region INIT
		
		void InitPreUI ();
		
		void InitPostUI();
		
		void InitJS();
        
        /// <summary>
        /// Three data-control accessors: one for viewing, one for adding and one plain. The
        /// interface does not say how they differ.
        /// </summary>
        IDataControl GetDataControlForViewSingleton();

        IDataControl GetDataControlForAddSingleton();

        IDataControl GetDataControl();

        LookupListProperties GetLookupListPropertiesSingleton();

        IBaseLookupList GetBasePageSingleton();

		System.Web.UI.Page GetPage ();
		
		GridView GetGrvList ();
		
		#endregion
		
		#region EVENTS
		
		/// <summary>
		/// Unlike IBaseViewList's handlers, these event methods return void.
		/// </summary>
		void Page_Load(object sender, EventArgs e);
		
		void ugrv_list_RowCreated (object sender, 
					  GridViewRowEventArgs e);

		void ugrv_list_PageIndexChanging(object sender, GridViewPageEventArgs e);
		
		void ubtn_Back_Click(object sender, System.Web.UI.ImageClickEventArgs e);
		
		void ubtn_Save_Click(
			        object sender, System.Web.UI.ImageClickEventArgs e);
			
		void ubtn_Find_Click(
					object sender, System.Web.UI.ImageClickEventArgs e);
		
		void uchk_SelectAll_CheckedChanged(
					   object sender, System.EventArgs e);
		
		void uchk_Select_CheckedChanged(
					   object sender, System.EventArgs e);
			
    	#endregion	
    }
}
