/*
 * Builds on DBEngine, using the connection string in the DBConnectionDefault app setting. It adds
 * helpers that splice their arguments straight into insert, update, delete and select text, and
 * return either row counts or the first row's values. It also clears the session when a page is
 * first loaded.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;

public class GenericMethod : DBEngine
{
    public enum WhichCall { MasterPrinciple }

    public GenericMethod()
        : base(ConfigurationManager.AppSettings["DBConnectionDefault"])
    {
    }

    // First load of a page: drop what other pages left in the session, keeping the sign-in's values and the names passed.
    public void PageInitializer(WhichCall Call, string[] CoreProcedure)
    {
        if (Call == WhichCall.MasterPrinciple)
        {
            List<string> Keep = new List<string>(CoreProcedure);
            Keep.Add("userid");
            Keep.Add("EntryProfileType");
            // Keys are gathered first and removed in a second loop, because removing them while
            // enumerating Session.Keys would change the collection being enumerated.
            List<string> Keys = new List<string>();
            foreach (string Key in HttpContext.Current.Session.Keys)
            {
                if (!Keep.Contains(Key)) Keys.Add(Key);
            }
            foreach (string Key in Keys)
            {
                HttpContext.Current.Session.Remove(Key);
            }
        }
    }

    // The first Count values of the first matching row, or { "n" } when no row matches.
    public string[] GetFieldValue1(string TableName, string FieldName, string WhereClause, int Count)
    {
        DataTable dt = GetDataTable(TableName, FieldName, WhereClause);
        if (dt.Rows.Count == 0)
        {
            return new string[] { "n" };
        }
        // Count must not exceed the number of selected columns. For example, FieldName "a,b" with
        // Count 3 reads dt.Rows[0][2] and throws. A database null becomes an empty string through
        // Convert.ToString.
        string[] Values = new string[Count];
        for (int i = 0; i < Count; i++)
        {
            Values[i] = Convert.ToString(dt.Rows[0][i]);
        }
        return Values;
    }

    public int Insert_Table(string TableName, string FieldName, string FieldValue)
    {
        // FieldValue goes in as raw SQL text, so string values must arrive already quoted and
        // comma-separated in FieldName's order.
        return ExecuteNonQuery("insert into " + TableName + " (" + FieldName + ") values (" + FieldValue + ")");
    }

    public int Update_Table(string TableName, string SetClause, string WhereClause)
    {
        // Returns how many rows changed, which is 0 when WhereClause matches no row.
        return ExecuteNonQuery("update " + TableName + " set " + SetClause + " where " + WhereClause);
    }

    public int Delete_Table(string TableName, string WhereClause)
    {
        return ExecuteNonQuery("delete from " + TableName + " where " + WhereClause);
    }
}
