/*
 * Drives the registration page's callbacks through Browser. It checks application numbers against
 * stored records and against XML drafts written into the KRADoc folder, the group-type and
 * IPV-name lists, the document checks, and how the client type filters the income and
 * account-holder lists.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

public class RegistrationFormTests
{
    const string Page = "KRA/Pages/RegistrationForm.aspx";

    // The page's "../KRA/KRADoc/..." files, which other parts of the ERP write.
    static void Write(string name, string[] columns, params string[][] rows)
    {
        DataTable table = new DataTable();
        foreach (string column in columns) table.Columns.Add(column);
        foreach (string[] row in rows) table.Rows.Add(row);
        DataSet set = new DataSet();
        set.Tables.Add(table);
        // From the test output directory, four levels up reaches the repository, and
        // KRA/KRA/KRADoc is where the page's ../KRA/KRADoc points from KRA/Pages.
        string folder = Path.Combine(AppContext.BaseDirectory, "../../../../src/NortaVo.brinelin/KRA/KRA/KRADoc");
        Directory.CreateDirectory(folder);
        // WriteXml leaves out the schema by default, so every column reads back as a string.
        set.WriteXml(Path.Combine(folder, name));
    }

    [Fact]
    public void CheckingAStoredApplicationNumberListsTheCompanysBranches()
    {
        // APP1000 is stored for COR0000001, whose branches include Kolkata and Mumbai but not
        // Delhi.
        var answer = new Browser(Page).Control("CbpAppliNo", "CheckAppliNoExist~APP1000", ("ComboCompany", "COR0000001"));
        Assert.Equal("Exist", (string)answer["p"]["cpAppliNoCheck"]);
        Assert.Matches("Kolkata[\\s\\S]*Mumbai", (string)answer["h"]);
        Assert.DoesNotContain("Delhi", (string)answer["h"]);
    }

    [Theory]
    [InlineData("M", "M_Saved", "7", "UserSaved")]
    [InlineData("M", "M_Inserting", "8", "Invalid")]
    [InlineData("M", "C_Saved", "8", "F-11!")]
    [InlineData("C", "C_Inserting", "7", "UserInserting")]
    [InlineData("C", "M_Inserting", "8", "F-11!")]
    [InlineData("F", "C_Saved", "8", "Invalid")]
    [InlineData("P", "F_Saved", "8", "Final")]
    [InlineData("F", "P_Inserting", "7", "UserInserting")]
    public void CheckingAnApplicationNumberFindsItsDraft(string profile, string draft, string createdBy, string expected)
    {
        // The profile and draft go into the application number so each case writes its own file.
        // For example, the first row gives APP-MM_Saved and the file
        // KRA_APP-MM_Saved_COR0000001_M_Saved, created by user 7, the signed-in user, and expects
        // UserSaved. The same kind of draft in its Inserting state by user 8 expects Invalid.
        string appliNo = "APP-" + profile + draft;
        Write("KRA_" + appliNo + "_COR0000001_" + draft, new[] { "FormNo", "CreatedBy" }, new[] { "F-11", createdBy });
        var answer = new Browser(Page, "7", profile).Control("CbpAppliNo", "CheckAppliNoExist~" + appliNo, ("ComboCompany", "COR0000001"));
        Assert.Equal(expected, (string)answer["p"]["cpAppliNoCheck"]);
    }

    [Fact]
    public void GroupTypesAreListedOnce()
    {
        var answer = new Browser(Page).Control("ddlgrouptype", "GroupTypeBind");
        Assert.Equal("T", (string)answer["p"]["cpBind"]);
        // The answer must hold the value Family exactly once, with cpBind set to T.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches((string)answer["h"], "value=\"Family\""));
        Assert.Contains("value=\"Dealer\"", (string)answer["h"]);
    }

    [Fact]
    public void IpvCodesShowTheirNames()
    {
        var browser = new Browser(Page);
        Assert.Contains("value=\"Asha Rao\"", (string)browser.Control("CbpIpvBy", "BindIPVBy~UCC01")["h"]);
        Assert.Contains("value=\"Vikram Sen\"", (string)browser.Control("CbpCHIpvBy", "BindIPVCHBy~UCC02")["h"]);
        // An unknown code re-renders the panel with no option values at all.
        Assert.DoesNotContain("value=", (string)browser.Control("CbpIpvBy", "BindIPVBy~NOONE")["h"]);
    }

    [Theory]
    [InlineData("I", null, false, "cpDocumentCheckng", "F")]
    [InlineData("I", "12", false, "cpDocumentCheckng", "Less")]
    [InlineData("I", "122", false, "cpDocumentCheckng", "Exist")]
    [InlineData("I", "124", false, "cpDocumentCheckng", "Less")]
    [InlineData("I", "123", false, "cpImageChecked", "T")]
    [InlineData("N", "123", false, "cpPartnerCheckng", "F")]
    [InlineData("N", "123", true, "cpPartnerDocumentCheckng", "F")]
    [InlineData("N", "1235", true, "cpImageChecked", "T")]
    public void CheckingTheDocuments(string clientType, string documentTypes, bool partners, string key, string expected)
    {
        // The bool formats as True or False, so the second row uses DOC-I12False and the first,
        // with null types, DOC-IFalse with no records file.
        string appliNo = "DOC-" + clientType + documentTypes + partners;
        if (documentTypes != null)
            Write("KRADocRecords_" + appliNo + "_COR0000001_M", new[] { "ApplicableFor", "doc_documentTypeId" },
                documentTypes.Select(type => new[] { type == '5' ? "ContactPerson" : "Customer/Client", type.ToString() }).ToArray());
        // The partner file holds a single row, with FormNo F-12.
        if (partners) Write("KRAPartnerRecords_" + appliNo + "_COR0000001_M_Inserting", new[] { "FormNo" }, new[] { "F-12" });
        var answer = new Browser(Page).Control("CbpImage", "CheckImage", ("ComboCompany", "COR0000001"), ("TxtAppliNo", appliNo), ("RdoClntType", clientType));
        Assert.Equal(expected, (string)answer["p"][key]);
    }

    [Theory]
    [InlineData("N", "18", "17")]
    [InlineData("I", "17", "18")]
    public void AnnualIncomeRangesFollowTheClientType(string clientType, string listed, string left)
    {
        string html = (string)new Browser(Page).Control("ComboAnnualIncm", clientType)["h"];
        Assert.Contains("value=\"" + listed + "\"", html);
        Assert.DoesNotContain("value=\"" + left + "\"", html);
        Assert.DoesNotContain("value=\"14\"", html);
    }

    [Fact]
    public void AccountHolderTypesFollowTheClientType()
    {
        // __Page targets the page's own callback. Its answer is read as raw text through Callback
        // instead of being parsed like a control's answer.
        string html = new Browser(Page).Callback("__Page", "N");
        Assert.Contains("Partnership Firm", html);
        Assert.DoesNotContain("Sole Holder", html);
    }
}
