using System.Data;
using System.Web;

public class GenericXML
{
    // Reads the DataSet XML file at a path relative to the current page.
    public DataSet ReadXml(string Path)
    {
        DataSet ds = new DataSet();
        // MapPath needs a current request. A "~/" path resolves from the site root, not from the
        // page.
        ds.ReadXml(HttpContext.Current.Server.MapPath(Path));
        return ds;
    }
}
