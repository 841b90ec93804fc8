/*
 * Drives the intermediary page through Browser against the running site and its seeded data. It
 * covers opening the page, signing off, reloading both combos, and the grid's SaveProfession,
 * Edit, UpdateProfession and Delete callbacks. Each test checks the JSProperties an answer carries
 * and the grid rows it renders back.
 */
using Xunit;

public class CreateIntermediatoryTests
{
    const string Page = "KRA/Pages/KRA_CreateIntermediatory.aspx";

    /// <summary>
    /// These are the fields that the save and update callbacks post: company code, agency value and
    /// intermediary ID. The upload user is "UPL-" plus the ID, so INT-1003 gives UPL-INT-1003, as
    /// the saved row's last cell shows.
    /// </summary>
    static (string, string)[] Form(string company, string agency, string intermediary)
    {
        return new[] { ("CmbCompanyName", company), ("cmbAgency", agency), ("txtIntermediatoryID", intermediary), ("txtUploadUser", "UPL-" + intermediary) };
    }

    [Fact]
    public void OpeningListsCompaniesAgenciesAndSettings()
    {
        string html = new Browser(Page).Html;
        Assert.Matches("<option value=\"COR0000001\">\\s*Norta Securities", html);
        Assert.Matches("<option value=\"1\">\\s*CDSL Ventures\\[CVL\\]", html);
        Assert.Contains("<td>Brinelin Capital</td><td>DotEx International[DotEx]</td><td>INT-2002</td><td>UPL-2002</td>", html);
        Assert.Contains("Delete the setting of Brinelin Capital with DotEx International?", html);
        // The sign-off script is written only for a visitor with no signed-in user, as the next
        // test checks.
        Assert.DoesNotContain("SignOff();", html);
    }

    [Fact]
    public void WithoutASignedInUserNothingIsLoadedOrSaved()
    {
        // A null user skips SignIn.axd, so the page opens with no user in the session.
        var stranger = new Browser(Page, null);
        Assert.Contains("SignOff();", stranger.Html);
        Assert.DoesNotContain("Brinelin Capital", stranger.Html);
        Assert.DoesNotContain("Norta Securities", (string)stranger.Control("CmbCompanyName", "")["h"]);
        // This browser keeps the page's view state after its session ends, so its save callback
        // still runs but sets no cpinsert.
        var signedOff = new Browser(Page);
        signedOff.SignOff();
        Assert.Null(signedOff.Control("GvCredential", "SaveProfession", Form("COR0000001", "1", "INT-1001"))["p"]["cpinsert"]);
        // A freshly signed-in page shows that nothing was stored.
        Assert.DoesNotContain("INT-1001", new Browser(Page).Html);
    }

    [Fact]
    public void CombosReloadByCallback()
    {
        var browser = new Browser(Page);
        Assert.Matches("Select CompanyName[\\s\\S]*Vo Commodities", (string)browser.Control("CmbCompanyName", "")["h"]);
        Assert.Matches("Select Agency Name[\\s\\S]*NSDL Database Management\\[NDML\\]", (string)browser.Control("cmbAgency", "")["h"]);
    }

    [Fact]
    public void SaveInsertsANewPairAndRefusesAnExistingOne()
    {
        var browser = new Browser(Page);
        var saved = browser.Control("GvCredential", "SaveProfession", Form("COR0000001", "3", "INT-1003"));
        Assert.Equal("Success", (string)saved["p"]["cpinsert"]);
        Assert.Contains("<td>Norta Securities</td><td>NSDL Database Management[NDML]</td><td>INT-1003</td><td>UPL-INT-1003</td>", (string)saved["h"]);

        // COR0000002 with agency 2 is a stored pair, so the save answers cpExists. Because the
        // grid is not re-bound, the answer has no rendering.
        var refused = browser.Control("GvCredential", "SaveProfession", Form("COR0000002", "2", "INT-9999"));
        Assert.Equal("Exists", (string)refused["p"]["cpExists"]);
        Assert.Null(refused["p"]["cpinsert"]);
        Assert.Null(refused["h"]);
    }

    [Fact]
    public void EditHandsTheRowBack()
    {
        // The Edit parameter's tilde-separated fields come back unchanged after EditData, as
        // cpEdit.
        var edit = new Browser(Page).Control("GvCredential", "Edit~COR0000003~3~INT-3003~UPL-3003~2");
        Assert.Equal("EditData~COR0000003~3~INT-3003~UPL-3003~2", (string)edit["p"]["cpEdit"]);
    }

    [Fact]
    public void UpdateChangesTheRow()
    {
        var browser = new Browser(Page);
        var updated = browser.Control("GvCredential", "UpdateProfession~2", Form("COR0000003", "2", "INT-3333"));
        Assert.Equal("Success", (string)updated["p"]["cpUpdate"]);
        Assert.Contains("<td>Vo Commodities</td><td>DotEx International[DotEx]</td><td>INT-3333</td>", (string)updated["h"]);
        // The number after the tilde picks the stored row. Here 999 matches none, so cpUpdate is
        // the lower-case fail.
        Assert.Equal("fail", (string)browser.Control("GvCredential", "UpdateProfession~999", Form("COR0000003", "2", "INT-0"))["p"]["cpUpdate"]);
    }

    [Fact]
    public void DeleteRemovesTheRow()
    {
        var browser = new Browser(Page);
        var deleted = browser.Control("GvCredential", "Delete~3");
        Assert.Equal("Success", (string)deleted["p"]["cpDelete"]);
        Assert.DoesNotContain("INT-3001", (string)deleted["h"]);
        // Deleting a row that does not exist answers Fail with a capital F, unlike the update's
        // fail, and the assertions compare these strings exactly.
        Assert.Equal("Fail", (string)browser.Control("GvCredential", "Delete~999")["p"]["cpDelete"]);
    }
}
