/*
 * Adds a second data control, base page, list grid and form grid to IViewList, with no second
 * filter grid.
 */
using System.Web.UI.WebControls;

using TallaVel.Common.Base;
namespace TallaVel.Common.UI
{
    public interface IViewList2: IViewList
    {
		#region INIT

        IDataControl GetDataControl2();

        IBaseViewList GetBasePage2();

		GridView GetGrvList2();
		
		GridView GetGrvForm2();
		
		#endregion
	}
}
