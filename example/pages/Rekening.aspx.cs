/*
 * Account list page that keeps one BaseViewList in session per page type and rewires its grids,
 * panels and buttons to it on every Init. Grid Init events add columns from the data control,
 * Page_Load binds the list on first load, and each event handler delegates to the base page. Each
 * handler shows the returned Exception's message as status, and null clears it. Subclasses change
 * the base page and data control through CreateBasePage.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AtlasControlToolkit;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace Example
{
    //Halaman list di atas BaseViewList: list, cari, paging, form modal, hapus, edit di grid, export, footer, anak/saudara.
    public class RekeningPage : Page, IViewList
    {
        public GridView ugrv_list, ugrv_filter, ugrv_form;
        public Panel upnl_filter, upnl_form;
        public Label ulbl_Judul, ulbl_Message, ulbl_Title;
        public ImageButton ubtn_Back, ubtn_Add, ubtn_Find, ubtn_Print;
        public HyperLink uhl_Export;
        public BaseViewList basePage;
        //handler dipanggil lewat interface: BaseViewListLookup dan BaseViewListTreeLookup memakai versinya sendiri.
        protected IBaseViewList handlers
        {
            get { return basePage; }
        }

        /// <summary>
        /// Wraps the form panel as a modal popup; it is recreated on every Init.
        /// </summary>
        protected ModalPopupProperties Mpp;

        protected virtual BaseViewList CreateBasePage()
        {
            BaseViewList page = new BaseViewList();
            page.dc = new RekeningControl();
            return page;
        }

        //grid diberi kolomnya saat Init-nya sendiri, sebelum ViewState grid dilacak.
        public void ugrv_Init(object sender, EventArgs e)
        {
            GridView ugrv = (GridView)sender;
            // The list grid gets columns from the data control; the filter and form grids both get
            // the caption-and-editor layout.
            if (ugrv.ID == "ugrv_list")
                Templates.ListColumns(ugrv, Base().dc);
            else
                Templates.FormColumns(ugrv);
        }

        protected BaseViewList Base()
        {
            // The runtime type name separates subclasses in session; e.g. AnggaranPage and
            // AnggaranTreePage each keep their own base page.
            string key = GetType().Name;
            // Uses the field, then the session copy, then a new base page, in that order.
            basePage = basePage ?? (BaseViewList)Session[key] ?? CreateBasePage();
            Session[key] = basePage;
            return basePage;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Controls are new objects on each request, so the page and grid references are
            // reassigned every time.
            Base().ThePage = this;
            basePage.Position = BaseViewList.POSITION_LIST;
            basePage.ugrv_list = ugrv_list;
            basePage.ugrv_filter = ugrv_filter;
            basePage.ugrv_form = ugrv_form;
            basePage.upnl_filter = upnl_filter;
            // RekeningDetilPage replaces this array with a longer one after calling base.OnInit.
            basePage.Ctrls = new Control[] { null, ubtn_Back, ubtn_Add, ubtn_Find, ubtn_Print };
            Mpp = new ModalPopupProperties(upnl_form);
        }

        public void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // ModePage 31 gives Mode 1, anything else gives Mode 0; e.g. RekeningControl(31)
                // on RekeningDetilPage gives 1.
                basePage.dc.Mode = basePage.GetViewListProperties().ModePage == 31 ? 1 : 0;
                basePage.SetModePage();
                basePage.LoadFilter(ugrv_filter, upnl_filter, BaseViewList.FILTER);
                Show(basePage.BindList(false, true));
            }
            else
            {
                // On postback the list is not rebound here; the filter grid's form is requested
                // again.
                basePage.RequestDrawForm(ugrv_filter);
            }
        }

        protected void Show(Exception ex)
        {
            ulbl_Message.Text = ex == null ? "" : ex.Message;
        }

        //setelah simpan/hapus list diambil ulang; pesan simpan tetap yang ditampilkan.
        protected void Refresh(Exception ex)
        {
            // Rebinds the list first, then shows the result of the save or delete.
            basePage.BindList(true, true);
            Show(ex);
        }

        #region IViewList
        public IDataControl GetDataControl() { return basePage.dc; }
        public IBaseViewList GetBasePage() { return basePage; }
        public GridView GetGrvList() { return ugrv_list; }
        public GridView GetGrvForm() { return ugrv_form; }
        public GridView GetGrvFilter() { return ugrv_filter; }
        public void SetTitleLinks(IBaseViewList basepage, int pos) { }

        public void ubtn_Find_Click(object sender, ImageClickEventArgs args)
        {
            Show(basePage.ubtn_Find_Click(sender, args));
        }
        #endregion

        #region Events
        public void ubtn_Add_Click(object sender, ImageClickEventArgs e)
        {
            Show(handlers.ubtn_Add_Click(sender, e, Mpp, ulbl_Judul));
        }

        public void ubtn_Save_Click(object sender, ImageClickEventArgs e)
        {
            Refresh(handlers.ubtn_Save_Click(sender, e, ulbl_Judul, Mpp));
        }

        public void ubtn_Cancel_Click(object sender, ImageClickEventArgs e)
        {
            Show(basePage.ubtn_Cancel_Click(sender, e, Mpp));
        }

        public void ubtn_Delete_Click(object sender, ImageClickEventArgs e)
        {
            Exception ex = basePage.ubtn_Delete_Click(sender, e);
            // A successful delete returns null, so a success message is shown in its place.
            Refresh(ex ?? new Exception("Hapus data berhasil!"));
        }

        public void ubtn_Export_Click(object sender, ImageClickEventArgs e)
        {
            Exception ex = basePage.Export();
            // Export signals success through InnerException, and its Message is then used as the
            // link's URL under the text "Export selesai:".
            uhl_Export.Visible = ex.InnerException != null;
            uhl_Export.NavigateUrl = ex.Message;
            Show(ex.InnerException != null ? new Exception("Export selesai:") : ex);
        }

        public virtual void ugrv_list_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // GridView raises RowCommand for every command; only these four go to the base page,
            // and edit, update, cancel and paging use their own events.
            if (Array.IndexOf(new string[] { "Select", "AddChild", "AddNode", "Print" }, e.CommandName) > -1)
                Show(basePage.ugrv_list_RowCommand(sender, e, Mpp, ulbl_Judul));
        }

        public void ugrv_list_RowCreated(object sender, GridViewRowEventArgs e)
        {
            basePage.ugrv_list_RowCreated(sender, e);
        }

        public void ugrv_list_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Show(basePage.ugrv_list_PageIndexChanging(sender, e));
        }

        public void ugrv_list_RowEditing(object sender, GridViewEditEventArgs e)
        {
            Show(basePage.ugrv_list_RowEditing(sender, e));
        }

        public void ugrv_list_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // EditIndex is reset before updating, so the grid leaves edit mode when it is rebound.
            ugrv_list.EditIndex = -1;
            Show(basePage.ugrv_list_RowUpdating(sender, e));
        }

        public void ugrv_list_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            Show(basePage.ugrv_list_RowCancelingEdit(sender, e));
        }
        #endregion
    }
}
