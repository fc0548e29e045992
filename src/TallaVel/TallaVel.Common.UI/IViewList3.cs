/*
 * Adds a third data control, base page, list grid and form grid on top of IViewList2's two sets.
 */
using System.Web.UI.WebControls;

using TallaVel.Common.Base;
namespace TallaVel.Common.UI
{
    public interface IViewList3: IViewList2
    {
		#region INIT

		IDataControl GetDataControl3();
		
		IBaseViewList GetBasePage3();
		
		GridView GetGrvList3();
		
		GridView GetGrvForm3();
		
		#endregion
	}
}
