/*
 * Maintains the Config_KRA rows that link a company and an agency to an intermediary ID and an
 * upload user ID, using a DevExpress grid that the client drives through callbacks. On first load
 * the page checks for a session user, fills the company and agency combos from their master
 * tables, and binds the grid with every Config_KRA row. After that, callbacks refresh the combos
 * or run grid commands. The grid callback takes a tilde-separated parameter whose first part
 * selects save, edit, update or delete, and the outcome goes back to the client as JSProperties
 * flags. Without a "userid" in session, each handler returns before touching data.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Web.Security;
using System.Data;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;

public partial class KRA_KRA_CreateIntermediatory : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Created fresh inside each handler that uses it. Page_PreInit sets it only on the first
    /// request, so later requests cannot rely on that instance.
    /// </summary>
    GenericMethod oGenericMethod;
    GenericStoreProcedure oGenericStoreProcedure;
    /// <summary>
    /// Built with each page instance from the DBConnectionDefault app setting. BindCompany and
    /// BindAgency read through it, while grid data and name lookups go through GenericMethod.
    /// </summary>
    DBEngine oDBEngine = new DBEngine(System.Configuration.ConfigurationManager.AppSettings["DBConnectionDefault"]);
    AspxHelper oAspxHelper;
    /// <summary>
    /// Calls PageInitializer with the single "iexcel" entry on the first request only; postbacks
    /// and callbacks skip it.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // not for every postback, only first time when the page loads..
        if (!this.IsPostBack)
        {
            string[] CoreProcedure = { "iexcel" };
            oGenericMethod = new GenericMethod();
            oGenericMethod.PageInitializer(GenericMethod.WhichCall.MasterPrinciple, CoreProcedure);
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a session user, only the client SignOff script is registered and nothing is
        // bound or loaded.
        if (System.Web.HttpContext.Current.Session["userid"] == null)
        {
            this.Page.ClientScript.RegisterStartupScript(GetType(), "SighOff", "<script>SignOff();</script>");
            return;
        }
        this.Page.ClientScript.RegisterStartupScript(GetType(), "PageLoad12", "<script>PageLoad();</script>");
        this.Page.ClientScript.RegisterStartupScript(GetType(), "heightL", "<script>height();</script>");
        // Combos and grid are bound only on first load, and Reset is queued once after that
        // initial bind. Later refreshes come through the callbacks below.
        if (!IsPostBack)
        {
            BindCompany();
            BindAgency();
            BindGrid();
            this.Page.ClientScript.RegisterStartupScript(GetType(), "Reset", "<script>Reset();</script>");
        }
    }
    /// <summary>
    /// Rebinds the company list from tbl_master_company when the client asks, and does nothing once
    /// the session has no user.
    /// </summary>
    protected void CmbCompanyName_Callback(object source, CallbackEventArgsBase e)
    {
        if (Session["userid"] == null)
        {
            return;
        }
        BindCompany();
    }
    protected void cmbAgency_Calback(object source, CallbackEventArgsBase e)
    {
        if (Session["userid"] == null)
        {
            return;
        }
        BindAgency();
    }
    /// <summary>
    /// Doubles every single quote so the value can sit inside a quoted SQL literal. For example,
    /// O'Neil becomes O''Neil. A null value becomes an empty string through Convert.ToString.
    /// </summary>
    private static string EscapeSql(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }
    /// <summary>
    /// Dispatches on the first '~' field of the callback parameter: "SaveProfession", "Edit",
    /// "UpdateProfession" or "Delete". Each branch sets one JSProperties flag that the client
    /// script reads after the callback.
    /// </summary>
    protected void GvCredential_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        if (Session["userid"] == null)
        {
            return;
        }
        int value = 0;
        int Update = 0;
        int Delete = 0;

        // Every result flag is cleared first so that a flag from an earlier callback is not sent
        // back again.
        GvCredential.JSProperties["cpinsert"] = null;
        GvCredential.JSProperties["cpEdit"] = null;
        GvCredential.JSProperties["cpUpdate"] = null;
        GvCredential.JSProperties["cpExists"] = null;
        GvCredential.JSProperties["cpDelete"] = null;




        oGenericMethod = new GenericMethod();
        // For "Delete~15", Key is "Delete" and editid is "15". A parameter without '~' leaves
        // editid null.
        string Key = e.Parameters.ToString().Split('~')[0];
        string editid = null;
        if (e.Parameters.ToString().Contains("~"))
        {
            editid = e.Parameters.ToString().Split('~')[1];
        }
        if (Key == "SaveProfession")
        {
            // Looks for an existing row with the same company and agency. A first element of "n"
            // is taken to mean no match, so each pair can be saved only once and a repeat returns
            // cpExists.
            string[] ExistID = oGenericMethod.GetFieldValue1("Config_KRA", "KRA_Agency", "KRA_CompanyID='" + EscapeSql(CmbCompanyName.SelectedItem.Value) + "' and KRA_Agency='" + EscapeSql(cmbAgency.SelectedItem.Value) + "'", 1);
            if (ExistID[0] != "n")
            {
                GvCredential.JSProperties["cpExists"] = "Exists";
            }
            else
            {
                // Records the session user as KRA_CreateUser. The grid is rebound only when the
                // insert reports at least one affected row.
                value = oGenericMethod.Insert_Table("Config_KRA", "KRA_CompanyID,KRA_Agency,KRA_IntermediaryID,KRA_UploadUserId,KRA_CreateUser", "'" + EscapeSql(CmbCompanyName.SelectedItem.Value) + "','" + EscapeSql(cmbAgency.SelectedItem.Value) + "','" + EscapeSql(txtIntermediatoryID.Text) + "','" + EscapeSql(txtUploadUser.Text) + "','" + Session["userid"] + "'");
                if (value > 0)
                {
                    GvCredential.JSProperties["cpinsert"] = "Success";
                    BindGrid();
                }
                else
                {
                    GvCredential.JSProperties["cpinsert"] = "fail";
                }
            }
        }
        // Edit changes no data; it echoes fields 1 to 5 of the parameter back as cpEdit so the
        // client can fill the form. It needs all six '~' parts, as in "Edit~C1~3~INT9~U7~15", and
        // fewer parts throw IndexOutOfRangeException.
        if (Key == "Edit")
        {
            string CompanyID = e.Parameters.ToString().Split('~')[1];
            string Agency = e.Parameters.ToString().Split('~')[2];
            string IntermediaryID = e.Parameters.ToString().Split('~')[3];
            string UploadUserID = e.Parameters.ToString().Split('~')[4];
            string KRAID = e.Parameters.ToString().Split('~')[5];

            GvCredential.JSProperties["cpEdit"] = "EditData~" + CompanyID + "~" + Agency + "~" + IntermediaryID + "~" + UploadUserID + "~" + KRAID + "";
        }

        if (Key == "UpdateProfession")
        {
            // TryParse leaves editKey at 0 when editid is null or not numeric, so the statement
            // then targets KRA_ID=0.
            int editKey;
            int.TryParse(editid, out editKey);
            // Overwrites every editable column from the current form values and records the
            // session user as KRA_ModifyUser.
            Update = oGenericMethod.Update_Table("config_kra", "KRA_CompanyID='" + EscapeSql(CmbCompanyName.SelectedItem.Value) + "',KRA_Agency='" + EscapeSql(cmbAgency.SelectedItem.Value) + "',KRA_IntermediaryID='" + EscapeSql(txtIntermediatoryID.Text) + "',KRA_UploadUserId='" + EscapeSql(txtUploadUser.Text) + "',KRA_ModifyUser='" + Session["userid"] + "'", "KRA_ID=" + editKey);
            if (Update > 0)
            {
                GvCredential.JSProperties["cpUpdate"] = "Success";
                BindGrid();
            }
            else
            {
                GvCredential.JSProperties["cpUpdate"] = "fail";
            }
        }
        if (Key == "Delete")
        {
            int editKey;
            int.TryParse(editid, out editKey);
            // Deletes by KRA_ID alone. The grid is refreshed only when a row was actually removed.
            Delete = oGenericMethod.Delete_Table("config_kra", "KRA_ID=" + editKey);
            if (Delete > 0)
            {
                GvCredential.JSProperties["cpDelete"] = "Success";
                BindGrid();
            }
            else
            {
                GvCredential.JSProperties["cpDelete"] = "Fail";
            }
        }
    }
    /// <summary>
    /// Returns 1 when at least one company was found and bound; otherwise it returns 0 and leaves
    /// the combo empty. The "Select CompanyName" item with value "0" is added ahead of the
    /// companies only in the found case.
    /// </summary>
    protected int BindCompany()
    {
        int rtnValue = 0;
        CmbCompanyName.Items.Clear();
        DataTable dtCompNames = oDBEngine.GetDataTable("tbl_master_company", "DISTINCT cmp_internalid as ID,cmp_Name as Name", null);
        if (dtCompNames.Rows.Count > 0)
        {
            oAspxHelper = new AspxHelper();
            oAspxHelper.Bind_Combo(CmbCompanyName, dtCompNames, "Name", "ID", 0);
            CmbCompanyName.Items.Insert(0, new DevExpress.Web.ASPxEditors.ListEditItem("Select CompanyName", "0"));
            dtCompNames.Dispose();
            rtnValue = 1;
        }
        return rtnValue;
    }
    /// <summary>
    /// Works like BindCompany against Master_KycRA and returns 1 only when agencies were bound.
    /// </summary>
    protected int BindAgency()
    {
        int rtnValue = 0;
        cmbAgency.Items.Clear();
        // The display text joins KycRA_Name with KycRA_ShortName in brackets, so "Alpha" and "AL"
        // give "Alpha[AL]".
        DataTable dtAgencyNames = oDBEngine.GetDataTable("Master_KycRA", "DISTINCT KycRA_ID as ID,KycRA_Name+'['+KycRA_ShortName+']' as Name", null);
        if (dtAgencyNames.Rows.Count > 0)
        {
            oAspxHelper = new AspxHelper();
            oAspxHelper.Bind_Combo(cmbAgency, dtAgencyNames, "Name", "ID", 0);
            cmbAgency.Items.Insert(0, new DevExpress.Web.ASPxEditors.ListEditItem("Select Agency Name", "0"));
            dtAgencyNames.Dispose();
            rtnValue = 1;
        }
        return rtnValue;
    }
    /// <summary>
    /// Loads every Config_KRA row, whatever company is selected. When the table is empty, DataBind
    /// is not called and the grid is not rebound.
    /// </summary>
    protected void BindGrid()
    {
        oGenericMethod = new GenericMethod();
        string CompanyCode = Convert.ToString(CmbCompanyName.SelectedItem.Value);
        DataTable dtConfigKRA = oGenericMethod.GetDataTable("SELECT KRA_ID,KRA_CompanyID,KRA_Agency,KRA_IntermediaryID,KRA_UploadUserId FROM Config_KRA");

        if (dtConfigKRA.Rows.Count > 0)
        {
            GvCredential.DataSource = dtConfigKRA;
            GvCredential.DataBind();
        }
    }
    /// <summary>
    /// Looks up a company name by cmp_internalid and returns an empty string when the table is null
    /// or has no row. It is protected so that page markup can call it.
    /// </summary>
    protected string GetCompany(string cmpID)
    {
        string Result = "";
        oGenericMethod = new GenericMethod();
        DataTable dtCompanyName = oGenericMethod.GetDataTable("select cmp_name From tbl_master_company where cmp_internalid='" + EscapeSql(cmpID) + "'");
        if (dtCompanyName != null && dtCompanyName.Rows.Count > 0)
        {
            Result = dtCompanyName.Rows[0][0].ToString();
        }
        return Result;
    }
    /// <summary>
    /// Returns the bare KycRA_Name for an agency ID, or an empty string when no row is found.
    /// </summary>
    protected string GetAgency(string agencyID)
    {
        string Result = "";
        oGenericMethod = new GenericMethod();
        DataTable dtAgencyName = oGenericMethod.GetDataTable("select KycRA_Name From Master_KycRA where KycRA_ID='" + EscapeSql(agencyID) + "'");
        if (dtAgencyName != null && dtAgencyName.Rows.Count > 0)
        {
            Result = dtAgencyName.Rows[0][0].ToString();
        }
        return Result;
    }
    /// <summary>
    /// Does the same lookup as GetAgency but returns the "Name[ShortName]" form used in the agency
    /// combo, so displayed text matches the dropdown entries.
    /// </summary>
    protected string GetAgencyName(string agencyID)
    {
        string Result = "";
        oGenericMethod = new GenericMethod();
        DataTable dtAgencyName = oGenericMethod.GetDataTable("select KycRA_Name+'['+KycRA_ShortName+']' as Name From Master_KycRA where KycRA_ID='" + EscapeSql(agencyID) + "'");
        if (dtAgencyName != null && dtAgencyName.Rows.Count > 0)
        {
            Result = dtAgencyName.Rows[0][0].ToString();
        }
        return Result;
    }
}
