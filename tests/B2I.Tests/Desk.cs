using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using SOLMEREN.B2I;
using SOLMEREN.B2I.CommonLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The started program for one test: the main window with the policy query screen, for a user
/// of the given level, driven as a user drives it (under Xvfb).
/// </summary>
sealed class Desk : IDisposable
{
    public readonly MainForm Main;
    public readonly InsuranceManaForm Query;

    public Desk(string level = "01", string province = "", string city = "", string branches = "",
        string organID = "0000", params string[] rights)
    {
        User user = new User
        {
            UserID = "tester", LevelID = level, ProviceCode = province, CityCode = city, OrganCode = branches,
            OrganID = organID, RightList = new List<string>(rights.Length == 0 ? new[] { "RI_IID_EDIT" } : rights)
        };
        Main = new MainForm(user);
        Main.Show();
        Query = (InsuranceManaForm)Main.MdiChildren[0];
    }

    public T Get<T>(string field)
    {
        return Field<T>(Query, field);
    }

    public DataGridView Grid
    {
        get { return Get<DataGridView>("dataGridView1"); }
    }

    /// <summary>The given column of every row the grid shows, in its order.</summary>
    public List<string> Column(string name)
    {
        return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>()
            .First(c => c.OwningColumn.DataPropertyName == name).Value.ToString()).ToList();
    }

    public string Count
    {
        get { return Get<Label>("labelSumRec").Text; }
    }

    /// <summary>Shows the tab that holds the button, then clicks it.</summary>
    public List<string> Click(string button, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
    {
        Button target = Get<Button>(button);
        TabPage page = target.Parent as TabPage;
        if (page != null)
        {
            Get<TabControl>("tabControl1").SelectedTab = page;
        }
        return Run(target.PerformClick, answer, onDialog);
    }

    /// <summary>Double-clicks the grid's row of that index, answering the details window with onDialog.</summary>
    public List<string> Open(int row, Action<Display> onDialog, DialogResult answer = DialogResult.No)
    {
        Grid.CurrentCell = Grid.Rows[row].Cells[0];
        return Run(() => Call(Query, "dataGridView1_DoubleClick"), answer, f =>
        {
            onDialog((Display)f);
            f.Close();
        });
    }

    public void Dispose()
    {
        Run(Main.Close, DialogResult.No);
        Main.Dispose();
        if (Display.DisplayRef != null)
        {
            Display.DisplayRef.Dispose();
        }
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static void Call(object owner, string handler)
    {
        owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(owner, new object[] { owner, EventArgs.Empty });
    }

    private static int depth;

    /// <summary>
    /// Runs the action. Each message box that opens meanwhile is answered and its text kept; each
    /// other dialog is handed once to onDialog, which closes it. One left open fails the call.
    /// Within onDialog, a Run of its own answers what its action opens.
    /// </summary>
    public static List<string> Run(Action action, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
    {
        int level = ++depth;
        List<string> texts = new List<string>();
        Dictionary<Form, DateTime> handled = new Dictionary<Form, DateTime>();
        Exception failure = null;
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            if (level != depth)
            {
                return;
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
            {
                if (handled.ContainsKey(form))
                {
                    if (DateTime.Now - handled[form] > TimeSpan.FromSeconds(10))
                    {
                        failure = failure ?? new Exception(form.Text + " was left open");
                        form.Close();
                    }
                    continue;
                }
                handled[form] = DateTime.MaxValue;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    texts.Add(Field<string>(form, "msgbox_text"));
                    form.DialogResult = answer;
                }
                else if (onDialog != null)
                {
                    // Outside the Tick, so that the timer still answers the message boxes it opens.
                    form.BeginInvoke((Action)delegate
                    {
                        try
                        {
                            onDialog(form);
                        }
                        catch (Exception e)
                        {
                            failure = failure ?? e;
                            form.Close();
                        }
                        handled[form] = DateTime.Now;
                    });
                }
            }
            foreach (Form form in handled.Keys.Where(f => !f.Visible).ToList())
            {
                handled.Remove(form);
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Dispose();
            depth--;
        }
        if (failure != null)
        {
            throw new Exception("in the dialog: " + failure.Message, failure);
        }
        return texts;
    }
}

/// <summary>Reads the database directly, for the expected answers.</summary>
static class Db
{
    public static List<string> Column(string sql, params object[] values)
    {
        using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["B2I"].ConnectionString))
        {
            connection.Open();
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            List<string> result = new List<string>();
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(reader.IsDBNull(0) ? null : reader.GetValue(0).ToString());
                }
            }
            return result;
        }
    }

    public static void Execute(string sql, params object[] values)
    {
        Column(sql, values);
    }

    public static string Count(string where, params object[] values)
    {
        return "共有 " + Column("SELECT COUNT(*) FROM IID WHERE " + where, values)[0] + " 条记录";
    }

    public static string Day(int offset)
    {
        return DateTime.Today.AddDays(offset).ToString("yyyyMMdd");
    }
}
