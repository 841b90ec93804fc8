/*
 * Supports the KRA registration form for one application number and company. It fills combos,
 * answers small client callbacks, and decides whether the current user may open or continue an
 * application. Work in progress is tracked as XML files under ../KRA/KRADoc, named from the
 * application number, the company ID, an entry profile letter and a Saved or Inserting state.
 * CbpAppliNo_Callback reads these files to judge ownership, and CbpImage_Callback reads the
 * document record file to validate attachments. Results reach the browser as JSProperties flags,
 * or for the account holder type as rendered HTML through the RaiseCallbackEvent and
 * GetCallbackResult pair. The user and the entry profile both come from session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using DevExpress.Web.ASPxClasses;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing.Imaging;



public partial class KRA_Pages_RegistrationForm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, ICallbackEventHandler
{
    DBEngine oDBEngine = new DBEngine(ConfigurationManager.AppSettings["DBConnectionDefault"]);
    AspxHelper oAspxHelper = new AspxHelper();
    GenericMethod oGenericMethod = new GenericMethod();
    GenericXML oGenericXML = new GenericXML();
    /// <summary>
    /// Reads session on every access, so a missing "userid" yields an empty string rather than
    /// null.
    /// </summary>
    string _UserID
    {
        get { return Convert.ToString(Session["userid"]); }
    }
    // M Biz team, C agent, F and P final entry
    string _EntryProfileType
    {
        get { return Convert.ToString(Session["EntryProfileType"]); }
    }
    /// <summary>
    /// CompanyID, AppliNo and ClntType read the posted control values on each access, so they
    /// reflect what the client sent with the current request or callback.
    /// </summary>
    string CompanyID
    {
        get { return Convert.ToString(ComboCompany.Value); }
    }
    string AppliNo
    {
        get { return TxtAppliNo.Text; }
    }
    string ClntType
    {
        get { return RdoClntType.SelectedValue; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers a client function CallServer(arg, context) that sends arg to
        // RaiseCallbackEvent and hands GetCallbackResult's string to ReceiveServerData. It is
        // registered on every request so the function still exists after postbacks.
        string cbReference = Page.ClientScript.GetCallbackEventReference(this, "arg", "ReceiveServerData", "context");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "CallServer", "function CallServer(arg, context) { " + cbReference + "; }", true);
        if (!IsPostBack)
        {
            // The company combo is filled once, with a "Select" item of value "0" placed ahead of
            // the companies.
            BindComboPageLoad("tbl_master_company", "cmp_internalid,cmp_Name", null, ComboCompany, "cmp_Name", "cmp_internalid", 0, "Yes");
        }
    }
    // The client type, from CallServer: binds the account holder types and sends them back rendered.
    public void RaiseCallbackEvent(string eventArgument)
    {
        FillHolderType(eventArgument);
    }
    /// <summary>
    /// Runs after RaiseCallbackEvent within the same callback and returns the account holder combo
    /// as HTML for the client to insert. When FillHolderType skipped binding for an empty argument,
    /// the combo renders as it already stood.
    /// </summary>
    public string GetCallbackResult()
    {
        StringWriter sw = new StringWriter();
        cmbAccHolderType.RenderControl(new HtmlTextWriter(sw));
        return sw.ToString();
    }
    /// <summary>
    /// Returns a DataSet with one table and one row whose single cell is "Exist" or "NotExist",
    /// depending on whether Trans_KRARegistration holds this company and application number. Both
    /// values have their quotes doubled before going into the SQL.
    /// </summary>
    DataSet ForKRADocId(string CompID, string ApplicationNo)
    {
        DataSet ds = new DataSet();
        ds.Tables.Add(oGenericMethod.GetDataTable("select case when exists(select 1 from Trans_KRARegistration where KRAReg_CompanyID='" + CompID.Replace("'", "''") + "' and KRAReg_ApplicationNo='" + ApplicationNo.Replace("'", "''") + "') then 'Exist' else 'NotExist' end"));
        return ds;
    }
    /// <summary>
    /// Reads FieldName from TableName under the optional WhereClause and binds the result to Combo.
    /// When AddSelect is "Yes", a "Select" item with value "0" is inserted at index 0 after
    /// binding, which moves every bound item down by one.
    /// </summary>
    protected void BindComboPageLoad(string TableName, string FieldName, string WhereClause, DevExpress.Web.ASPxEditors.ASPxComboBox Combo, string TextField, string ValueField, int? SelectedIndex, string AddSelect)
    {
        DataTable dt = oDBEngine.GetDataTable(TableName, FieldName, WhereClause);
        oAspxHelper.Bind_Combo(Combo, dt, TextField, ValueField, SelectedIndex);
        if (AddSelect == "Yes")
        {
            Combo.Items.Insert(0, new DevExpress.Web.ASPxEditors.ListEditItem("Select", "0"));
        }
    }
    /// <summary>
    /// Branches are limited to the selected company, so the list depends on ComboCompany carrying a
    /// value in the posted state.
    /// </summary>
    protected void BindShowBranchHierarchy()
    {
        BindComboPageLoad("tbl_master_branch", "branch_id,branch_description", "branch_companyID='" + CompanyID.Replace("'", "''") + "'", cmbBranch, "branch_description", "branch_id", 0, "Yes");
    }
    /// <summary>
    /// Lists each distinct gpm_Type once and uses the type as both text and value.
    /// </summary>
    protected void BindGroupType()
    {
        BindComboPageLoad("tbl_master_groupMaster", "DISTINCT gpm_Type", null, ddlgrouptype, "gpm_Type", "gpm_Type", 0, "Yes");
    }
    /// <summary>
    /// Fills txtName with the first and last name of the contact whose cnt_UCC matches, joined by a
    /// space, or clears it when no contact matches.
    /// </summary>
    protected void BindShowIPVName(string UCIC, TextBox txtName)
    {
        DataTable dt = oDBEngine.GetDataTable("tbl_master_contact", "cnt_firstName+' '+cnt_lastName", "cnt_UCC='" + UCIC.Replace("'", "''") + "'");
        txtName.Text = dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
    }
    /// <summary>
    /// A null or empty FlagId leaves the combo unbound. Otherwise holder types are filtered by
    /// AccountTypeTypeOfRecord, with quotes doubled.
    /// </summary>
    private void FillHolderType(string FlagId)
    {
        if (!string.IsNullOrEmpty(FlagId))
        {
            DataTable dt = oDBEngine.GetDataTable("Master_AccountHolderType", "AccountTypeDescription,AccountTypeId", "AccountTypeTypeOfRecord='" + FlagId.Replace("'", "''") + "'");
            oAspxHelper.Bind_Combo(cmbAccHolderType, dt, "AccountTypeDescription", "AccountTypeId", null);
        }
    }

    /// <summary>
    /// Handles "CheckAppliNoExist~&lt;appNo&gt;" and then rebinds the branch combo on every
    /// callback, whatever the command. The checks run in sequence, and each one may overwrite
    /// cpAppliNoCheck, so the client sees the value from the last check that set it: first the
    /// database check, then the file checks for the current profile.
    /// </summary>
    protected void CbpAppliNo_Callback(object source, CallbackEventArgsBase e)
    {
        CbpAppliNo.JSProperties["cpAppliNoCheck"] = null;
        string strSplitCommand = e.Parameter.Split('~')[0];

        if (strSplitCommand == "CheckAppliNoExist")
        {
            string ApplicationNo = e.Parameter.Split('~')[1];
            DataSet dsForm;



            #region Check KRADocID Exist or Not
            // Sets "Exist" when the application is already registered, but the file checks below
            // may replace it. ComboCompany.Value must be set here, because ToString on a null
            // value throws.
            dsForm = ForKRADocId(ComboCompany.Value.ToString(), ApplicationNo);
            string val = dsForm.Tables[0].Rows[0][0].ToString();
            if (val == "Exist")
            {
                CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Exist";
            }
            #endregion Check KRADocID Exist or Not

            #region Check Existance for Biz Team
            // Checks in this order: the biz team's own Saved file, its own Inserting file, then
            // the agent's Saved and Inserting files. For its own files the flag is "UserSaved" or
            // "UserInserting" when CreatedBy matches the session user, and "Invalid" otherwise.
            if (_EntryProfileType == "M")
            {
                // Paths are resolved with Server.MapPath for the existence check, and the same
                // relative path is passed to ReadXml. The first row of the file's first table
                // holds CreatedBy and FormNo.
                if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Saved")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Saved");
                    if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserSaved";
                    }
                    else
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Invalid";
                    }
                }
                else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Inserting")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Inserting");
                    if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserInserting";
                    }
                    else
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Invalid";
                    }
                }
                else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Saved")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Saved");
                    // For a file from the other profile, the flag is the stored FormNo followed by
                    // '!'. For example, FormNo 1042 gives "1042!", which differs from all the
                    // fixed status words.
                    CbpAppliNo.JSProperties["cpAppliNoCheck"] = dsForm.Tables[0].Rows[0]["FormNo"].ToString() + '!';
                }
                else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Inserting")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Inserting");
                    CbpAppliNo.JSProperties["cpAppliNoCheck"] = dsForm.Tables[0].Rows[0]["FormNo"].ToString() + '!';
                }
            }
            #endregion Check Existance for Biz Team


            #region Check Existance for Agent
            // Mirrors the biz team branch with the roles swapped: C files are checked for
            // ownership first, and then M files yield FormNo plus '!'.
            if (_EntryProfileType == "C")
            {
                if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Saved")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Saved");
                    if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserSaved";
                    }
                    else
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Invalid";
                    }
                }
                else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Inserting")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Inserting");
                    if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserInserting";
                    }
                    else
                    {
                        CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Invalid";
                    }
                }
                else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Saved")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Saved");
                    CbpAppliNo.JSProperties["cpAppliNoCheck"] = dsForm.Tables[0].Rows[0]["FormNo"].ToString() + '!';
                }
                else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Inserting")))
                {
                    dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Inserting");
                    CbpAppliNo.JSProperties["cpAppliNoCheck"] = dsForm.Tables[0].Rows[0]["FormNo"].ToString() + '!';
                }
            }
            #endregion Check Existance for Agent

            #region CheckExist for Both

            // Final entry ("F" or "P") gets "Invalid" while any M or C file, saved or inserting,
            // still exists for the application.
            if (_EntryProfileType == "F" || _EntryProfileType =="P")
            {
                if ((File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Saved"))) ||
                    (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_M_Inserting"))) ||
                    (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Saved"))) ||
                    (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_C_Inserting"))))
                {
                    CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Invalid";
                }
                else if ((File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_F_Saved"))) ||
                    (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_F_Inserting"))) ||
                    (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_P_Saved"))) ||
                    (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_P_Inserting"))))
                {
                    // Among final files the order is F_Saved, F_Inserting, P_Saved, P_Inserting,
                    // and the first one that exists decides. Its creator gets "UserSaved" or
                    // "UserInserting", and anyone else gets "Final". When none of these files
                    // exist, the flag stays as the database check left it.
                    if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_F_Saved")))
                    {
                        dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_F_Saved");
                        if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserSaved";
                        }
                        else
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Final";
                        }
                    }
                    else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_F_Inserting")))
                    {
                        dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_F_Inserting");
                        if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserInserting";
                        }
                        else
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Final";
                        }
                    }
                    else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_P_Saved")))
                    {
                        dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_P_Saved");
                        if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserSaved";
                        }
                        else
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Final";
                        }
                    }
                    else if (File.Exists(Server.MapPath("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_P_Inserting")))
                    {
                        dsForm = oGenericXML.ReadXml("../KRA/KRADoc/KRA_" + ApplicationNo + "_" + CompanyID + "_P_Inserting");
                        if (dsForm.Tables[0].Rows[0]["CreatedBy"].ToString() == _UserID)
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "UserInserting";
                        }
                        else
                        {
                            CbpAppliNo.JSProperties["cpAppliNoCheck"] = "Final";
                        }
                    }
                }
            }
            #endregion CheckExist for Both
        }

        // Runs on every CbpAppliNo callback, including unknown commands, so the branch list always
        // follows the company posted with the callback.
        BindShowBranchHierarchy();
    }
    /// <summary>
    /// Binds group types only for the "GroupTypeBind" command and sets cpBind to "T" so the client
    /// knows the list has arrived. Any other command leaves cpBind null.
    /// </summary>
    protected void ddlgrouptype_Callback(object source, CallbackEventArgsBase e)
    {
        string strSplitCommand = e.Parameter.Split('~')[0];
        ddlgrouptype.JSProperties["cpBind"] = null;
        if (strSplitCommand == "GroupTypeBind")
        {
            BindGroupType();
            ddlgrouptype.JSProperties["cpBind"] = "T";
        }
    }
    /// <summary>
    /// Expects "BindIPVBy~&lt;UCIC&gt;" and fills TxtIPVby. A parameter without the second part
    /// throws IndexOutOfRangeException.
    /// </summary>
    protected void CbpIpvBy_Callback(object source, CallbackEventArgsBase e)
    {
        string strSplitCommand = e.Parameter.Split('~')[0];
        if (strSplitCommand == "BindIPVBy")
        {
            string UCIC = e.Parameter.Split('~')[1];
            BindShowIPVName(UCIC, TxtIPVby);
        }
    }
    /// <summary>
    /// Works the same as CbpIpvBy_Callback for the "BindIPVCHBy" command, but fills TxtCHIPVby
    /// instead.
    /// </summary>
    protected void CbpCHIpvBy_Callback(object source, CallbackEventArgsBase e)
    {
        string strSplitCommand = e.Parameter.Split('~')[0];
        if (strSplitCommand == "BindIPVCHBy")
        {
            string UCIC = e.Parameter.Split('~')[1];
            BindShowIPVName(UCIC, TxtCHIPVby);
        }
    }
    /// <summary>
    /// Validates the document records for the current application, company and profile. All four
    /// flags are cleared first, and each failure sets one flag and returns, so the later checks are
    /// skipped.
    /// </summary>
    protected void CbpImage_Callback(object source, CallbackEventArgsBase e)
    {
        CbpImage.JSProperties["cpImageChecked"] = null;
        CbpImage.JSProperties["cpDocumentCheckng"] = null;
        CbpImage.JSProperties["cpPartnerDocumentCheckng"] = null;
        CbpImage.JSProperties["cpPartnerCheckng"] = null;
        string strSplitCommand = e.Parameter.Split('~')[0];
        if (strSplitCommand == "CheckImage")
        {
            // For example, application 55, company C1 and profile M give
            // ../KRA/KRADoc/KRADocRecords_55_C1_M.
            string FileName = "../KRA/KRADoc/KRADocRecords_" + AppliNo + "_" + CompanyID + "_" + _EntryProfileType + "";

            int Count = 0, DuplicateCount = 0, CustomerCount = 0;
            // A missing record file means nothing was attached, so cpDocumentCheckng becomes "F"
            // before any other check runs.
            if (!File.Exists(Server.MapPath(FileName)))
            {
                CbpImage.JSProperties["cpDocumentCheckng"] = "F";
                return;
            }
            if (File.Exists(Server.MapPath(FileName)))
            {
                DataSet dsKRA = oGenericXML.ReadXml(FileName);
                for (int i = 0; i < dsKRA.Tables[0].Rows.Count; i++)
                {
                    if (dsKRA.Tables[0].Rows[i]["ApplicableFor"].ToString() == "Customer/Client")
                    {
                        CustomerCount++;
                    }
                }
                if (CustomerCount < 0)
                {
                    CbpImage.JSProperties["cpDocumentCheckng"] = "F";
                }

                // Fewer than three records gives "Less" before the duplicate and mandatory checks
                // run.
                if (dsKRA.Tables[0].Rows.Count < 3)
                {
                    CbpImage.JSProperties["cpDocumentCheckng"] = "Less";
                    return;
                }
                else
                {
                    // Compares every pair of records by doc_documentTypeId. Each matching pair is
                    // counted twice, once from each side, and any count above zero sets "Exist".
                    for (int i = 0; i < dsKRA.Tables[0].Rows.Count; i++)
                    {
                        string documentType = dsKRA.Tables[0].Rows[i]["doc_documentTypeId"].ToString();
                        for (int j = 0; j < dsKRA.Tables[0].Rows.Count; j++)
                        {
                            if (documentType == dsKRA.Tables[0].Rows[j]["doc_documentTypeId"].ToString() && i != j)
                            {
                                DuplicateCount++;
                            }
                        }
                    }

                    if (DuplicateCount > 0)
                    {
                        CbpImage.JSProperties["cpDocumentCheckng"] = "Exist";
                        return;
                    }

                    #region Mandatory 3 Checking
                    // Queries tbl_master_documentType once per record and counts the records whose
                    // type is flagged mandatory for Customer/Client. At least three are required:
                    // with four records of which two are mandatory types, Count is 2 and the
                    // result is "Less".
                    for (int i = 0; i < dsKRA.Tables[0].Rows.Count; i++)
                    {
                        DataTable dt = oDBEngine.GetDataTable("tbl_master_documentType", "dty_mandatory", "dty_id=" + dsKRA.Tables[0].Rows[i]["doc_documentTypeId"] + " and dty_applicableFor = 'Customer/Client'");
                        if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() == "1")
                        {
                            Count++;
                        }
                    }

                    if (Count < 3)
                    {
                        CbpImage.JSProperties["cpDocumentCheckng"] = "Less";
                        return;
                    }
                    #endregion
                    #region  Partt
                    // Client type "N" also needs a partner record file in the Inserting state;
                    // without it, cpPartnerCheckng is "F". When that file exists, the document
                    // records must include at least one ContactPerson row, or
                    // cpPartnerDocumentCheckng becomes "F". Only then is cpImageChecked set to
                    // "T".
                    if (ClntType == "N")
                    {
                        int ContactPersonCount = 0;
                        if (File.Exists(Server.MapPath("../KRA/KRADoc/KRAPartnerRecords_" + AppliNo + "_" + CompanyID + "_" + _EntryProfileType + "_Inserting")))
                        {
                            if (File.Exists(Server.MapPath(FileName)))
                            {
                                dsKRA = oGenericXML.ReadXml(FileName);
                                for (int i = 0; i < dsKRA.Tables[0].Rows.Count; i++)
                                {
                                    if (dsKRA.Tables[0].Rows[i]["ApplicableFor"].ToString() == "ContactPerson")
                                    {
                                        ContactPersonCount++;
                                    }
                                }
                                if (ContactPersonCount == 0)
                                {
                                    CbpImage.JSProperties["cpPartnerDocumentCheckng"] = "F";
                                    return;
                                }
                                else
                                {
                                    CbpImage.JSProperties["cpImageChecked"] = "T";
                                }
                            }
                        }
                        else
                        {
                            CbpImage.JSProperties["cpPartnerCheckng"] = "F";
                            return;
                        }
                    }
                    #endregion
                    else
                    {
                        // Every other client type passes once the count, duplicate and mandatory
                        // checks succeed.
                        CbpImage.JSProperties["cpImageChecked"] = "T";
                    }
                }
            }
        }
    }
    /// <summary>
    /// Parameter "N" selects one fixed set of AnnualIncome_IDs, and any other value selects
    /// another. Both sets keep only rows where at least one of the three external ID columns is not
    /// null, and a "Select" item goes first.
    /// </summary>
    protected void ComboAnnualIncm_Callback(object source, CallbackEventArgsBase e)
    {
        string callback = e.Parameter.ToString();
        if (callback == "N")
        {
            BindComboPageLoad("Master_AnnualIncome", "AnnualIncome_Description,AnnualIncome_ID", "(AnnualIncome_CVLID is not null or AnnualIncome_DotExID is not null or AnnualIncome_NDMLId is not null) and AnnualIncome_ID in(12,13,14,16,18,27)", ComboAnnualIncm, "AnnualIncome_Description", "AnnualIncome_ID", 0, "Yes");
        }
        else
        {
            BindComboPageLoad("Master_AnnualIncome", "AnnualIncome_Description,AnnualIncome_ID", "(AnnualIncome_CVLID is not null or AnnualIncome_DotExID is not null or AnnualIncome_NDMLId is not null) and AnnualIncome_ID in(12,13,14,16,17)", ComboAnnualIncm, "AnnualIncome_Description", "AnnualIncome_ID", 0, "Yes");
        }
    }
}
