using System;
using System.Data;
using DevExpress.Web.ASPxEditors;

public class AspxHelper
{
    // Fills the combo from the table and selects the item at SelectedIndex (none when null).
    public void Bind_Combo(ASPxComboBox Combo, DataTable dt, string TextField, string ValueField, int? SelectedIndex)
    {
        // Cleared first so that binding again, as a callback does, replaces the old items instead
        // of adding to them.
        Combo.Items.Clear();
        foreach (DataRow dr in dt.Rows)
        {
            Combo.Items.Add(new ListEditItem(Convert.ToString(dr[TextField]), dr[ValueField]));
        }
        Combo.SelectedIndex = SelectedIndex ?? -1;
    }
}
