// Stand-in for the DevExpress ASP.NET controls, which no registry serves: only the members that the pages and their
// markup use, built on the ASP.NET controls and on ASP.NET's own client callbacks (ICallbackEventHandler).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxClasses
{
    public class CallbackEventArgsBase : EventArgs
    {
        public CallbackEventArgsBase(string parameter) { Parameter = parameter; }
        public string Parameter { get; private set; }
    }

    public delegate void CallbackEventHandlerBase(object source, CallbackEventArgsBase e);

    public class ClientSideEvents
    {
        public string EndCallback { get; set; }
    }

    // The client object of a control with a ClientInstanceName, and the answer to its callback:
    // the JSProperties and, where the control was re-bound, its new rendering.
    public static class ClientControl
    {
        // PerformCallback starts from a timeout: Mono's script runs a finished callback's handler again when that handler starts another callback.
        const string Script = @"function DxControl(id,uid,end){this.id=id;this.uid=uid;this.EndCallback=end;}
DxControl.prototype.GetElement=function(){return document.getElementById(this.id);};
DxControl.prototype.SetValue=function(v){this.GetElement().value=v==null?'':v;};
DxControl.prototype.PerformCallback=function(arg){var s=this;setTimeout(function(){__theFormPostData='';__theFormPostCollection=[];WebForm_InitCallback();WebForm_DoCallback(s.uid,arg,DxEndCallback,s,null,true);},0);};
function DxEndCallback(result,s){result=JSON.parse(result);if(result.h)s.GetElement().outerHTML=result.h;for(var k in result.p)s[k]=result.p[k];if(s.EndCallback)s.EndCallback(s,{});}";

        public static void Register(Control control, string name, ClientSideEvents events, string elementId)
        {
            if (string.IsNullOrEmpty(name)) return;
            ClientScriptManager cs = control.Page.ClientScript;
            cs.GetCallbackEventReference(control, "''", "DxEndCallback", "null");
            cs.RegisterClientScriptBlock(typeof(ClientControl), "DxControl", Script, true);
            cs.RegisterStartupScript(typeof(ClientControl), name, "window." + name + "=new DxControl('" + elementId + "','" + control.UniqueID + "'," + (events.EndCallback ?? "null") + ");", true);
        }

        public static string Result(Control control, Dictionary<string, object> properties, bool render)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            result["p"] = properties;
            if (render)
            {
                StringWriter writer = new StringWriter();
                control.RenderControl(new HtmlTextWriter(writer));
                result["h"] = writer.ToString();
            }
            return new JavaScriptSerializer().Serialize(result);
        }
    }

    // A control whose Callback event answers with its JSProperties and its new rendering: the combo box and the callback panel.
    public class CallbackControl : WebControl, ICallbackEventHandler
    {
        Dictionary<string, object> properties = new Dictionary<string, object>();
        ClientSideEvents events = new ClientSideEvents();

        public CallbackControl(HtmlTextWriterTag tag) : base(tag) { }
        public event CallbackEventHandlerBase Callback;
        public string ClientInstanceName { get; set; }
        public ClientSideEvents ClientSideEvents { get { return events; } }
        public Dictionary<string, object> JSProperties { get { return properties; } }

        void ICallbackEventHandler.RaiseCallbackEvent(string argument)
        {
            if (Callback != null) Callback(this, new CallbackEventArgsBase(argument));
        }

        string ICallbackEventHandler.GetCallbackResult() { return ClientControl.Result(this, properties, true); }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientControl.Register(this, ClientInstanceName, events, ClientID);
        }
    }
}

namespace DevExpress.Web.ASPxEditors
{
    public class ListEditItem
    {
        public ListEditItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; set; }
        public object Value { get; set; }
    }

    public class ListEditItemCollection : List<ListEditItem> { }

    // A select whose items live in view state; its Callback re-binds it and sends it back rendered.
    public class ASPxComboBox : CallbackControl, IPostBackDataHandler
    {
        ListEditItemCollection items = new ListEditItemCollection();

        public ASPxComboBox() : base(HtmlTextWriterTag.Select) { SelectedIndex = -1; }
        public ListEditItemCollection Items { get { return items; } }
        public int SelectedIndex { get; set; }
        public ListEditItem SelectedItem { get { return SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null; } }
        public object Value { get { return SelectedItem == null ? null : SelectedItem.Value; } }

        protected override void LoadViewState(object state)
        {
            object[] saved = (object[])state;
            base.LoadViewState(saved[0]);
            string[] texts = (string[])saved[1], values = (string[])saved[2];
            for (int i = 0; i < texts.Length; i++) items.Add(new ListEditItem(texts[i], values[i]));
            SelectedIndex = (int)saved[3];
        }

        protected override object SaveViewState()
        {
            List<string> texts = new List<string>(), values = new List<string>();
            foreach (ListEditItem item in items) { texts.Add(item.Text); values.Add(Convert.ToString(item.Value)); }
            return new object[] { base.SaveViewState(), texts.ToArray(), values.ToArray(), SelectedIndex };
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            SelectedIndex = items.FindIndex(delegate(ListEditItem item) { return Convert.ToString(item.Value) == posted; });
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(items[i].Value));
                if (i == SelectedIndex) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(items[i].Text);
                writer.RenderEndTag();
            }
        }
    }

    public class ASPxTextBox : TextBox { }
}

namespace DevExpress.Web.ASPxGridView
{
    public class ASPxGridViewCustomCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomCallbackEventArgs(string parameters) { Parameters = parameters; }
        public string Parameters { get; private set; }
    }

    public delegate void ASPxGridViewCustomCallbackEventHandler(object sender, ASPxGridViewCustomCallbackEventArgs e);

    public class GridViewDataTextColumn : TemplateField
    {
        public string Caption { get { return HeaderText; } set { HeaderText = value; } }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewRow))]
        public ITemplate DataItemTemplate { get { return ItemTemplate; } set { ItemTemplate = value; } }
    }

    // A GridView in a div that its CustomCallback can replace, once the callback has re-bound it.
    public class ASPxGridView : GridView, ICallbackEventHandler
    {
        Dictionary<string, object> properties = new Dictionary<string, object>();
        ClientSideEvents events = new ClientSideEvents();
        bool bound;

        public event ASPxGridViewCustomCallbackEventHandler CustomCallback;
        public string ClientInstanceName { get; set; }
        public ClientSideEvents ClientSideEvents { get { return events; } }
        public Dictionary<string, object> JSProperties { get { return properties; } }

        protected override void OnDataBound(EventArgs e)
        {
            base.OnDataBound(e);
            bound = true;
        }

        void ICallbackEventHandler.RaiseCallbackEvent(string argument)
        {
            if (CustomCallback != null) CustomCallback(this, new ASPxGridViewCustomCallbackEventArgs(argument));
        }

        /// <summary>
        /// This stub adds the grid's rendering to the answer only when a data bind ran during this
        /// request, so a callback that does not re-bind answers with no h. A DevExpress grid
        /// instead renders itself back after each CustomCallback.
        /// </summary>
        string ICallbackEventHandler.GetCallbackResult() { return ClientControl.Result(this, properties, bound); }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientControl.Register(this, ClientInstanceName, events, ClientID + "_D");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "_D\">");
            base.Render(writer);
            writer.Write("</div>");
        }
    }
}

namespace DevExpress.Web.ASPxCallbackPanel
{
    // A div that holds its child controls and sends them back rendered after its Callback.
    [ParseChildren(false), PersistChildren(true)]
    public class ASPxCallbackPanel : CallbackControl
    {
        public ASPxCallbackPanel() : base(HtmlTextWriterTag.Div) { }
    }
}
