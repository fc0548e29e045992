using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Example;
using TallaVel.Common.UI;

namespace TallaVel.Common.UI.Tests
{
    //Halaman list contoh dengan kontrol yang biasanya dibuat dari markup .aspx-nya.
    public class RekeningTestPage : RekeningPage
    {
        public RekeningTestPage()
        {
            ugrv_filter = new GridView { ID = "ugrv_filter", AutoGenerateColumns = false };
            ugrv_form = new GridView { ID = "ugrv_form", AutoGenerateColumns = false };
            ugrv_list = new GridView { ID = "ugrv_list", AutoGenerateColumns = false, AllowPaging = true, PageSize = 5 };
            ugrv_list.RowCreated += ugrv_list_RowCreated;
            upnl_filter = new Panel();
            upnl_form = new Panel { Visible = false };
            ulbl_Judul = new Label();
            ulbl_Message = new Label();
            ulbl_Title = new Label();
            ubtn_Back = new ImageButton();
            ubtn_Add = new ImageButton();
            ubtn_Find = new ImageButton();
            ubtn_Print = new ImageButton();
            uhl_Export = new HyperLink();
            foreach (GridView ugrv in new GridView[] { ugrv_filter, ugrv_form, ugrv_list })
            {
                Controls.Add(ugrv);
                ugrv_Init(ugrv, EventArgs.Empty);
            }
        }

        public GridView List { get { return ugrv_list; } }
        public GridView Filter { get { return ugrv_filter; } }
        public GridView Form { get { return ugrv_form; } }
        public Panel FormPanel { get { return upnl_form; } }
        public string Message { get { return ulbl_Message.Text; } }
        public string Judul { get { return ulbl_Judul.Text; } }
        public Control[] Buttons { get { return new Control[] { ubtn_Back, ubtn_Add, ubtn_Find, ubtn_Print }; } }
        public HyperLink ExportLink { get { return uhl_Export; } }
        public BaseViewList BasePage { get { return basePage; } }
        public RekeningControl Dc { get { return (RekeningControl)basePage.dc; } }

        public void Load()
        {
            OnInit(EventArgs.Empty);
            Page_Load(this, EventArgs.Empty);
        }

        //yang dilakukan Page_Load pada postback.
        public void Postback()
        {
            basePage.RequestDrawForm(ugrv_filter);
        }

        public Control FormControl(GridView ugrv, int row, string id)
        {
            return ugrv.Rows[row].Cells[1].FindControl(id);
        }
    }
}
