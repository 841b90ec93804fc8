using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

// Talks to the site that ../start serves as a browser does: signs in, opens a page and sends its callbacks.
public class Browser
{
    /// <summary>
    /// The cookie container keeps the session cookie between calls, so the sign-in holds for later
    /// requests.
    /// </summary>
    readonly HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    readonly string Page;
    public readonly string Html;

    public Browser(string page, string userid = "7", string profile = "M")
    {
        Page = page;
        // With no user, the page is fetched directly and the session never signs in.
        Html = Client.GetStringAsync(userid == null ? page : "SignIn.axd?userid=" + userid + "&EntryProfileType=" + profile + "&ReturnUrl=/" + page).Result;
    }

    // Ends the session, as the sign-in does when it is asked for no user.
    public void SignOff()
    {
        Client.GetStringAsync("SignIn.axd").Wait();
    }

    // Posts the page's view state and event validation, the given form fields and the callback; returns what the callback answers,
    // less the event validation that may come before it.
    public string Callback(string target, string parameter, params (string, string)[] fields)
    {
        var form = new Dictionary<string, string> { ["__CALLBACKID"] = target, ["__CALLBACKPARAM"] = parameter };
        // Always taken from the opening page, so every callback posts that page's view state.
        foreach (Match field in Regex.Matches(Html, "id=\"(__VIEWSTATE|__EVENTVALIDATION)\" value=\"([^\"]*)\"")) form[field.Groups[1].Value] = field.Groups[2].Value;
        foreach (var (name, value) in fields) form[name] = value;
        string answer = Client.PostAsync(Page, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        // The answer starts with the event validation's length, a bar and the validation itself:
        // "3|abc{...}" yields "{...}".
        int bar = answer.IndexOf('|');
        return answer.Substring(bar + 1 + int.Parse(answer.Substring(0, bar)));
    }

    // The answer of a DevExpress control's callback: its JSProperties (p) and its new rendering (h).
    public JsonNode Control(string target, string parameter, params (string, string)[] fields)
    {
        return JsonNode.Parse(Callback(target, parameter, fields));
    }
}
