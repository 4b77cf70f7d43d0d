/*
 * xUnit tests of the policy details window (Display) as it opens from the query screen's grid:
 * what it shows for a policy, saving an edit after a yes/no prompt, the edit right and the hour
 * rule, and offering pending edits on moving to another row or closing. Each test drives the
 * program through Desk, which starts the main window for a chosen user, and checks the result
 * against the database read directly through Db.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLMEREN.B2I;
using SOLMEREN.B2I.CommonLib;
using Xunit;

public class DisplayTests
{
    private static T Field<T>(Display details, string name)
    {
        return Desk.Field<T>(details, name);
    }

    /// <summary>
    /// Types the slip number into the query screen and runs the query, so the grid's row 0 is that
    /// policy when exactly one policy matches.
    /// </summary>
    private static Desk Showing(string slip, Desk desk)
    {
        desk.Get<TextBox>("tB_QIIDSLIPNO").Text = slip;
        desk.Click("btnQueryInform");
        return desk;
    }

    [Fact]
    public void Details_ShowPolicyCustomersAndLoanData()
    {
        using (Desk desk = Showing("P000000003", new Desk()))
        {
            // Read from the database so that the expected begin date, the day after IIDDATE,
            // follows whatever the seed data holds.
            string accepted = Db.Column("SELECT IIDDATE FROM IID WHERE IIDSLIPNO = 'P000000003'")[0];
            desk.Open(0, d =>
            {
                Assert.Equal("[0002]平安人寿", Field<TextBox>(d, "tB_IIDCORPNO").Text);
                Assert.Equal("[00202]平安福终身寿险", Field<TextBox>(d, "tB_IIDPRODNO").Text);
                Assert.Equal("有效", Field<ComboBox>(d, "cb_IIDSTATUS").Text);
                Assert.Equal("子女", Field<ComboBox>(d, "cb_IIDRELAT").Text);
                Assert.Equal(DateTime.ParseExact(accepted, "yyyyMMdd", null).AddDays(1).ToString("yyyyMMdd"),
                    Field<TextBox>(d, "tB_BEGINDATE").Text);
                Assert.Equal("北京市东城区003号", Field<TextBox>(d, "tB_ICMADDR1").Text);
                Assert.Equal("北京市西城区003号", Field<TextBox>(d, "tB_ICMADDR2").Text);
                Assert.Equal("DY000003", Field<TextBox>(d, "tB_IAIBARGAINNO1").Text);
                Assert.Equal("提醒", Field<ComboBox>(d, "cB_IAIRIMIND").Text);
            });
        }
    }

    [Fact]
    public void Save_StoresPolicyAndNewLoanRowAndLogsOnYesOnly()
    {
        // Removes the loan row so that the first Open below sees a policy without one, and the
        // save then has to add a new IAI row.
        Db.Execute("DELETE FROM IAI WHERE SLIPNO = 'P000000001'");
        string logs = Db.Column("SELECT COUNT(*) FROM OPERLOG")[0];
        // Ticks modulo 100000 make the agent number change from run to run, so a matching stored
        // value proves that this run's save wrote it.
        string agent = "S" + DateTime.Now.Ticks % 100000;
        using (Desk desk = Showing("P000000001", new Desk()))
        {
            // Without a loan row, showing the policy (with 满期提醒's default) is no edit.
            Assert.Empty(desk.Open(0, d => Assert.Equal("提醒", Field<ComboBox>(d, "cB_IAIRIMIND").Text), DialogResult.Yes));
            List<string> asked = null;
            desk.Open(0, d =>
            {
                Field<TextBox>(d, "tB_IIDAGENTNO").Text = agent;
                Field<TextBox>(d, "tB_IAIMANAGERNAME").Text = "李经理";
                asked = Desk.Run(Field<Button>(d, "btnSave").PerformClick, DialogResult.Yes);
            });
            Assert.Equal(new[] { "保单标志更改是否保存?", "保存成功！" }, asked);
            Assert.Equal(new[] { agent }, Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000001'"));
            Assert.Equal(new[] { "李经理" }, Db.Column("SELECT MANAGERNAME FROM IAI WHERE SLIPNO = 'P000000001'"));
            // Exactly one log row is added: the count taken before the Desk started, plus one.
            Assert.Equal(new[] { (int.Parse(logs) + 1).ToString() }, Db.Column("SELECT COUNT(*) FROM OPERLOG"));
            Assert.Equal(new[] { "修改了保单号为P000000001的保单信息" },
                Db.Column("SELECT CONTENT FROM OPERLOG ORDER BY LOGID DESC LIMIT 1"));

            desk.Open(0, d =>
            {
                Field<TextBox>(d, "tB_IIDAGENTNO").Text = "NOT-SAVED";
                // Answering No leaves both the database and the grid's row unchanged; Open's
                // default answer, No, also declines any save offered when the window closes.
                asked = Desk.Run(Field<Button>(d, "btnSave").PerformClick, DialogResult.No);
            });
            Assert.Equal(new[] { "保单标志更改是否保存?" }, asked);
            Assert.Equal(new[] { agent }, Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000001'"));
            Assert.Equal(new[] { agent }, desk.Column("IIDAGENTNO"));
        }
    }

    [Fact]
    public void Save_NeedsTheEditRightAndBelowHeadOfficeTheHoursOutsideEightToFive()
    {
        // A head-office user without RI_IID_EDIT finds the save button disabled.
        using (Desk desk = Showing("P000000001", new Desk("01", rights: "RI_OTHER")))
        {
            desk.Open(0, d => Assert.False(Field<Button>(d, "btnSave").Enabled));
        }
        string stored = Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000001'")[0];
        // Level 02 with province 11 is below head office, so the hour rule applies; Desk gives
        // this user RI_IID_EDIT by default.
        using (Desk desk = Showing("P000000001", new Desk("02", "11")))
        {
            // The same window, first opened after hours, then reopened within them.
            foreach (int hour in new[] { 20, 12 })
            {
                // The server's clock, as the query screen reads it, set to that hour.
                int offset = hour - DateTime.UtcNow.Hour;
                // Keeps the offset within -12..+13 hours: at 03:00 UTC, hour 20 gives 17, which
                // wraps to -7, and 03:00 minus 7 hours reads 20:00.
                offset = offset > 13 ? offset - 24 : offset < -12 ? offset + 24 : offset;
                // Goes through DataOperate's shared connection, the one the query screen reads the
                // server time on, as text such as "-07:00"; Db opens its own connections, which
                // keep the default zone.
                DataOperate.RunSql("SET time_zone = @p0", (offset < 0 ? "-" : "+") + Math.Abs(offset).ToString("00") + ":00");
                try
                {
                    List<string> asked = null;
                    List<string> onClose = desk.Open(0, d =>
                    {
                        Field<TextBox>(d, "tB_IIDAGENTNO").Text = "HOURS";
                        asked = Desk.Run(Field<Button>(d, "btnSave").PerformClick, DialogResult.No);
                    }, DialogResult.Yes);
                    // At 12 the first message is the refusal; at 20 it is the save prompt,
                    // answered No.
                    Assert.Equal(hour == 12 ? "在8:00至17:00之间不能进行设置！" : "保单标志更改是否保存?", asked[0]);
                    // Closing asks nothing either time, so neither the refused edit nor the
                    // declined one stays pending.
                    Assert.Empty(onClose);
                }
                finally
                {
                    // Restores the zone even when an assert fails, so later calls on the shared
                    // connection see the server's own time again.
                    DataOperate.RunSql("SET time_zone = DEFAULT");
                }
            }
        }
        // Neither hour stored HOURS.
        Assert.Equal(new[] { stored }, Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000001'"));
    }

    [Fact]
    public void PendingEdits_AreOfferedOnMovingToAnotherRowAndOnClosing()
    {
        using (Desk desk = new Desk())
        {
            desk.Get<TextBox>("tB_QIIDNAME").Text = "张伟";
            desk.Click("btnQueryInform");
            List<string> slips = desk.Column("IIDSLIPNO");
            List<string> onMove = null;
            string moved = "M" + DateTime.Now.Ticks % 100000;
            // The moved-to row's value is kept to show that the move did not write the pending
            // edit to it.
            List<string> other = Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000048'");
            List<string> onClose = desk.Open(slips.IndexOf("P000000024"), d =>
            {
                Field<TextBox>(d, "tB_IIDAGENTNO").Text = moved;
                // SetDispIndex moves the open window to another grid row; the pending edit on the
                // first row is offered for saving, and the prompt is answered Yes.
                onMove = Desk.Run(() => d.SetDispIndex(slips.IndexOf("P000000048"), "01", new List<string> { "RI_IID_EDIT" }), DialogResult.Yes);
                Assert.Equal("P000000048", Field<TextBox>(d, "tB_IIDSLIPNO").Text);
                // An edit left on the new row, so closing the window offers a save too, which
                // Open's default answer No declines.
                Field<TextBox>(d, "tB_IAIBARGAINNO2").Text = "CLOSED";
            });
            Assert.Equal(new[] { "保单标志更改是否保存?" }, onMove);
            Assert.Equal(new[] { "保单标志更改是否保存?" }, onClose);
            // The edit is stored for the row it was made on, not for the row moved to.
            Assert.Equal(new[] { moved }, Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000024'"));
            Assert.Equal(other, Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000048'"));
        }
    }
}
