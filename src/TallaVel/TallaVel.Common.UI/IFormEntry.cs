/*
 * Declares what an entry-form page exposes: JavaScript and UI setup, separate add and edit setup,
 * accessors for its data control, form properties and base form, and load, back and save handlers.
 */
using System;
using System.Web.UI.WebControls;

using TallaVel.Common.Base;
using TallaVel.Common.Lib;

namespace TallaVel.Common.UI
{
    public interface IFormEntry
    {
    	void InitJS();
		
		void InitPreUI ();
		
		void InitPostUI();
		
		void InitUIAdd();

		void InitUIEdit();

        IDataControl GetDataControlForAddSingleton();
        FormEntryProperties GetFormEntryPropertiesSingleton();
        IBaseFormEntry GetBasePageSingleton();

		void Page_Load(object sender, EventArgs e);

		void ubtn_Back_Click(
			object sender, System.Web.UI.ImageClickEventArgs e);
		
		void ubtn_Save_Click(
			object sender, System.Web.UI.ImageClickEventArgs e);
    }
}
