using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TallaVel.Common.UI;

namespace Example
{
    //Halaman satu rekening (ModePage 31): form filter berisi rekening, tombol tampil menurut Mode data control.
    public class RekeningDetilPage : RekeningPage
    {
        public ImageButton ubtn_Add0, ubtn_Edit0, ubtn_Back0, ubtn_Save, ubtn_Delete;

        protected override BaseViewList CreateBasePage()
        {
            BaseViewList page = new BaseViewList();
            page.dc = new RekeningControl(31);
            return page;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            basePage.Ctrls = new Control[] { null, ubtn_Back, ubtn_Add, ubtn_Find, ubtn_Print,
                ubtn_Add0, ubtn_Edit0, ubtn_Save, ubtn_Delete, ubtn_Back0, upnl_filter, ulbl_Title };
        }

        //ubtn_Add0 menambah, ubtn_Edit0 beralih ke ubah, ubtn_Back0 mengosongkan form untuk rekening baru.
        public void ubtn_Mode_Click(object sender, ImageClickEventArgs e)
        {
            Show(basePage.ubtn_Add_Click(sender, e));
        }
    }
}
