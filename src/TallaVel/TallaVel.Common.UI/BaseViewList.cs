/*
 * Runs a list page with a filter grid, an entry form grid and a record list, all driven through
 * the dc property. DrawForm lays out the filter, lookup-filter and form grids from
 * HashTableofParameterRow tables, and GetRequest copies posted values from those grids back into
 * dc's properties. BindList fetches the list through dc, caches it in session under listrows1,
 * listrows2 or listrows3 according to Position, binds it to ugrv_list, and then styles it with
 * DrawList and totals it with ShowFooter. Most handlers return an Exception as a status message
 * whose inner message is a code: "1" for success, "-1", "-2" or "-3" for failure. ThePage, dc and
 * the grid and panel properties must be assigned before any handler runs, and the session must
 * already hold the entries this code reads.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AtlasControlToolkit;
using TallaVel.Common.Base;
using TallaVel.Common.Lib;
using eWorld.UI.Compatibility;

namespace TallaVel.Common.UI
{
	/// <summary>
	/// Serializable base page; every field except _ThePage travels with it when serialized, and
	/// concrete pages supply the grids, panels and dc before use.
	/// </summary>
	[Serializable]
	public class BaseViewList : System.Web.UI.Page, IBaseViewList
	{
		/// <summary>
		/// Position values choose the session slot for the cached list: 1 uses "listrows1", 2 uses
		/// "listrows2" and 3 uses "listrows3".
		/// </summary>
		public const int POSITION_LIST       = 1;
		public const int POSITION_LIST_DETIL = 2;
		public const int POSITION_LIST_DETIL_DETIL = 3;

		public const int EXPIRED_DURATION = 360; //hari.
		public const string FILE_SBT = @"~\log.sbt";

 
		/// <summary>
		/// Mode selectors for LoadFilter and BindDataFormEntry: FILTER reads dc.GetFilters, ENTRY
		/// reads dc.GetEntries and LOOKUP_FILTER reads dc.GetLookupFilters; any other value selects
		/// no parameter table.
		/// </summary>
		public const int LOOKUP_FILTER  = 3;
		public const int FILTER         = 1;
		public const int ENTRY          = 2;

		/// <summary>
		/// Only this field is excluded from serialization.
		/// </summary>
		[NonSerialized]
		protected Page                  _ThePage;                       
		protected GridView              _ugrv_list;                     
		protected GridView              _ugrv_filter;                   
		protected GridView              _ugrv_lookup_filter;            
		protected GridView              _ugrv_form;                     
		protected Panel                 _upnl_filter;                   
		protected Panel                 _upnl_lookup_filter;            
		protected Panel                 _upnl_form_detil;               

		/// <summary>
		/// Holds one of the POSITION_ constants; BindList uses it to pick the session key of its
		/// cached list.
		/// </summary>
		protected int 					_Position;                       
		/// <summary>
		/// Button and label array whose slots SetModePage shows or hides by index; slot 11, when
		/// present, must be a Label.
		/// </summary>
		protected Control[] 			_Ctrls;                         

        /// <summary>
        /// Static, so one result is shared by every instance in the application domain; BindList
        /// refuses to load data while it is false.
        /// </summary>
        private static bool Valid = true;

		protected IDataControl          _dc;                            

		public Page ThePage
		{
			get   {  return _ThePage;  }
			set   {  _ThePage = value; }
		}

		public IDataControl dc
		{
			get 
			{
				return _dc; 
			}
			set 
			{
				_dc = value;
			}
		}

		public GridView ugrv_list
		{
			get   {  return _ugrv_list;  }
			set   {  _ugrv_list = value; }
		}
		public GridView ugrv_filter
		{
			get   {  return this._ugrv_filter;  }
			set   {  this._ugrv_filter = value; }
		}
		public GridView ugrv_lookup_filter
		{
			get   {  return this._ugrv_lookup_filter;  }
			set   {  this._ugrv_lookup_filter = value; }
		}
		public GridView ugrv_form
		{
			get   {  return _ugrv_form;  }
			set   {  _ugrv_form = value; }
		}
		public Panel upnl_filter
		{
			get   {  return _upnl_filter;  }
			set   {  _upnl_filter = value; }
		}
		public Panel upnl_lookup_filter
		{
			get   {  return _upnl_lookup_filter;  }
			set   {  _upnl_lookup_filter = value; }
		}
		public Panel upnl_form_detil
		{
			get   {  return _upnl_form_detil;  }
			set   {  _upnl_form_detil = value; }
		}

		public int Position
		{
			get   {  return _Position;  }
			set   {  _Position = value; }
		}
		public Control[] Ctrls
		{
			get   {  return _Ctrls;  }
			set   {  _Ctrls = value; }
		}

		/// <summary>
		/// The shared Valid flag is set from the session's database name, and only when that name
		/// is present: it stays true if the name starts with one of the listed prefixes or equals
		/// the listed name, and becomes false otherwise.
		/// </summary>
		public BaseViewList():base()
		{

			string db = (string) Session[ConstantApp.SESSION_DB];
			if (db != null)
			{
				Valid = db.StartsWith("V@LID49") || db.StartsWith("TORTEVEX")
					|| db.StartsWith("HY") || db.Equals("ASPWebGen");
			}
		}

		/// <summary>
		/// Casts dc.GetProperties(), so dc must return a ViewListProperties object or an
		/// InvalidCastException is thrown.
		/// </summary>
		public ViewListProperties GetViewListProperties()
		{
			return (ViewListProperties) this.dc.GetProperties();
		}

		/// <summary>
		/// Sets button visibility from the ModePage number; it does nothing when Ctrls is null, and
		/// it needs at least five slots.
		/// </summary>
		public void SetModePage()
		{
			if (Ctrls == null)
				return;

			int ModePage = this.GetViewListProperties().ModePage;

			// Example: ModePage 23 is in both lists, so slot 1 is shown and slot 2 is shown if
			// dc.AllowAdd() is also true; ModePage 26 shows only slot 1.
			ArrayList ModePageBack     = new ArrayList(new int[] {26, 23, 22, 21});
			ArrayList ModePageDetail   = new ArrayList(new int[] {21, 27, 24, 23});

			Ctrls[1].Visible = (ModePageBack.Contains(ModePage));
			Ctrls[2].Visible = (ModePageDetail.Contains(ModePage)) && this.dc.AllowAdd();
			// Slot 3 is hidden only for ModePage 30 and 31; slot 4 is shown for ModePage 30 or
			// whenever ModePageReport is set.
			Ctrls[3].Visible = (ModePage != 30) && (ModePage != 31);
			Ctrls[4].Visible = (ModePage == 30) || (this.GetViewListProperties().ModePageReport);
			// ModePage 31 is the single-record page; the optional slots are filled in only when
			// the array is long enough, so shorter arrays skip them safely.
			if (ModePage == 31) //detil
			{
				// Slots 5 and 6 appear only in DataMode.New, slots 7 to 9 only in mode 2, and slot
				// 10 always appears on this page.
				if (Ctrls.Length > 5)
					Ctrls[5].Visible = (this.dc.Mode == (int)DataMode.New);
				if (Ctrls.Length > 6)
					Ctrls[6].Visible = (this.dc.Mode == (int)DataMode.New);
				if (Ctrls.Length > 7)
					Ctrls[7].Visible = (this.dc.Mode == 2);
				if (Ctrls.Length > 8)
					Ctrls[8].Visible = (this.dc.Mode == 2);
				if (Ctrls.Length > 9)
					Ctrls[9].Visible = (this.dc.Mode == 2);
				if (Ctrls.Length > 10)
					Ctrls[10].Visible = true;
				// Slot 11 is used as a title label, made from TitleFilter plus " - Add" in
				// DataMode.New or " - Edit" in any other mode.
				if (Ctrls.Length > 11)
				{
					if (this.dc.Mode == (int)DataMode.New)
						((Label) Ctrls[11]).Text = GetViewListProperties().TitleFilter + " - Add";
					else
						((Label) Ctrls[11]).Text = GetViewListProperties().TitleFilter + " - Edit";
				}
			}
		}
		
		/// <summary>
		/// Redraws a parameter grid, choosing its role by matching its UniqueID against fixed
		/// substrings. Posted values are copied into dc before SetPageKey runs and before the
		/// parameter table is read.
		/// </summary>
		public void RequestDrawForm(GridView ugrv)
		{
			HashTableofParameterRow htPRow = null;

			string nama = ugrv.UniqueID;
			if (nama.Contains("ugrv_filter") || nama.Contains("ugrv_form") || nama.Contains("ugrv_lookupfilter"))
			{
				GetRequest(HttpContext.Current, dc, ugrv, true);
			}
			dc.SetPageKey(HttpContext.Current);
			// The checks run in order, so the first substring that matches decides the table; a
			// name that matches none leaves htPRow null and DrawForm returns without drawing.
			if (nama.Contains("ugrv_filter"))
			{
				htPRow = dc.GetFilters(HttpContext.Current);
			}
			else if (nama.Contains("ugrv_form"))
			{
				htPRow = dc.GetEntries(HttpContext.Current);
			}
			else if (nama.Contains("ugrv_lookupfilter"))
			{
				htPRow = dc.GetLookupFilters(HttpContext.Current);
			}
			DrawForm(ugrv, htPRow);
		}

		/// <summary>
		/// Binds the selected parameter table to ugrv and draws it; any error is caught and
		/// returned, not thrown.
		/// </summary>
		public Exception LoadFilter(GridView ugrv, Panel upnl, int mode)
		{
			HashTableofParameterRow htPRow = null;
			
			if (mode == FILTER)
			{
				htPRow = dc.GetFilters(HttpContext.Current);
			}
			else if (mode == ENTRY)
			{
				htPRow = dc.GetEntries(HttpContext.Current);
			}
			else if (mode == LOOKUP_FILTER)
			{
				// For a lookup filter, required-field validators are hidden first so they do not
				// block the postback.
				HideValidator(ugrv);
				htPRow = dc.GetLookupFilters(HttpContext.Current);
			}
			Exception e = LoadFilter(ugrv, upnl, htPRow);
			// These lines override the visibility the inner overload set: the panel stays visible
			// only for FILTER with at least one row, so ENTRY and LOOKUP_FILTER panels always end
			// hidden.
			upnl.Visible = (ugrv.Rows.Count > 0);
			upnl.Visible = upnl.Visible && (mode == FILTER);
			return e;
		}
		/// <summary>
		/// An unknown mode arrives here with a null htPRow; the resulting exception is caught and
		/// returned like any other.
		/// </summary>
		private Exception LoadFilter(GridView ugrv, Panel upnl, HashTableofParameterRow htPRow)
		{
			Exception e = null;
			try
			{
				htPRow.BindParameterRow(ugrv);
				if (ugrv.Rows.Count > 0)
				{
					this.DrawForm(ugrv, htPRow);
				}
				upnl.Visible = (ugrv.Rows.Count > 0);
			}
			catch (Exception ea)
			{
				e = ea;
			}
			return e;
		}

		/// <summary>
		/// Rebinds without clearing the cached list, so the session copy is reused if one exists.
		/// </summary>
		public Exception BindList(bool selected)
		{
			return BindList(selected, false);
		}

		/// <summary>
		/// Loads, caches, binds and decorates the list and returns a status Exception. With force
		/// set, the cached list for the current Position is dropped so it is fetched again, and
		/// ValidateTotal runs afterwards.
		/// </summary>
		public Exception BindList(bool selected, bool force)
		{
			Exception e = null;
			int key = -1;
			if (force)
			{
				switch (this.Position)
				{
					case POSITION_LIST:
						this.ThePage.Session["listrows1"] = null;
						break;
					case POSITION_LIST_DETIL:
						this.ThePage.Session["listrows2"] = null;
						break;
					case POSITION_LIST_DETIL_DETIL:
						this.ThePage.Session["listrows3"] = null;
						break;
				}
			}
			UtilityUI.LogMethodsBegin(HttpContext.Current, this.dc.GetType());
			// When the shared Valid flag is false, the grid is bound to an empty list and an error
			// with code "-2" is returned before any fetch.
			if (!Valid)
			{
				e = new Exception("This component usage had exceed time limit ! Please get your updated!", new Exception("-2"));
				this.ugrv_list.DataSource = new ArrayList();
				this.ugrv_list.DataBind();
				return e;
			}
			GridView Ugrv = this.ugrv_list;
			ViewListProperties viewLP = this.GetViewListProperties();
			int ModePage = viewLP.ModePage;
			// Tick timestamps mark the fetch, bind, DrawList and footer stages for the timing
			// report at the end.
			long tick1 = DateTime.Now.Ticks;
			long tick2 = 0;
			long tick3 = 0;
			long tick4 = 0;
			long tick5 = 0;

			IList list = null;
			// ModePage 30 skips fetching, binding and drawing entirely.
			if (ModePage != 30)
			{
				try
				{
					this.dc.SetPageKey(HttpContext.Current);
					string strStatement = viewLP.StatementLabelForViewList;

					switch (this.Position)
					{
						case POSITION_LIST:
							list = (IList) this.ThePage.Session["listrows1"];
							break;
						case POSITION_LIST_DETIL:
							list = (IList) this.ThePage.Session["listrows2"];
							break;
						case POSITION_LIST_DETIL_DETIL:
							list = (IList) this.ThePage.Session["listrows3"];
							break;
					}


					// Keeps dc's "Hal" property in step with the grid as a 1-based page number. If
					// the cached list is empty and the grid is past its first page, it steps back
					// one page first; for example, PageIndex 2 gives Hal 3. Any exception here is
					// ignored.
					try
					{
						int si = (int) this.dc.GetProperty("Hal").GetValue(this.dc, null);
						if (list != null && list.Count == 0 && Ugrv.PageIndex > 0)
							Ugrv.PageIndex -= 1;
						si = Ugrv.PageIndex+1;
						this.dc.GetProperty("Hal").SetValue(this.dc, si, null);
					}
					catch (Exception){}

					// The list is fetched only when no cached copy exists; a statement label
					// starting with "SP" runs through ExecSP, and any other label runs through
					// View.
					if (list == null)
					{
						if (strStatement.StartsWith("SP"))
						{
							list = this.dc.ExecSP(strStatement);
						}
						else
						{
							list = this.dc.View(strStatement);
						}
					}

					int rowCount = 0;
					if (list.Count > 0)
					{
						try
						{
							rowCount = ((BaseDataControlUI) list[0]).RowCount;
						}
						catch (Exception) 
						{
							rowCount = ((BaseDataControlUI) this.dc).RowCount;
						}
					}
					if (rowCount == 0)
						rowCount = list.Count;

					tick2 = DateTime.Now.Ticks;
					// The list is stored back under the Position's key so later rebinds, Export
					// and the grand totals in ShowFooter can reuse it.
					switch (this.Position)
					{
						case POSITION_LIST:
							this.ThePage.Session["listrows1"] = list;
							break;
						case POSITION_LIST_DETIL:
							this.ThePage.Session["listrows2"] = list;
							break;
						case POSITION_LIST_DETIL_DETIL:
							this.ThePage.Session["listrows3"] = list;
							break;
					}

					// With selected set, the grid moves to the row matching the primary-key values
					// (every field is used when no primary keys are configured); otherwise the
					// grid's current SelectedIndex is kept.
					if (selected)
					{
						string[] keys = viewLP.PrimaryKeys;
						if (keys.Length == 0)
						{
							keys = this.dc.GetFields();
						}
						key = UtilityUI.GoToSelectedObject(this.dc, Ugrv, list, keys);
					}
					else
					{
						key = Ugrv.SelectedIndex;
					}
					// Passes the chosen row index to dc's "Row" property; failures are ignored.
					try
					{
						this.dc.GetType().GetProperty("Row").SetValue(this.dc, key, null);
					}
					catch (Exception) {}
				}
				catch (Exception ea)
				{
					// Any fetch error is wrapped with code "-2", and list may still be null at
					// this point.
					e = new Exception(ea.Message, new Exception("-2"));
				}

				// The footer is shown only when footers are configured, no row is being edited and
				// the list has rows.
				int[] footers = viewLP.Footers;
				if (list != null)
					this.ugrv_list.ShowFooter = (footers.Length > 0) && (Ugrv.EditIndex == -1) && (list.Count > 0);
				// Numbers each item's "Nourut" property from 0 in list order; any exception,
				// including one from a null list, stops the numbering and is ignored.
				int i = 0;
				try
				{
					foreach (IDataControl ic in list)
					{
						ic.GetProperty("Nourut").SetValue(ic, (i++), null);
					}
				}
				catch (Exception) { }
				Ugrv.DataSource = list;
				Ugrv.DataBind();
				
				tick3 = DateTime.Now.Ticks;
				if (list != null)
				{
					// DrawList and ShowFooter failures are reported as code "-2"; a later failure
					// replaces an earlier one.
					try
					{
						this.DrawList(Ugrv);
					}
					catch (Exception)
					{
						e = MyException.GetException(this, MethodInfo.GetCurrentMethod().Name + " call DrawList", new Exception("-2"));
					}
					tick4 = DateTime.Now.Ticks;

					try
					{
						this.ShowFooter(Ugrv, list);
					}
					catch (Exception)
					{
						e = MyException.GetException(this, MethodInfo.GetCurrentMethod().Name + " call ShowFooter", new Exception("-2"));
					}
					tick5 = DateTime.Now.Ticks;
				}
				else
				{
					// With no list, the fetch error is returned again with code "-2"; if e is
					// null, reading e.Message throws and that exception is returned instead.
					try
					{
						return new Exception(e.Message, new Exception("-2"));
					}
					catch (Exception ex2)
					{
						return ex2;
					}
				}

				// Total validation runs only on forced rebinds that had no error and at least one
				// row, and its failure is reported as code "-3".
				if (e == null && list != null && list.Count > 0)
				{
					if (force)
					{
						Exception eValid = dc.ValidateTotal(HttpContext.Current);
						if (eValid != null)
						{
							e = new Exception(eValid.Message, new Exception("-3"));
						}
					}						
				}
			}
			UtilityUI.LogMethodsEnd(HttpContext.Current, this.dc.GetType());
			// On success the message carries code "1" and, nested one level deeper, the selected
			// row index as text. Ticks are 100 ns, so dividing by 10,000,000 gives seconds and by
			// 10,000 gives milliseconds; for example, 25,000,000 ticks are reported as 2 seconds
			// and 2500 ms. Session["Timer"] must already hold an ArrayList.
			if (e == null)
			{
				e = new Exception("Pengambilan data berhasil dalam waktu " + ((tick2-tick1)/10000000).ToString() + " detik", 
					new Exception("1", new Exception(key.ToString())));
				ArrayList ar = (ArrayList) this.ThePage.Session["Timer"];
				ar.Add("Timers untuk pengambilan data " + this.dc.GetType().Name + " :");
				ar.Add(((tick2 - tick1)/10000).ToString() + " mdetik untuk retrieve data");
				ar.Add(((tick3 - tick2)/10000).ToString() + " mdetik untuk bind data");
				ar.Add(((tick4 - tick3)/10000).ToString() + " mdetik untuk draw list");
				ar.Add(((tick5 - tick4)/10000).ToString() + " mdetik untuk draw footer");
				ar.Add(((tick5 - tick1)/10000).ToString() + " mdetik untuk semua proses");
			}
			return e;
		}
		/// <summary>
		/// Fills the footer labels of each configured column: code 2 writes caption text, and code
		/// 1 writes a subtotal of the rows on the current page and a grand total of the whole list.
		/// </summary>
		private void ShowFooter(GridView ugrv, IList list)
		{
			if (ugrv.ShowFooter)
			{
				DataControlFieldCollection cc = dc.GetColumns();
				int[] intFooter = this.GetViewListProperties().Footers;

				// Nothing is written while a row is in edit mode.
				if(ugrv.EditIndex == -1)
				{
					for (int i = 0; i < intFooter.Length; i++)
					{
						// Footer settings beyond the number of defined columns end the method.
						if (i >= cc.Count)
							return;
						// Maps logical column i to its grid column; only columns above 0 get
						// footer labels, and the others have their footer text cleared.
						int columnId = this.GetViewListProperties().GetRealColumnId(cc, i);
						if (columnId > 0)
						{
							DataControlField dcField = ugrv.Columns[columnId];				
							ugrv.FooterRow.HorizontalAlign = dcField.ItemStyle.HorizontalAlign;
							// Control IDs are suffixed with columnId + 1; for example, grid column
							// 3 uses "ulbl_SubTotal4" and "ulbl_GrandTotal4".
							int no = columnId+1;
							Label ulbl_SubTotal = (Label) ugrv.FooterRow.Cells[columnId].FindControl("ulbl_SubTotal" + no);
							Label ulbl_GrandTotal = (Label) ugrv.FooterRow.Cells[columnId].FindControl("ulbl_GrandTotal" + no);
							ulbl_SubTotal.ToolTip = dc.GetHint(ulbl_SubTotal.ID);
							ulbl_GrandTotal.ToolTip = dc.GetHint(ulbl_GrandTotal.ID);

							if (intFooter[i] == 2)
							{
								dcField.FooterStyle.HorizontalAlign = HorizontalAlign.Right;
								ulbl_SubTotal.Text = "Sub Total";
								ulbl_GrandTotal.Text = "Grand Total";
							}
							else if (intFooter[i] == 1 && ugrv.FooterRow != null)
							{
								dcField.FooterStyle.HorizontalAlign = dcField.ItemStyle.HorizontalAlign;
								
								string propertiName = UtilityUI.GetFieldName(cc[i]);
								PropertyInfo p = this.dc.GetProperty(propertiName);

								decimal ttr = 0;
								int itr = 0;

								//Hitung sub total.
								foreach (GridViewRow gvr in ugrv.Rows)
								{
									// The subtotal reads the rendered label text of each visible
									// row, and only rows whose "Type" data key is null or "D" are
									// counted. Int32 columns are parsed as plain integers; decimal
									// and other types allow thousands separators, a decimal point
									// and a leading sign under the current culture.
									string text = ((Label) gvr.Cells[columnId].Controls[1]).Text;
									string type = (string) ugrv.DataKeys[gvr.RowIndex].Values["Type"];
									if (type == null || type.Trim() == "D")
									{
										if (p.PropertyType == typeof(Int32))
										{
											int val1 = Int32.Parse(text);
											itr = itr + val1;
										}
										else
										{
											decimal val1 = decimal.Parse(text, System.Globalization.NumberStyles.AllowThousands 
												| System.Globalization.NumberStyles.AllowDecimalPoint
												| System.Globalization.NumberStyles.AllowLeadingSign);
											ttr = ttr + val1;
										}
									}
								}
								// Only Int32 and decimal columns get a formatted subtotal, for
								// example 1234567.5 becomes "1,234,567.50"; other types leave the
								// label unchanged.
								if (p.PropertyType == typeof(Int32))
								{
									ulbl_SubTotal.Text = itr.ToString("#,##0");
								}
								else if (p.PropertyType == typeof(decimal))
								{
									ulbl_SubTotal.Text = ttr.ToString("#,##0.00");
								}					
							
								//Hitung grand total hanya untuk detil - detil.
								ttr = 0;
								itr = 0;
								// The grand total reads the property value from every object in
								// the cached list through reflection, with the same "Type" rule;
								// objects without a Type property are always counted.
								foreach (BaseBO bo in list)
								{
									object val = bo.GetType().GetProperty(propertiName).GetValue(bo, null);
									PropertyInfo pInfo = bo.GetType().GetProperty("Type");
									string strType = null;
									if (pInfo != null)
										strType = (string) pInfo.GetValue(bo, null);
									if (strType == null || strType.Trim() == "D")
									{
										if (p.PropertyType == typeof(Int32))
										{
											itr += (Int32) val;
										}
										else
										{
											ttr += (decimal) val;
										}
									}
								}
								if (p.PropertyType == typeof(Int32))
								{
									ulbl_GrandTotal.Text = itr.ToString("#,##0");
								}
								else if (p.PropertyType == typeof(decimal))
								{
									ulbl_GrandTotal.Text = ttr.ToString("#,##0.00");
								}					
							}
						}
						else 
						{
							DataControlField dcField = ugrv.Columns[columnId];
							dcField.FooterText = "";
						}
					}
				}
			}
		}

		/// <summary>
		/// Like the public LoadFilter but without changing any panel; an unknown mode does nothing
		/// and returns null.
		/// </summary>
		public Exception BindDataFormEntry(GridView ugrv, int mode)
		{
			Exception ex = null;
			HashTableofParameterRow htPRow = null;
			
			if (mode == FILTER)
			{
				htPRow = this.dc.GetFilters(HttpContext.Current);
			}
			else if (mode == ENTRY)
			{
				htPRow = this.dc.GetEntries(HttpContext.Current);
			}
			else if (mode == LOOKUP_FILTER)
			{
				HideValidator(ugrv);
				htPRow = this.dc.GetLookupFilters(HttpContext.Current);
			}
			if (htPRow != null)
			{
				try
				{
					htPRow.BindParameterRow(ugrv);
					this.DrawForm(ugrv, htPRow);
				}
				catch (Exception e)
				{
					ex = e;
				}
			}
			return ex;
		}

		/// <summary>
		/// Handles list row commands and returns a status Exception. Every command's argument must
		/// parse as an integer row index.
		/// </summary>
		public Exception ugrv_list_RowCommand(System.Object sender, GridViewCommandEventArgs e, 
			ModalPopupProperties Mpp, Label ulbl_Judul)
		{
			Exception ex = null;
			string commandName = e.CommandName;
            int index = int.Parse(e.CommandArgument.ToString());

			// Select loads the row into dc in mode 2, redraws the entry form and keeps a clone in
			// session. The edit popup opens only when the row's "Selected" property is not true,
			// and a failed load puts dc back into DataMode.New.
			if(commandName == "Select")
			{
				try
				{
					this.dc.Mode = 2;
					this.dc.SetPageKey(HttpContext.Current);
					ex = this.LoadData(index);
					this.dc.SetPageKey(HttpContext.Current);
					this.BindDataFormEntry(this.ugrv_form, ENTRY);
					//pindahkan ke dalam session supaya cepat dalam proses update.
					BaseBO clone = (BaseBO) this.dc.Clone();
					this.ThePage.Session[ConstantApp.SESSION_CURRENT_OBJECT] = clone;
				}
				catch (Exception ea)
				{
					ex = ea;
				}
				if (ex == null)
				{
					bool selected = false;
					try
					{
						selected = (bool) dc.GetType().GetProperty("Selected").GetValue(dc, null);
					}
					catch (Exception) {}
					if (selected)
					{
						ex = new Exception("Data tidak bisa diedit!");
						return ex;
					}
					ulbl_Judul.Text = this.GetViewListProperties().TitleList + " - EDIT";
					Mpp.Show();
					// ModeEntry 11 also reloads the form by primary key right after opening.
					if (this.GetViewListProperties().ModeEntry == 11)
					{
						try
						{
							this.uddl_RefreshFormEntryChanged(sender, e);			
						}
						catch (Exception ea)
						{
							ex = ea;
						}
					}
				}
				else
				{
					this.dc.Mode = (int)DataMode.New;
				}
			}
			else if (commandName.Equals("AddChild"))
			{
				dc.Mode = 3;
				ex = AddData(sender, index, POSITION_LIST, Mpp, ulbl_Judul);
			}
			else if (commandName.Equals("AddNode"))
			{
				dc.Mode = 4;
				ex = AddData(sender, index, POSITION_LIST_DETIL, Mpp, ulbl_Judul);
			}
			else if (commandName.Equals("Print"))
			{
				try
				{
					this.dc.Mode = 2;
					this.dc.SetPageKey(HttpContext.Current);
					ex = this.LoadData(index);
					this.dc.SetPageKey(HttpContext.Current);
					dc.SetParamReport();
					this.LoadFilter(ugrv_filter, upnl_filter, FILTER);
				}
				catch (Exception ea)
				{
					ex = ea;
				}
			}
			return ex;
		}

		public Exception ugrv_form_PageIndexChanging(System.Object sender, GridViewPageEventArgs e)
		{
			this.ugrv_form.PageIndex = e.NewPageIndex;
			Exception eRet = this.BindDataFormEntry(this.ugrv_form, ENTRY);
			return eRet;
		}

		/// <summary>
		/// Each data row's ID is its absolute position across pages; for example, PageIndex 2,
		/// PageSize 10 and RowIndex 3 give ID "23". The delete button's CommandArgument stays
		/// page-relative, and its click runs the page's client-side confirmHapus function first.
		/// </summary>
		public Exception ugrv_list_RowCreated(System.Object sender, GridViewRowEventArgs e)
		{
			Exception ex = null;
			try
			{
				if (e.Row.RowType == DataControlRowType.DataRow)
				{
					int i = this.ugrv_list.PageIndex * this.ugrv_list.PageSize + e.Row.RowIndex;
					e.Row.ID = i.ToString();
					ImageButton ibtnDelete = (ImageButton) e.Row.FindControl("ubtn_Delete");
					if (ibtnDelete != null)
					{
						ibtnDelete.CommandArgument = e.Row.RowIndex.ToString();
						ibtnDelete.Attributes.Add("OnClick", "return confirmHapus()");
					}
					e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='SkyBlue'");
					e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='White'");
				}
			}
			catch (Exception eRet)
			{
				ex = eRet;
			}
			return ex;
		}

		/// <summary>
		/// Changing page clears the selection and forces a fresh fetch, so BindList pushes the new
		/// page number into dc.
		/// </summary>
		public Exception ugrv_list_PageIndexChanging(System.Object sender, GridViewPageEventArgs e)
		{
			Exception ex = null;
			try
			{
                ((GridView)sender).PageIndex = e.NewPageIndex;
                ((GridView)sender).SelectedIndex = -1;
                ex = BindList(false, true);
			}
			catch (Exception ea)
			{
				ex = ea;
			}
			return ex;
		}

		/// <summary>
		/// A true value in the row's "Selected" data key blocks editing. Otherwise the row's keys
		/// are copied into dc, a clone is kept in session and the list is rebound from cache so
		/// DrawList shows the editors.
		/// </summary>
		public Exception ugrv_list_RowEditing(object sender, GridViewEditEventArgs e)
		{
			Exception ex = null;
			GridView ugrv = (GridView) sender;
			bool editable = (bool) ugrv.DataKeys[e.NewEditIndex].Values["Selected"];
			if(!editable)
			{
				ugrv.SelectedIndex = e.NewEditIndex;
				ugrv.EditIndex = e.NewEditIndex;
				UtilityUI.SetDataKeysFromGridView(ugrv, e.NewEditIndex, (BaseBO) this.dc);
				
				//pindahkan ke dalam session supaya cepat dalam proses update.
				IDataControl clone = (IDataControl) this.dc.Clone();
				this.ThePage.Session[ConstantApp.SESSION_CURRENT_OBJECT] = clone;

				this.BindList(false);
			}
			else
			{
				ex = new Exception("Baris ini tidak bisa di edit!");
			}
			return ex;
		}

		/// <summary>
		/// Writes the inline-edited row back into dc and saves it. The selected row is rebound and
		/// refetched afterwards whether or not the save succeeded.
		/// </summary>
		public Exception ugrv_list_RowUpdating(object sender, GridViewUpdateEventArgs e)
		{
			Exception ex = null;
			GridView ugrv = (GridView) sender;
			int row = e.RowIndex;
			try
			{
				DataControlFieldCollection dcfc = dc.GetColumns();
				string[] strReadOnlyFields = this.GetViewListProperties().ReadOnlyFields;
				ArrayList fieldsAr = new ArrayList(strReadOnlyFields);
				
				UtilityUI.SetDataKeysFromGridView(ugrv, row, (BaseBO) this.dc);

				for(int i=0; i<dcfc.Count; i++)
				{
					Control c = null;
					if (row != -1)
					{				
						string fn = UtilityUI.GetFieldName(dcfc[i]);
						int columnId = this.GetViewListProperties().GetRealColumnId(dcfc, i);
						if (columnId > 0)
						{
							int no = columnId+1;
							string uchk_Value	= "uchk_Value" + no;
							string utxt_Value	= "utxt_Value" + no;
							
							string unum_Value	= "unum_Value" + no;
							string ulbl_Value	= "ulbl_Value" + no;
							string uddl_Value	= "uddl_Value" + no;

							TextBox utxtVal = (TextBox) ugrv.Rows[row].Cells[columnId].FindControl(utxt_Value);
							CheckBox uchkVal = (CheckBox) ugrv.Rows[row].Cells[columnId].FindControl(uchk_Value);
							DropDownList uddlVal = (DropDownList) ugrv.Rows[row].Cells[columnId].FindControl(uddl_Value);
							NumericBox unumVal = (NumericBox) ugrv.Rows[row].Cells[columnId].FindControl(unum_Value);
							Label ulblVal = (Label) ugrv.Rows[row].Cells[columnId].FindControl(ulbl_Value);
							PropertyInfo p = this.dc.GetProperty(fn);

							// Read-only fields are not written back; list columns write the
							// dropdown value into their KeyField property, booleans come from the
							// checkbox, strings from the text box and everything else from the
							// numeric box.
							if (fieldsAr.Contains(fn))
							{
								c = ulblVal;
							}
							else
							{
                                bool isList = ((MyBoundField)dcfc[i]).IsList;
								if (isList)
								{
                                    p = this.dc.GetProperty(((MyBoundField)dcfc[i]).KeyField);
									c = uddlVal;
								}
								else if (p.PropertyType == typeof(string))
								{
									c = utxtVal;
								}
								else if (p.PropertyType == typeof(bool))
								{
									c = uchkVal;
								}
                                else
								{
									c = unumVal;
									decimal val = Decimal.Parse(unumVal.Text, System.Globalization.NumberStyles.AllowThousands 
										| System.Globalization.NumberStyles.AllowDecimalPoint
										| System.Globalization.NumberStyles.AllowLeadingSign);
									// The limit is the integer part of the SQL money maximum; for
									// example, 1,000,000,000,000,000 is rejected before any
									// property is set.
									if (Math.Abs(val) > new System.Decimal(922337203685477))
										throw new Exception("Nilai tidak boleh melebihi batas tipe money SQL ( (+922.337.203.685.477,5807))!");
								}
								if (p.PropertyType == typeof(bool))
								{
									p.SetValue(this.dc, uchkVal.Checked, null);
								}
								else
								{
									UtilityUI.SetValueFromUI(HttpContext.Current, c, this.dc, p);
								}
							}
						}
					}
				}
				
				//SAVE.
				try
				{
					// A SetPageKey error is recorded, but SetNull and Update are still attempted.
					dc.SetPageKey(HttpContext.Current);
				}
				catch (Exception ee)
				{
					ex = ee;
				}
				int ir = 1;
				try
				{
                    BaseDataControlUI.SetNull(dc);
					ir = dc.Update(GetViewListProperties().StatementLabelForSaveList);
				}
				catch (Exception ee)
				{
					ex = ee;
            	}
				// Update's row count decides the result: more than 0 gives code "1" and 0 gives
				// "-1"; an error that has an inner exception is rewrapped with code "-1".
				if(ex == null)
				{
					if(ir > 0)
						ex = new Exception("Ubah data berhasil!", new Exception("1"));
					else
						ex = new Exception("Ubah data gagal!", new Exception("-1"));
				}
				else if (ex != null)
				{
					if (ex.InnerException != null)
					{
						ex = new Exception(ex.Message, new Exception("-1"));
					}
				}
			}
			catch (Exception ee)
			{
				ex = ee;
			}
			ugrv.SelectedIndex = row;
			BindList(true, true);

			return ex;
		}

		/// <summary>
		/// Leaves edit mode, keeps the row selected and rebinds from the cached list.
		/// </summary>
		public Exception ugrv_list_RowCancelingEdit (object sender, GridViewCancelEditEventArgs e)
		{
			GridView ugrv = (GridView) sender;
			ugrv.SelectedIndex = e.RowIndex;
			ugrv.EditIndex = -1;
			Exception ex = BindList(false);
			return ex;
		}

		public Exception ubtn_Print_Click(System.Object sender, ImageClickEventArgs e)
		{
			Exception ex = null;
			ex = new Exception("Tombol cetak belum berfungsi!");
			return ex;
		}

		/// <summary>
		/// Handles the single-record buttons, told apart by sender ID. ubtn_Add0 acts only on
		/// ModePage 31: it reads the filter grid into dc, inserts when dc is in DataMode.New, then
		/// switches to mode 2 and redraws. ubtn_Edit0 switches to mode 2, and ubtn_Back0 clears
		/// every field and returns to DataMode.New.
		/// </summary>
		public Exception ubtn_Add_Click(System.Object sender, ImageClickEventArgs e)
		{
			Exception ex = null;
			if (((ImageButton) sender).ID == "ubtn_Add0")
			{
				if (GetViewListProperties().ModePage == 31)
				{
					try
					{
						GetRequest(HttpContext.Current, dc, this.ugrv_filter, true);
						this.dc.SetPrimaryKey();
						if (this.dc.Mode == (int)DataMode.New)
						{
							this.dc.Insert("");
							ex = new Exception("Tambah data berhasil!", new Exception("1"));
						}
						this.dc.Mode = 2;
						this.LoadFilter(ugrv_filter, upnl_filter, FILTER);
						this.SetModePage();
					}
					catch (Exception ee)
					{
						ex = ee;
					}
					return ex;
				}
			}
			else if(((ImageButton) sender).ID == "ubtn_Edit0")
			{
				this.dc.Mode = 2;
				ex = this.LoadFilter(ugrv_filter, upnl_filter, FILTER);
				this.SetModePage();
			}
			else if(((ImageButton) sender).ID == "ubtn_Back0")
			{
				ClearDataControl(true, true);
				this.dc.Mode = (int)DataMode.New;
				ex = this.LoadFilter(ugrv_filter, upnl_filter, FILTER);
				this.SetModePage();
			}
			return ex;
		}

		/// <summary>
		/// Opens the add popup. ClearDataControl(false) resets dc but keeps filter fields and
		/// lookup or dropdown form fields, so selected criteria carry into the new record. With
		/// ForceInsert the record is inserted at once and the popup is not shown.
		/// </summary>
		public Exception ubtn_Add_Click(System.Object sender, ImageClickEventArgs e, ModalPopupProperties Mpp, Label ulbl_Judul)
		{
			Exception ex = null;
			try
			{
				ugrv_list.SelectedIndex = -1;
				this.dc.Mode = (int)DataMode.New;
				ClearDataControl(false);
				try
				{
					dc.SetPageKey(HttpContext.Current);
					dc.SetPrimaryKey();
				}
				catch(Exception ee)
				{
					ex = ee;
				}
				this.BindDataFormEntry(this.ugrv_form, ENTRY);
				ResetForm(true);
				ThePage.Session[ConstantApp.SESSION_CURRENT_OBJECT] = null;
				ulbl_Judul.Text = this.GetViewListProperties().TitleList + " - ADD";
				if (this.GetViewListProperties().ForceInsert)
				{
					dc.Insert("");
				}
				else
				{
					Mpp.Show();
				}
			}
			catch(Exception ea)
			{
				ex = ea;
			}
			return ex;
		}

		/// <summary>
		/// Mode 0 and hidden validators let the popup close without required-field checks; errors
		/// are ignored and null is always returned.
		/// </summary>
		public Exception ubtn_Cancel_Click(System.Object sender, ImageClickEventArgs e, ModalPopupProperties Mpp)
		{
			Exception _e = null;
			try
			{
				this.dc.Mode = 0;
				HideValidator(this.ugrv_form);
			}
			catch(Exception)
			{
			}
			Mpp.Hide();
			return _e;
		}
	
		/// <summary>
		/// On ModePage 31 it deletes the record described by the filter grid and resets to a new
		/// record. Otherwise it deletes the list row named by the button's page-relative
		/// CommandArgument and then calls dc.AfterDelete.
		/// </summary>
		public Exception ubtn_Delete_Click(System.Object sender, ImageClickEventArgs e)
		{
			Exception ex = null;
			try {
				if(GetViewListProperties().ModePage == 31)
				{
					GetRequest(HttpContext.Current, dc, ugrv_filter, true);
					this.dc.SetPrimaryKey();
					dc.Delete("");
					ClearDataControl(true, true);
					this.dc.Mode = (int)DataMode.New;
					ex = this.LoadFilter(ugrv_filter, upnl_filter, FILTER);
					this.SetModePage();
				}
	            else
				{
					ugrv_list.SelectedIndex = -1;
					ImageButton ibtn = (ImageButton) sender;
					int index = int.Parse(ibtn.CommandArgument);
					ex = DeleteList(index);
					dc.AfterDelete();
				}
			}
			catch (Exception e1)
			{
				// A fixed phrase is stripped from the failure message before it is returned.
				string strBefore = e1.Message;
				strBefore = strBefore.Replace("Cannot delete parent\"!", "");
				ex = new Exception(strBefore);
			}
			return ex;
		}
		
		/// <summary>
		/// Saving needs the "Stupdate" value of Session["DataUser"] to be "1". If that object or
		/// property cannot be read, the default "1" is kept and saving goes ahead.
		/// </summary>
		public Exception ubtn_Save_Click(System.Object sender, ImageClickEventArgs e, Label ulbl_Judul, ModalPopupProperties Mpp)
		{
			string stUpdate = "1";
			try
			{
				object DataUser = this.ThePage.Session["DataUser"];
				stUpdate = (string) DataUser.GetType().GetProperty("Stupdate").GetValue(DataUser, null);
			}
			catch (Exception) {}

			if (stUpdate != "1")
				return new Exception("Anda tidak mempunyai hak akses untuk menyimpan data!");
			// On ModePage 31 the filter grid is saved through Update with an empty statement
			// label; a row count of 0 returns null instead of a message.
			if(GetViewListProperties().ModePage == 31)
			{
				Exception ex = null;
				try
				{
					GetRequest(HttpContext.Current, dc, ugrv_filter, true);
					this.dc.SetPrimaryKey();
					int ir = dc.Update("");
					if (ir > 0)
					{
						ex = new Exception("Ubah data berhasil!", new Exception("1"));
					}
				}
				catch (Exception ee)
				{
					ex = ee;
				}
				return ex;
			}
			return SaveData(ulbl_Judul, Mpp);
		}
		
		/// <summary>
		/// A search clears the selection and forces a fresh fetch.
		/// </summary>
		public Exception ubtn_Find_Click(System.Object sender, ImageClickEventArgs e)
		{
			this.ugrv_list.SelectedIndex = -1;
			Exception ex = this.BindList(false, true);
			return ex;
		}
		
		public Exception ugrv_form_RowCreated(System.Object sender, GridViewRowEventArgs e)
		{
			Exception ex = null;
			try
			{
				if (e.Row.RowType == DataControlRowType.DataRow)
				{
					e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='SkyBlue'");
					e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='White'");
				}
			}
			catch (Exception eRet)
			{
				ex = eRet;
			}
			return ex;
		}

		/// <summary>
		/// Styles each bound row from dc's column definitions and puts the right control and value
		/// into each cell. The grid's DataKeyNames must include every column's field name, since
		/// cell values are read from DataKeys rather than from the bound objects.
		/// </summary>
		public void DrawList(GridView ugrv)
		{
			DataControlFieldCollection dcfc = dc.GetColumns();

			string[] strReadOnlyFields = this.GetViewListProperties().ReadOnlyFields;
			ArrayList fieldsAr = new ArrayList(strReadOnlyFields);
			for (int i = 0; i < ugrv.Rows.Count; i++)
			{
				for(int j=0; j<dcfc.Count; j++)
				{
					// Only ButtonField columns can show the lookup icon set further down.
					bool isSimple = (dcfc[j].GetType() == typeof(ButtonField));
					string fn = UtilityUI.GetFieldName(dcfc[j]);
					int columnId = this.GetViewListProperties().GetRealColumnId(dcfc, j);
					DataControlField dcField = ugrv.Columns[columnId];
					
					object key = ugrv.DataKeys[i].Values[fn];
					// A date in grid column 0 is shown as day/month/year; that column must be a
					// ButtonField.
					if (columnId == 0 && key is DateTime)
					{
						((ButtonField) dcField).DataTextFormatString = "{0:dd/MM/yyyy}";
					}
					dcField.HeaderStyle.Width = dcfc[j].ItemStyle.Width;
					dcField.ItemStyle.Width = dcfc[j].ItemStyle.Width;
					dcField.ItemStyle.HorizontalAlign = dcfc[j].ItemStyle.HorizontalAlign;
					// HtmlEncode and AccessibleHeaderText are copied only when both fields are
					// BoundFields; the cast fails silently for other kinds.
					try
					{
						((BoundField) dcField).HtmlEncode = ((BoundField) dcfc[j]).HtmlEncode;
						((BoundField) dcField).AccessibleHeaderText = dcfc[j].AccessibleHeaderText;
					}
					catch (Exception) { }
				
					Control c = null;
					// In the row being edited, read-only fields show a label or a disabled
					// checkbox, list columns a dropdown filled by SetSelectableValues, strings a
					// text box, booleans a checkbox and all other types a numeric box.
					if (ugrv.EditIndex == i && columnId > 0)
					{
						int no = columnId+1;
						string utxt_Value	= "utxt_Value" + no;
						string unum_Value	= "unum_Value" + no;
						string ulbl_Value	= "ulbl_Value" + no;
						string uchk_Value	= "uchk_Value" + no;
						string uddl_Value	= "uddl_Value" + no;

						TextBox utxtVal = (TextBox) ugrv.Rows[i].Cells[columnId].FindControl(utxt_Value);
						NumericBox unumVal = (NumericBox) ugrv.Rows[i].Cells[columnId].FindControl(unum_Value);
						Label ulblVal = (Label) ugrv.Rows[i].Cells[columnId].FindControl(ulbl_Value);
						CheckBox uchkVal = (CheckBox) ugrv.Rows[i].Cells[columnId].FindControl(uchk_Value);
						DropDownList uddlVal = (DropDownList) ugrv.Rows[i].Cells[columnId].FindControl(uddl_Value);
					
						if (fieldsAr.Contains(fn))
						{
							if(key.GetType() == typeof(bool))
							{
								utxtVal.Visible = false;
								unumVal.Visible = false;
								ulblVal.Visible = false;
								uchkVal.Visible = true;
								c = uchkVal;
								uchkVal.Enabled = false;
							}
							else 
							{
								utxtVal.Visible = false;
								unumVal.Visible = false;
								ulblVal.Visible = true;
								uchkVal.Visible = false;
								c = ulblVal;
							}
						}
						else
						{
							ulblVal.Visible = false;
                            bool isList = ((MyBoundField)dcfc[j]).IsList;
							if (isList)
							{
								unumVal.Visible = false;
								utxtVal.Visible = false;
								uddlVal.Visible = true;
								c = uddlVal;
								dc.SetSelectableValues(uddlVal, fn);
							}
							else if(key.GetType() == typeof(string))
							{
								utxtVal.Visible = true;
								unumVal.Visible = false;
								uchkVal.Visible = false;
								c = utxtVal;
							}
							else if(key.GetType() == typeof(bool))
							{
								uchkVal.Visible = true;
								unumVal.Visible = false;
								utxtVal.Visible = false;
								c = uchkVal;
							}
							else
                            {
								utxtVal.Visible = false;
								unumVal.Visible = true;
								uchkVal.Visible = false;
								c = unumVal;
							}
							((WebControl) c).Width = new Unit(95, UnitType.Percentage);
							if (this.dc.GetProperty(fn).PropertyType == typeof(decimal))
							{
								((TextBox) c).MaxLength = 18;
							}
						}
					}
					else if (columnId > 0)
					{
						int no = columnId+1;
						string utxt_LabelVal 	= "utxt_LabelVal" + no;
						string ulbl_LabelVal 	= "ulbl_LabelVal" + no;
						string uchk_LabelVal 	= "uchk_LabelVal" + no;

						Label ulbl = (Label) ugrv.Rows[i].Cells[columnId].FindControl(ulbl_LabelVal);
						TextBox utxtVal = (TextBox) ugrv.Rows[i].Cells[columnId].FindControl(utxt_LabelVal);
						CheckBox uchkVal = (CheckBox) ugrv.Rows[i].Cells[columnId].FindControl(uchk_LabelVal);

						try
						{
							if (ulbl.ToolTip == "")
								ulbl.ToolTip = dc.GetHint(ulbl_LabelVal);
							uchkVal.ToolTip = dc.GetHint(uchk_LabelVal);
						}
						catch (Exception) {}
						if (key != null)
						{
							if(key.GetType() == typeof(bool))
							{
								ulbl.Visible = false;
								uchkVal.Visible = true;
								uchkVal.Enabled = false;
								c = uchkVal;
							}
							else 
							{
								ulbl.Visible = true;
								uchkVal.Visible = false;
								c = ulbl;
							}
							if (utxtVal != null)
							{
								utxtVal.Visible = false;
								if (ulbl.Visible && dcField.AccessibleHeaderText.Equals("<br/>"))
								{
									c = utxtVal;
									utxtVal.Visible = true;
									ulbl.Visible = false;
								}
							}
						}
						else
						{
							ulbl.Visible = true;
							uchkVal.Visible = false;
							c = ulbl;
							key = "";
						}
					}
					if (c != null && key != null)
					{
						if(key.GetType() == typeof(bool))
						{
							((CheckBox) c).Checked = (bool) key;
						}
						else
						{
							if (key.GetType() == typeof(string))
							{
								// For a dropdown the selected value comes from dc's KeyField
								// property, not from the row's data key; errors are ignored.
								if (c.GetType() == typeof(DropDownList))
								{
									string strKeyField;
									try
									{
										strKeyField = (string)dcfc[j].GetType().GetProperty("KeyField").GetValue(dcfc[j], null);
										key = dc.GetType().GetProperty(strKeyField).GetValue(dc, null);
										key = HttpUtility.HtmlDecode(key.ToString());
										UtilityUI.SetValueForUI((Page) HttpContext.Current.CurrentHandler, c, key, key.GetType());
									}
									catch (Exception) {}
								}
								else
								{
									key = HttpUtility.HtmlDecode(key.ToString());
									UtilityUI.SetValueForUI((Page) HttpContext.Current.CurrentHandler, c, key, key.GetType());
								}
							}
							else
							{
								UtilityUI.SetValueForUI((Page) HttpContext.Current.CurrentHandler, c, key, key.GetType());
							}
							// Columns after the first that have a URL and are ButtonFields show an
							// image that runs that URL as its onclick script.
							string url = dc.GetURL(j);
                            if (j != 0)
                            {
                                if (isSimple && url != "" && url != null)
                                {
                                    try
                                    {
                                        Image img = (Image)ugrv.Rows[i].Cells[columnId].FindControl("uimg_LabelVal" + (columnId + 1));
                                        img.Visible = true;
                                        img.ImageUrl = "~/Images/IconAdvSearch_old.gif";
                                        img.Attributes.Add("onclick", url);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
						}
					}
				}
			}
			// Applies the configured page width to three named panels; failures are ignored.
			try
			{
				string panjangPage = ((ViewListProperties) this.dc.GetProperties()).WidthPage;
				UtilityUI.SetWidthPage(this.Page, "upnl_form_filter", panjangPage);
				UtilityUI.SetWidthPage(this.Page, "upnl_find", panjangPage);
				UtilityUI.SetWidthPage(this.Page, "upnl_list_detil", panjangPage);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// The link's CommandArgument has the form "row-column"; for example, "4-2" loads the keys
		/// of row 4 into dc and redirects to the URL of column 2, after storing dc as the previous
		/// object in session.
		/// </summary>
		protected void LinkPerformed(object sender, EventArgs args)
		{
			LinkButton lnkb = (LinkButton) sender;
			string param = lnkb.CommandArgument.ToString();

			string[] strArray = param.Split(new char[] {'-'}, StringSplitOptions.RemoveEmptyEntries);
			UtilityUI.SetDataKeysFromGridView(this.ugrv_list, int.Parse(strArray[0]), (BaseBO) this.dc);
            Session[ConstantApp.SESSION_OBJECT_PREV] = dc;
			string lnkUrl = this.dc.GetURL(int.Parse(strArray[1]));
			this.ThePage.Response.Redirect(lnkUrl);
		}

		
		/// <summary>
		/// A row is deleted only when its Type is missing, empty or "D", or when ForceDelete is
		/// set; if the Type property cannot be read, the empty default lets the delete proceed.
		/// Errors are turned into text by calling ShowMessage(string) on the object held in session
		/// under SESSION_ERROR_CLASS.
		/// </summary>
		protected Exception DeleteList(int row)
		{
			Exception ex = null;			
			try
			{
				UtilityUI.SetDataKeysFromGridView(this.ugrv_list, row, (BaseBO) this.dc, new string[0]);
				string stType = "";
				try
				{
					stType = (string) dc.GetType().GetProperty("Type").GetValue(dc, null);
					stType = stType.Trim();
				}
				catch (Exception) {} 
				if(stType == null || stType == "" || stType.Equals("D") || GetViewListProperties().ForceDelete)
				{
					int ir = dc.Delete(GetViewListProperties().StatementLabelForDeleteList);
					if(ir == 0)
						ex = new Exception("Tidak ada data yang terhapus!");
				}
				else
                    ex = new Exception("Tipe header tidak dapat dihapus! Hapus terlebih dahulu semua detil dari data yang akan dihapus, lalu ubah tipe data menjadi detil");
			}
			catch (Exception e)
			{
				IDataControl clazzException = (IDataControl) this.ThePage.Session[ConstantApp.SESSION_ERROR_CLASS];
				ex = new Exception(((string) clazzException.GetType().GetMethod("ShowMessage", new Type[] {typeof(string)}).Invoke(
					clazzException, new object[] {e.Message})));
			}
			return ex;
		}

		/// <summary>
		/// Keeps filter fields and lookup or dropdown form fields; the flag is passed through as
		/// the form-entry choice.
		/// </summary>
		protected void ClearDataControl(bool clearFilterFormEntry)
		{
			this.ClearDataControl(false, clearFilterFormEntry);
		}

		/// <summary>
		/// Builds the list of properties to keep: dc's NotFields and the ReadOnlyFields always, the
		/// filter fields unless clearFilter is set, and the lookup or dropdown fields of the entry
		/// form unless clearFilterFormEntry is set. Comma-separated names are split so each
		/// property is kept separately.
		/// </summary>
		protected void ClearDataControl(bool clearFilter, bool clearFilterFormEntry)
		{
			string[] fields = this.dc.GetFields();

			GridView Ugrv = this.ugrv_filter;

			ArrayList arrExcepts = new ArrayList();

			string[] strNotFields = dc.GetNotFields();
            int i;
			for(i=0; i<strNotFields.Length; i++)
			{
				arrExcepts.Add(strNotFields[i]);
			}
			string[] strReadOnlyFields = this.GetViewListProperties().ReadOnlyFields;
			for(i=0; i<strReadOnlyFields.Length; i++)
			{
				arrExcepts.Add(strReadOnlyFields[i]);
			}

			if (!clearFilter) 
			{
				HashTableofParameterRow htParamRows = this.dc.GetFilters(HttpContext.Current);
				foreach (ParameterRow oRow in htParamRows.Values)
				{
					string name = oRow.Name;
					string[] names = name.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
					for (i=0; i<names.Length; i++)
					{
						arrExcepts.Add(names[i]);
					}
				}
			}
			if (!clearFilterFormEntry) 
			{
				Ugrv = this.ugrv_form;

				for(i=0; i<Ugrv.Rows.Count; i++)
				{
					int modeEdit = (int) Ugrv.DataKeys[i].Values["ModeEdit"];
					if (modeEdit == PropertyProperty.ModeEdit.Lookup ||
						modeEdit == PropertyProperty.ModeEdit.DDL ||
						modeEdit == PropertyProperty.ModeEdit.Lookup2)
					{
						string name = (string) Ugrv.DataKeys[i].Values["Name"];
						string[] names = name.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
						for (int j=0; j<names.Length; j++)
						{
							arrExcepts.Add(names[j]);
						}
					}
				}
			}
			ClearDataControl(fields, arrExcepts);
		}

		/// <summary>
		/// Resets every field, with no exceptions.
		/// </summary>
		protected void ClearDataControl()
		{
			ClearDataControl(null, null);
		}

		/// <summary>
		/// Each listed property not in the keep list gets UtilityUI's default for its type; a null
		/// array keeps nothing, and a null field list means all of dc's fields.
		/// </summary>
		protected void ClearDataControl(string[] fields, ArrayList array)
		{
			if (fields == null)
				fields = this.dc.GetFields();
			for (int i=0; i<fields.Length; i++)
			{
				string strProperty = fields[i];
				if (array == null || !array.Contains(strProperty))
				{
					PropertyInfo p = this.dc.GetProperty(strProperty);
					this.dc.SetValue(strProperty, UtilityUI.GetDefault(p.PropertyType));
				}
			}
		}

		/// <summary>
		/// Adjusts each entry-form row from its data keys (Name, Width, ModeEdit, AllowEmpty,
		/// AllowRefresh and Enable must all be DataKeyNames). A name listed in AllowNulls is
		/// treated as allowed empty.
		/// </summary>
		protected void ResetForm(bool clearFilterFormEntry)
		{
			GridView ugrv = ugrv_form;
			for(int row=0; row<ugrv.Rows.Count; row++)
			{
                string fn = (string)ugrv.DataKeys[row].Values["Name"];
                int width = (int)ugrv.DataKeys[row].Values["Width"];
				int modeEdit = (int) ugrv.DataKeys[row].Values["ModeEdit"];
				bool allowEmpty = (bool) ugrv.DataKeys[row].Values["AllowEmpty"];
				string[] allowNulls = GetViewListProperties().AllowNulls;
				if (Array.IndexOf(allowNulls, fn) > -1)
				{
					allowEmpty = true;
				}
                bool allowRefresh = (bool)ugrv.DataKeys[row].Values["AllowRefresh"];
				bool enable = (bool) ugrv.DataKeys[row].Values["Enable"];

				RadioButtonList uRbl = (RadioButtonList) ugrv.Rows[row].Cells[1].FindControl("orbl_Type");
                DropDownList uddl_Value = (DropDownList)ugrv.Rows[row].Cells[1].FindControl("uddl_Value");
				TextBox utxtVal = (TextBox) ugrv.Rows[row].Cells[1].FindControl("utxt_Value");
                TextBox utxtVal2 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Value2");
                Label ulbl_Label2 = (Label)ugrv.Rows[row].Cells[1].FindControl("ulbl_Label2");
                ImageButton ubtnLookup = (ImageButton)ugrv.Rows[row].Cells[1].FindControl("ubtn_Lookup");
				Image uimgLookup = (Image) ugrv.Rows[row].Cells[1].FindControl("uimg_Lookup");
				RequiredFieldValidator uRv = (RequiredFieldValidator) ugrv.Rows[row].Cells[1].FindControl("urfv_Value");				
                RequiredFieldValidator urfv_Value2 = (RequiredFieldValidator)ugrv.Rows[row].Cells[1].FindControl("urfv_Value2");								

				// An empty lookup shows the refresh button when refreshing is allowed and the
				// plain image otherwise. The second box is made 10 percentage points narrower,
				// with 0 as the floor; for example, 60 becomes 50.
				if (modeEdit == PropertyProperty.ModeEdit.Lookup || modeEdit == PropertyProperty.ModeEdit.Lookup2)
				{
					if (utxtVal.Text == "")
					{
						ubtnLookup.Visible = allowRefresh && enable;
						uimgLookup.Visible = !allowRefresh && enable;
					}
	                int w = (int)utxtVal2.Width.Value - 10;
	                utxtVal2.Width = new Unit((w > 0) ? w : 0, UnitType.Percentage);
	                if (!allowEmpty)
					{
	                    urfv_Value2.Visible = true;
	                    urfv_Value2.ControlToValidate = "utxt_Value"; 
					}
				}
				else
				{
					// Other modes set read-only state and the required validator; ModalLookup rows
					// also require the second box.
					utxtVal.ReadOnly = !enable;
					if (modeEdit == PropertyProperty.ModeEdit.Entry
						|| modeEdit == PropertyProperty.ModeEdit.ModalLookup
						|| modeEdit == PropertyProperty.ModeEdit.Memo)
					{
						utxtVal.Visible = true;
						utxtVal.Width = new Unit(width, UnitType.Percentage);
						ulbl_Label2.Visible = false;
						if (!allowEmpty)
						{
							if (modeEdit == PropertyProperty.ModeEdit.ModalLookup)
							{
								urfv_Value2.Visible = true;
								urfv_Value2.ControlToValidate = "utxt_Value2";
							}
							uRv.Visible = true;
							uRv.ControlToValidate = "utxt_Value";
						}
					}
					else if (modeEdit == PropertyProperty.ModeEdit.DDL)
					{
						uddl_Value.Enabled = enable;
						if (!allowEmpty)
						{
							urfv_Value2.Visible = true;
							urfv_Value2.ControlToValidate = "uddl_Value";
						}
					}
					else if (modeEdit == PropertyProperty.ModeEdit.Rbl)
					{
						uRbl.Enabled = enable;
					}
				}
			}
		}

		/// <summary>
		/// Hides both required validators in each row; a row that has the first validator is
		/// expected to have the second.
		/// </summary>
		protected void HideValidator(GridView ugrv)
		{
			if (ugrv_form == null)
				return;
			for(int row=0; row<ugrv.Rows.Count; row++)
			{
				RequiredFieldValidator uRv = (RequiredFieldValidator) ugrv.Rows[row].Cells[1].FindControl("urfv_Value");				
				RequiredFieldValidator urfv_Value2 = (RequiredFieldValidator) ugrv.Rows[row].Cells[1].FindControl("urfv_Value2");								
				if (uRv != null) 
				{
					uRv.Visible = false;
					urfv_Value2.Visible = false;
				}
			}
		}

		/// <summary>
		/// Reads the form into dc and inserts or updates it. Missing required values redraw the
		/// form and return code "-1", unless ModeEntry is 11.
		/// </summary>
		protected Exception SaveData(Label ulbl_Judul, ModalPopupProperties Mpp)
		{
			Exception ex = null;
			GridView ugrv = ugrv_form;
			bool cek = GetRequest(HttpContext.Current, dc, ugrv, true);
			if (!cek && GetViewListProperties().ModeEntry != 11)
			{
				HashTableofParameterRow htPRow = this.dc.GetEntries(HttpContext.Current);
				this.DrawForm(ugrv, htPRow);
				return new Exception("Data tidak boleh kosong!", new Exception("-1"));
			}
			else 
			{
				try
				{
					BaseDataControlUI.SetNull(dc);	//suapay NUll bisa masuk ke dalam db.
					int mode = this.dc.Mode;
					// DataMode.New, 3 and 4 insert; mode 3 first calls UpdateParent, so dc must
					// then implement IDataControlTreeView. Any other mode updates, and a row count
					// of 0 fails. After success dc moves to mode 2 and the form is redrawn.
					if (mode == (int)DataMode.New || mode == 4 || mode == 3)
					{
						if (mode == 3)
						{	//khusus untuk TreeView
							((IDataControlTreeView) this.dc).UpdateParent(HttpContext.Current);
						}
						this.dc.Insert("");
						ex = new Exception("Tambah data berhasil!", new Exception("1"));
						ulbl_Judul.Text = this.GetViewListProperties().TitleList + " - EDIT";
					}
					else
					{
						int ir = this.dc.Update(GetViewListProperties().StatementLabelForSaveList);
						if(ir > 0)
							ex = new Exception("Ubah data berhasil!", new Exception("1"));
						else
							throw new Exception("Ubah data gagal!", new Exception("-1"));
					}
					this.dc.Mode = 2;
					this.BindDataFormEntry(ugrv, ENTRY);
				}
				catch(Exception e)
				{
					ex = e;
					// One specific data-access error text is replaced by a hint about the update
					// statement's WHERE clause and the ReadOnlyFields.
					if (e.Message.Contains("Cause: DaoProxy : unable to intercept method name 'UpdateBy', cause : Incorrect syntax near the keyword 'WHERE'."))
					{
						ex = new Exception("Cek script update pada kondisi (sintaks where)! Cek juga property-property yang ada di ReadOnlyFields");
					}
				}
			}
			// With CloseAfterAdd the popup closes whether or not the save worked.
			if (GetViewListProperties().CloseAfterAdd)
				Mpp.Hide();
			return ex;
		}

		/// <summary>
		/// The clone is taken before loading so the values of read-only fields can be restored
		/// after dc.Load replaces them. An id of -1 skips copying grid keys and loads by whatever
		/// keys dc already holds.
		/// </summary>
		protected Exception LoadData(int id)
		{
			Exception ex = null;
			try
			{
				string[] strReadOnlyFields = GetViewListProperties().ReadOnlyFields;

				IDataControl clone = (IDataControl) dc.Clone();
				if (id != -1)
				{
					UtilityUI.SetDataKeysFromGridView(ugrv_list, id, (BaseBO) dc, strReadOnlyFields);
				}
				dc.Load();
				foreach (string strField in strReadOnlyFields)
				{
					this.dc.GetProperty(strField).SetValue(this.dc, clone.GetProperty(strField).GetValue(clone, null), null);
				}
			}
			catch (Exception e)
			{
				ex = e;
			}
			return ex;
		}

		/// <summary>
		/// Copies each form or filter row's value into dc, working from the last row to the first,
		/// and returns false if a required value is empty. With isrequest set, controls are first
		/// refilled from the raw posted form values by UniqueID; a checkbox counts as checked only
		/// when its posted value is "on". With isrequest unset, every value is written and the
		/// result stays true.
		/// </summary>
		protected static bool GetRequest(HttpContext context, IDataControl dc, GridView ugrv, bool isrequest)
		{
			bool flag = true;
			for (int i = ugrv.Rows.Count - 1; i >= 0; i--)
			{
				string fn = (string) ugrv.DataKeys[i].Values["Name"];
				int modeEdit = (int) ugrv.DataKeys[i].Values["ModeEdit"];
				bool allowEmpty = (bool) ugrv.DataKeys[i].Values["AllowEmpty"];
				// A name listed in AllowNulls is treated as allowed empty.
				string[] allowNulls = ((ViewListProperties) dc.GetProperties()).AllowNulls;
				if (Array.IndexOf(allowNulls, fn) > -1)
				{
					allowEmpty = true;
				}
				NumericBox unumVal =	(NumericBox) ugrv.Rows[i].Cells[1].FindControl("unum_Value");
				TextBox utxtVal =		(TextBox)    ugrv.Rows[i].Cells[1].FindControl("utxt_Value");
                TextBox utxtVal2 = (TextBox)ugrv.Rows[i].Cells[1].FindControl("utxt_Value2");
                TextBox utxtVal3 = (TextBox)ugrv.Rows[i].Cells[1].FindControl("utxt_Value3");
                TextBox utxtVal4 = (TextBox)ugrv.Rows[i].Cells[1].FindControl("utxt_Value4");
				Label	ulblVal =		(Label)      ugrv.Rows[i].Cells[1].FindControl("ulbl_Label2");
				CheckBox uchkVal =		(CheckBox)   ugrv.Rows[i].Cells[1].FindControl("uchk_Value");
                CalendarPopup ucal_Value = (CalendarPopup)ugrv.Rows[i].Cells[1].FindControl("ucal_Value");
                DropDownList uddlVal = (DropDownList)ugrv.Rows[i].Cells[1].FindControl("uddl_Value");
                RadioButtonList uRbl = (RadioButtonList)ugrv.Rows[i].Cells[1].FindControl("orbl_Type");

				if (isrequest)
				{
					if (context.Request[unumVal.UniqueID] != null)
						unumVal.Text = context.Request[unumVal.UniqueID];
					utxtVal.Text = context.Request[utxtVal.UniqueID];
					utxtVal2.Text = context.Request[utxtVal2.UniqueID];
					utxtVal3.Text = context.Request[utxtVal3.UniqueID];
					utxtVal4.Text = context.Request[utxtVal4.UniqueID];
                    uddlVal.Text = context.Request[uddlVal.UniqueID];
					uRbl.Text = context.Request[uRbl.UniqueID];
					uchkVal.Checked = (context.Request[uchkVal.UniqueID] == "on");
				}
				TextBox[] arru = new TextBox[] {utxtVal, utxtVal2, utxtVal3, utxtVal4};
				// A row's Name may list several properties separated by commas; in lookup modes
				// the jth property reads the jth of the four text boxes, and only an empty first
				// box clears the flag.
				string[] flds = fn.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
				for (int j = 0; j < flds.Length; j++)
				{
					PropertyInfo p = dc.GetProperty(flds[j]);
                    switch (modeEdit)
                    {
                        case PropertyProperty.ModeEdit.Entry:
                            {
                                WebControl c = utxtVal;
                                string val = utxtVal.Text;
                                // A hidden text box means the value is shown in ulbl_Label2, so
                                // that label's text is used instead.
                                if (!utxtVal.Visible)
                                {
                                    c = ulblVal;
                                    val = ulblVal.Text;
                                }
                                if (allowEmpty || val != "" || !isrequest)
                                    UtilityUI.SetValueFromUI(HttpContext.Current, c, dc, p);
                                else flag = false;
                            }
                            break;
                        case PropertyProperty.ModeEdit.Lookup:
                        case PropertyProperty.ModeEdit.ModalLookup:
                        case PropertyProperty.ModeEdit.Memo:
                        case PropertyProperty.ModeEdit.Lookup2:
                            if (allowEmpty || arru[j].Text != "" || !isrequest)
                                UtilityUI.SetValueFromUI(HttpContext.Current, arru[j], dc, p);
                            else
                            {
                                if (j == 0)
                                    flag = false;
                            }
                            break;
                        case PropertyProperty.ModeEdit.Number:
                            if (allowEmpty || unumVal.Text != "" || !isrequest)
                            {
                                decimal val = Decimal.Parse(unumVal.Text, System.Globalization.NumberStyles.AllowThousands
                                        | System.Globalization.NumberStyles.AllowDecimalPoint
                                        | System.Globalization.NumberStyles.AllowLeadingSign);
                                // Same SQL money limit check as the inline edit; the exception
                                // escapes to the caller.
                                if (Math.Abs(val) > new System.Decimal(922337203685477))
                                    throw new Exception("Nilai tidak boleh melebihi batas tipe money SQL ( (+922.337.203.685.477,5807))!");
                                UtilityUI.SetValueFromUI(HttpContext.Current, unumVal, dc, p);
                            }
                            else flag = false;
                            break;
                        case PropertyProperty.ModeEdit.Date:
                            // Date and check rows are always written, with no empty check.
                            p.SetValue(dc, ucal_Value.SelectedDate, null);
                            break;
                        case PropertyProperty.ModeEdit.Check:
                            p.SetValue(dc, uchkVal.Checked, null);
                            break;
                        case PropertyProperty.ModeEdit.DDL:
                            if (allowEmpty || uddlVal.Text != "" || !isrequest)
                                UtilityUI.SetValueFromUI(HttpContext.Current, uddlVal, dc, p);
                            else flag = false;
                            break;
                        case PropertyProperty.ModeEdit.Rbl:
                            if (allowEmpty || uRbl.Text != "" || !isrequest)
                                UtilityUI.SetValueFromUI(HttpContext.Current, uRbl, dc, p);
                            else flag = false;
                            break;
                    }
				}
			}
			return flag;
		}

		/// <summary>
		/// Draws each grid row from the parameter table entry matching the row's Name data key;
		/// rows without an entry are left as they are. A null table does nothing.
		/// </summary>
		protected void DrawForm(GridView ugrv, HashTableofParameterRow list)
		{
			if (list == null)
				return;

			try
			{
				string panjangForm = this.GetViewListProperties().WidthForm;
				if (upnl_form_detil != null)
				{
					UtilityUI.SetWidthPanel(ThePage, upnl_form_detil.ID, panjangForm);
					UtilityUI.SetWidthPanel(ThePage, "upnl_form_detil2", panjangForm);
				}

				for(int row=0; row<ugrv.Rows.Count; row++)
				{
					Label		ulbl			= (Label)	ugrv.Rows[row].Cells[1].FindControl("ulbl_Label");
					DropDownList uddl_Value		= (DropDownList) ugrv.Rows[row].Cells[1].FindControl("uddl_Value");
					RadioButtonList uRbl		= (RadioButtonList) ugrv.Rows[row].Cells[1].FindControl("orbl_Type");
					RequiredFieldValidator uRv	= (RequiredFieldValidator) ugrv.Rows[row].Cells[1].FindControl("urfv_Value");
                    RequiredFieldValidator urfv_Value2 = (RequiredFieldValidator)ugrv.Rows[row].Cells[1].FindControl("urfv_Value2");
                    NumericBox unumVal			= (NumericBox)		ugrv.Rows[row].Cells[1].FindControl("unum_Value");
					TextBox utxtVal				= (TextBox)	ugrv.Rows[row].Cells[1].FindControl("utxt_Value");
                    TextBox utxtVal2 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Value2");
                    TextBox utxtVal3 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Value3");
                    TextBox utxtVal4 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Value4");
                    TextBox utxtPar1			= (TextBox)	ugrv.Rows[row].Cells[1].FindControl("utxt_Par1");
                    TextBox utxtPar2 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Par2");
                    TextBox utxtPar3 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Par3");
                    TextBox utxtPar4 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Par4");
                    TextBox utxtPar5 = (TextBox)ugrv.Rows[row].Cells[1].FindControl("utxt_Par5");
                    ImageButton ubtnLoVVal		= (ImageButton)ugrv.Rows[row].Cells[1].FindControl("ubtn_Lookup");
					Image uimg_LookupVal		= (Image)	ugrv.Rows[row].Cells[1].FindControl("uimg_Lookup");
					Image uimg_Link				= (Image)	ugrv.Rows[row].Cells[1].FindControl("uimg_Link");
                    Label ulbl_Label2 = (Label)ugrv.Rows[row].Cells[1].FindControl("ulbl_Label2");
                    CalendarPopup ucal_Value	= (CalendarPopup)	ugrv.Rows[row].Cells[1].FindControl("ucal_Value");
					CheckBox uchkVal			= (CheckBox) ugrv.Rows[row].Cells[1].FindControl("uchk_Value");

					string fn = (string) ugrv.DataKeys[row].Values["Name"];
					ParameterRow oRow = (ParameterRow) list[fn];
					if(oRow != null)
					{
						// AllowNulls forces AllowEmpty before the mode-specific setup, and both
						// validators are hidden after it so the setup cannot show them again.
						string[] strAllowNulls = GetViewListProperties().AllowNulls;
						if (Array.IndexOf(strAllowNulls, fn) > -1)
						{
							oRow.AllowEmpty = true;
						}
						string strHint = oRow.Hint;
						if(strHint == "")
						{
							strHint = dc.GetHint(fn);
						}
						// A row with a URL shows a link image that opens the lookup page and
						// stores dc in session as "object_temp", which ubtn_link_Click reads back.
						if (oRow.URL != "")
						{
                            uimg_Link.Attributes.Add("OnClick", "jsOpenLookUp('PageRedirector.aspx?id=" + oRow.URL + "&kode=lookup')");
							uimg_Link.Visible = true;
							this.ThePage.Session["object_temp"] = this.dc;
						}
						ulbl.ToolTip = strHint;

						// The ModeEdit value picks which UtilityParameterRows helper configures
						// the row's controls.
						switch (oRow.ModeEdit) 
						{
							case (PropertyProperty.ModeEdit.Entry):			//TextBox (normal, number, memo,) 	
								UtilityParameterRows.SetModeEntry(oRow, this.dc, utxtVal, ulbl_Label2,
									uRv);
								break;
							case (PropertyProperty.ModeEdit.DDL):					//DropDownList
								UtilityParameterRows.SetModeSelect(oRow, dc, utxtVal, uddl_Value,
									uRv);
								break;
							case (PropertyProperty.ModeEdit.Number):					//NumericBox
								UtilityParameterRows.SetModeNumeric(oRow, 
									unumVal, utxtVal, uRv);
								break;
							case (PropertyProperty.ModeEdit.Date):					//Calendar
								ucal_Value.CommandArgument = fn;
								UtilityParameterRows.SetModeDate(oRow, ucal_Value, 
									utxtVal, uRv);
								break;
							case (PropertyProperty.ModeEdit.Check):					//CheckBox
								UtilityParameterRows.SetModeCek(oRow, uchkVal, 
									utxtVal, uRv);
								break;
							case (PropertyProperty.ModeEdit.Memo):					//TextBox (normal, number, memo,) 	
								UtilityParameterRows.SetModeMemo(oRow, dc, 
									utxtVal, uRv);
								break;
							case (PropertyProperty.ModeEdit.ModalLookup):
								UtilityParameterRows.SetModeEntry2(oRow, new TextBox[] {utxtVal, utxtVal2}, 
									ucal_Value, ulbl_Label2, 
									new RequiredFieldValidator[] {uRv, urfv_Value2});
								break;
							case (PropertyProperty.ModeEdit.Rbl):					//Rbl
								UtilityParameterRows.SetModeType(oRow, dc, 
									utxtVal, uRbl, uRv);
								break;
							case (PropertyProperty.ModeEdit.Lookup):					//look up
								UtilityParameterRows.SetModeLookup(oRow, 
									new TextBox[] {utxtVal, utxtVal2, utxtVal3, utxtPar1}, 
									ubtnLoVVal);
								break;
							case (PropertyProperty.ModeEdit.Lookup2):					//look up
								UtilityParameterRows.SetModeLookup2(
									oRow,
									dc, 
									new TextBox[] {utxtVal, utxtVal2, utxtVal3, utxtVal4}, 
									new TextBox[] {utxtPar1, utxtPar2, utxtPar3, utxtPar4, utxtPar5},
									ubtnLoVVal, uimg_LookupVal, urfv_Value2);
								break;
						}
						if (Array.IndexOf(strAllowNulls, fn) > -1)
						{
							uRv.Visible = false;
                            urfv_Value2.Visible = false;
						}

						ubtnLoVVal.CommandArgument = fn;

						// The grid is told apart by comparing references. In the filter grid,
						// refreshable lookups, dropdowns and dates post back and trigger a new
						// search; date changes post back even when refreshing is off.
						if (ugrv == ugrv_filter)
						{
                            uddl_Value.AutoPostBack = false;
							if(oRow.AllowRefresh)
							{
								if (oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup || oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup2)
								{
									ubtnLoVVal.Click += new ImageClickEventHandler(this.ubtn_filter_lookup_Click);
								}
								else if (oRow.ModeEdit == PropertyProperty.ModeEdit.DDL)
								{
									uddl_Value.AutoPostBack = true;
                                    uddl_Value.SelectedIndexChanged += new System.EventHandler(this.uddl_filter_select_Changed);
								}
								else if (oRow.ModeEdit == PropertyProperty.ModeEdit.Date)
								{
                                    ucal_Value.AutoPostBack = true;
                                    ucal_Value.DateChanged += new System.EventHandler(this.uddl_filter_date_Changed);
								}
							}
							else
							{
								// Non-refreshable lookups hide the button and show only the image
								// when the row is enabled.
								if (oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup || oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup2)
								{
									ubtnLoVVal.Visible = false;
									uimg_LookupVal.Visible = oRow.Enable;
								}
								else if (oRow.ModeEdit == PropertyProperty.ModeEdit.Date)
								{
                                    ucal_Value.AutoPostBack = true;
                                    ucal_Value.DateChanged += new System.EventHandler(this.uddl_filter_date_Changed);
								}
							}
						}
						else if (ugrv == ugrv_lookup_filter)
						{
							ubtnLoVVal.Click += new ImageClickEventHandler(this.ubtn_filter_in_lookup_Click);
						}
						else if (ugrv == ugrv_form)
						{				
							uddl_Value.AutoPostBack = false;
							if(oRow.AllowRefresh)
							{
								if (oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup || oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup2)
								{
									ubtnLoVVal.Click += new ImageClickEventHandler(this.ubtn_lookupinform_Click);
								}
								else if (oRow.ModeEdit == PropertyProperty.ModeEdit.DDL)
								{
									uddl_Value.AutoPostBack = true;
                                    uddl_Value.SelectedIndexChanged += new System.EventHandler(this.uddl_RefreshFormEntry2Changed);
								}
								else if (oRow.ModeEdit == PropertyProperty.ModeEdit.Date)
								{
                                    ucal_Value.AutoPostBack = true;
                                    ucal_Value.DateChanged += new System.EventHandler(this.ucal_Value_DateChanged);
								}
							}
							else
							{
								if (oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup || oRow.ModeEdit == PropertyProperty.ModeEdit.Lookup2)
								{
									ubtnLoVVal.Visible = false;
									uimg_LookupVal.Visible = oRow.Enable && oRow.Editable;
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Restores dc from the object DrawForm stored when it showed a link image.
		/// </summary>
		protected void ubtn_link_Click(object sender, ImageClickEventArgs args)
		{
			this.dc = (IDataControl) this.ThePage.Session["object_temp"];
		}

		/// <summary>
		/// Reloads dc by primary key. No match clears the non-key fields and switches to
		/// DataMode.New; a match switches to mode 2. The entry form is redrawn either way.
		/// </summary>
		protected void uddl_RefreshFormEntryChanged(Object sender, EventArgs e)
		{
			try
			{
				BaseBO bo = this.dc.Load("PK");
				if (bo == null)
				{
					ClearDataControl(false);
					this.dc.Mode = (int)DataMode.New;
				}
				else
				{
					this.dc.Mode = 2;
				}
				this.BindDataFormEntry(ugrv_form, ENTRY);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// dc updates its form key from the changed control, and then the entry form is redrawn.
		/// </summary>
		protected void uddl_RefreshFormEntry2Changed(Object sender, EventArgs e)
		{
			this.dc.SetFormKey(HttpContext.Current, sender);
			this.BindDataFormEntry(ugrv_form, ENTRY);
		}

		/// <summary>
		/// After redrawing the filter, the search runs through the page's IViewList implementation,
		/// so ThePage must implement that interface.
		/// </summary>
		protected void uddl_filter_select_Changed(Object sender, EventArgs e)
		{
			this.dc.SetFormKey(HttpContext.Current, sender);
			this.BindDataFormEntry(ugrv_filter, FILTER);
			((IViewList) ThePage).ubtn_Find_Click(null, null);
		}

		protected void uddl_filter_date_Changed(Object sender, EventArgs e)
		{
			dc.DateChanged(sender); 
			this.BindDataFormEntry(ugrv_filter, FILTER);
			// A changed filter date re-runs the search only when dc is in mode 0.
			if (dc.Mode == 0)
			{
				((IViewList) ThePage).ubtn_Find_Click(null, null);
			}
		}

		/// <summary>
		/// On ModePage 31 a filter lookup loads the single record and redraws; elsewhere it applies
		/// the lookup through FilterClick, redraws the filter and runs the search.
		/// </summary>
		protected void ubtn_filter_lookup_Click(object sender, ImageClickEventArgs args)
		{
			if (GetViewListProperties().ModePage == 31)
			{
				this.dc.LoadFilter(HttpContext.Current);
				this.LoadFilter(ugrv_filter, upnl_filter, FILTER);
				this.SetModePage();
			}
			else
			{
				dc.FilterClick(sender); 
				HashTableofParameterRow htPrRow = this.dc.GetFilters(HttpContext.Current);
				this.DrawForm(ugrv_filter, htPrRow);
				((IViewList) ThePage).ubtn_Find_Click(null, null);
			}
		}

		protected void ubtn_filter_in_lookup_Click(object sender, ImageClickEventArgs args)
		{
		}
			
		/// <summary>
		/// A form lookup applies its value, refreshes the page key and redraws the entry form.
		/// </summary>
		protected void ubtn_lookupinform_Click(object sender, ImageClickEventArgs args)
		{			
			dc.FilterClick(sender); 
			dc.SetPageKey(HttpContext.Current);
			this.BindDataFormEntry(ugrv_form, ENTRY);
		}

		/// <summary>
		/// A form date change refreshes the page key and redraws the entry form.
		/// </summary>
		protected void ucal_Value_DateChanged(Object sender, EventArgs e)
		{
			dc.DateChanged(sender); 
			dc.SetPageKey(HttpContext.Current);
			this.BindDataFormEntry(ugrv_form, ENTRY);
		}
		
		/// <summary>
		/// Writes the cached list as semicolon-separated text to a uniquely named file under
		/// ../Temp and returns the relative path as the message, with code "1". Rows always come
		/// from Session["listrows1"], whatever the Position.
		/// </summary>
		public Exception Export()
		{
			string path = "../Temp/" + Guid.NewGuid().ToString("N") + ".csv"; //satu file untuk tiap ekspor.
			string fs = Server.MapPath(path);
			try 
			{
				// Each export entry is "Property=Header" or just "Property"; with none configured,
				// every column is exported under its grid header text.
				string[] strExportFields = this.GetViewListProperties().ExportFields;
				if (strExportFields.Length == 0)
				{
					GridView ugrv = this.ugrv_list;
					DataControlFieldCollection dcfc = this.dc.GetColumns();
					ArrayList arAdvFields = new ArrayList();
					for (int i=0; i<dcfc.Count; i++)
					{
						string fn = UtilityUI.GetFieldName(dcfc[i]);
						int columnId = this.GetViewListProperties().GetRealColumnId(dcfc, i);
						DataControlField dcField = ugrv.Columns[columnId];
						arAdvFields.Add(fn+"="+dcField.HeaderText);
					}
					strExportFields = (string[]) arAdvFields.ToArray(typeof(string));
				}
				using (StreamWriter swFromFile = new StreamWriter(fs))
				{
					string strBuffer = "";
					int j=0;
					//header.
					for (j=0; j<strExportFields.Length; j++)
					{
						// Only the part before the first '=' names the property; the header is the
						// part after it, or the property name when there is no '='.
						string[] LabelName = strExportFields[j].Split('=');
						string Name = LabelName[0];
						string Label = Name;
						if(LabelName.Length > 1)
						{
							Label = LabelName[1];
						}
						else
						{
							Label = Name;
						}
						strBuffer += Label;
						if(j<strExportFields.Length - 1)
							strBuffer += ";";
					}
					swFromFile.WriteLine(strBuffer);
					//Isi.
					IList list = (IList) ThePage.Session["listrows1"];
					for(int i=0; i<list.Count; i++)
					{
						IDataControl ic = (IDataControl) list[i];
						strBuffer = "";
						for (j=0; j<strExportFields.Length; j++)
						{
							string[] LabelName = strExportFields[j].Split('=');
							string Name = LabelName[0];
							// Values are written with their default string form and are not
							// quoted.
							strBuffer = strBuffer + ic.GetType().GetProperty(Name).GetValue(ic, null);
							if(j<strExportFields.Length - 1)
								strBuffer += ";";
						}
						swFromFile.WriteLine(strBuffer);
					}
				}
			} 
			catch (Exception e) 
			{
				return e;
			}
			return new Exception(path, new Exception("1"));
		}

		/// <summary>
		/// Prepares the add popup for a tree action: POSITION_LIST adds a child, keeping a clone of
		/// the loaded row in Session["PARENT"]; POSITION_LIST_DETIL adds a sibling. An error from
		/// LoadData or from the tree-view call leaves the popup closed and is returned.
		/// </summary>
		protected Exception AddData(object sender, int row, int mode, ModalPopupProperties Mpp, Label ulbl_Judul)
		{
			Exception e = null;
			try
			{
				e = LoadData(row);
				dc.SetPageKey(HttpContext.Current);
				if (mode == POSITION_LIST)
				{
					ulbl_Judul.Text = this.GetViewListProperties().TitleList + " - ADD ANAK";
					BaseBO clone = (BaseBO) dc.Clone();
					this.ThePage.Session["PARENT"] = clone;
					try
					{
						((IDataControlTreeView) this.dc).LoadAddChild(HttpContext.Current);
					}
					catch (Exception ex)
					{
						e = ex;
					}
				}
				else if(mode == POSITION_LIST_DETIL)
				{
					ulbl_Judul.Text = this.GetViewListProperties().TitleList + " - ADD SAUDARA";
					try
					{
						((IDataControlTreeView) this.dc).LoadAddNode(HttpContext.Current);
					}
					catch (Exception ex)
					{
						e = ex;
					}
				}
				if (e == null)
				{
					BindDataFormEntry(ugrv_form, ENTRY);
					((GridView) sender).SelectedIndex = -1;
					ResetForm(true);
					Mpp.Show();
				}
			}
			catch(Exception ex)
			{
				e = ex;
			}
			return e;
		}
	}
}
