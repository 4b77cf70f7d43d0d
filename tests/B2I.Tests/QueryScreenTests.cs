/*
 * Drives the policy query screen through the Desk harness and checks results against counts run
 * directly on the IID table through Db. Each test builds a Desk, sets controls by name, and clicks
 * buttons. It then compares desk.Count or desk.Column with Db.Count or Db.Column using the same
 * filter. Click and Desk.Run return the texts of any message boxes raised, so validation is
 * asserted as string arrays. The tests cover the policy-data and expiry queries, user-level
 * scoping, company query checks, product lists, 100-row paging, export, office selection, the
 * details window and saving edits.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLMEREN.B2I;
using SOLMEREN.B2I.CommonLib;
using Xunit;

public class QueryScreenTests
{
    [Fact]
    public void Start_OpensTheQueryScreenWithAnEmptyGrid()
    {
        using (Desk desk = new Desk())
        {
            // On start the query screen is the main window's active MDI child.
            Assert.Same(desk.Query, desk.Main.ActiveMdiChild);
            Assert.Equal(0, desk.Grid.Rows.Count);
            Assert.Equal("共有 0 条记录", desk.Count);
        }
    }

    [Fact]
    public void QueryByPolicyData_MatchesNameCertificateAndPolicyNumber()
    {
        using (Desk desk = new Desk())
        {
            desk.Click("btnQueryInform");
            // desk.Count is compared directly with Db.Count, so both give the same count text
            // shown under the grid.
            Assert.Equal(Db.Count("1=1"), desk.Count);

            desk.Get<TextBox>("tB_QIIDNAME").Text = "张伟";
            desk.Click("btnQueryInform");
            Assert.Equal(Db.Count("IIDNAME1 = '张伟'"), desk.Count);
            Assert.All(desk.Column("IIDNAME1"), name => Assert.Equal("张伟", name));

            // The name filter is still set, so name and certificate together narrow the result to
            // one policy.
            desk.Get<TextBox>("tB_QIIDCERNO").Text = "110101198001010008";
            desk.Click("btnQueryInform");
            Assert.Equal(new[] { "P000000008" }, desk.Column("IIDSLIPNO"));

            // bB_QIIDNAME is a separate box from tB_QIIDNAME; with it and the slip number set,
            // only P000000005 matches.
            desk.Get<TextBox>("tB_QIIDNAME").Text = "";
            desk.Get<TextBox>("tB_QIIDCERNO").Text = "";
            desk.Get<TextBox>("bB_QIIDNAME").Text = "张小明";
            desk.Get<TextBox>("tB_QIIDSLIPNO").Text = "P000000005";
            desk.Click("btnQueryInform");
            Assert.Equal(new[] { "P000000005" }, desk.Column("IIDSLIPNO"));
        }
    }

    [Fact]
    public void UserLevel_LimitsWhatTheQuerySees()
    {
        // Two Desk arguments limit results to province 31, three add the city, and a fourth comma
        // list restricts branches with an IN filter that combines with the name.
        using (Desk desk = new Desk("02", "31"))
        {
            desk.Click("btnQueryInform");
            Assert.Equal(Db.Count("IIDPROCOD = '31'"), desk.Count);
        }
        using (Desk desk = new Desk("03", "11", "02"))
        {
            desk.Click("btnQueryInform");
            Assert.Equal(Db.Count("IIDPROCOD = '11' AND IIDCITYNO = '02'"), desk.Count);
        }
        using (Desk desk = new Desk("04", "11", "01", "110111,110112"))
        {
            desk.Get<TextBox>("tB_QIIDNAME").Text = "张伟";
            desk.Click("btnQueryInform");
            Assert.Equal(Db.Count("IIDNAME1 = '张伟' AND IIDBRNO IN ('110111', '110112')"), desk.Count);
        }
    }

    [Fact]
    public void ExpiryQuery_DueWithinDaysOrBetweenDates()
    {
        using (Desk desk = new Desk())
        {
            // One day only: an empty field counts as 0, and the company applies too.
            desk.Get<ComboBox>("cBComp1").SelectedIndex = 2;
            // The click writes "0" back into the empty day field.
            desk.Click("btnQueryEndDate");
            Assert.Equal("0", desk.Get<TextBox>("tB_QDay").Text);
            Assert.Equal(Db.Count("IIDENDDATE = @p0 AND IIDCORPNO = '0002'", Db.Day(0)), desk.Count);

            // Week mode spans today to seven days ahead; company index 2, product index 1 and
            // range index 4 give corporation 0002, product 00201 and amounts from 1000 up to but
            // not including 5000.
            desk.Get<RadioButton>("rBWeek").Checked = true;
            desk.Get<ComboBox>("cBComp1").SelectedIndex = 2;
            desk.Get<ComboBox>("cBProd1").SelectedIndex = 1;
            desk.Get<ComboBox>("cBRange1").SelectedIndex = 4;
            desk.Click("btnQueryEndDate");
            Assert.Equal(Db.Count("IIDENDDATE BETWEEN @p0 AND @p1 AND IIDCORPNO = '0002' AND IIDPRODNO = '00201' " +
                "AND IIDAMT >= 1000 AND IIDAMT < 5000", Db.Day(0), Db.Day(7)), desk.Count);

            desk.Get<RadioButton>("rBDate").Checked = true;
            desk.Get<TextBox>("tB_QDateS").Text = Db.Day(-10);
            desk.Get<TextBox>("tB_QDateE").Text = Db.Day(-3);
            // Company index 0 drops the company term, and the expected filter has no product term
            // either; range index 8 means amounts of 100000 and up.
            desk.Get<ComboBox>("cBComp1").SelectedIndex = 0;
            desk.Get<ComboBox>("cBRange1").SelectedIndex = 8;
            desk.Click("btnQueryEndDate");
            Assert.Equal(Db.Count("IIDENDDATE BETWEEN @p0 AND @p1 AND IIDAMT >= 100000", Db.Day(-10), Db.Day(-3)), desk.Count);
        }
    }

    [Fact]
    public void CompanyQuery_NeedsCompanyAndProductAndAValidSpan()
    {
        using (Desk desk = new Desk())
        {
            // Checks run in order: company, product, then date span; each click reports only the
            // first failure.
            Assert.Equal(new[] { "请选择公司！" }, desk.Click("btnQueryProd"));

            desk.Get<ComboBox>("cBComp").SelectedIndex = 1;
            Assert.Equal(new[] { "请选择险种！" }, desk.Click("btnQueryProd"));

            DateSpanUserControl span = desk.Get<DateSpanUserControl>("dateSpanUserControl6");
            desk.Get<ComboBox>("cBProd").SelectedIndex = 1;
            desk.Get<CheckBox>("checkBox1").Checked = true;
            // The span is set through its private pickers; a start one day after the end raises
            // the order message.
            Desk.Field<DateTimePicker>(span, "startPicker").Value = DateTime.Today;
            Desk.Field<DateTimePicker>(span, "endPicker").Value = DateTime.Today.AddDays(-1);
            Assert.Equal(new[] { "起始时间不应大于截止时间！" }, desk.Click("btnQueryProd"));

            Desk.Field<DateTimePicker>(span, "startPicker").Value = DateTime.Today.AddDays(-300);
            Desk.Field<DateTimePicker>(span, "endPicker").Value = DateTime.Today.AddDays(-200);
            // Bill mode index 1 and range index 1 match IIDRECFLG='1' and IIDAMT<100, and the span
            // filters IIDBEGDATE; a passing query raises no message.
            desk.Get<ComboBox>("cBbillMode").SelectedIndex = 1;
            desk.Get<ComboBox>("cBRange").SelectedIndex = 1;
            Assert.Empty(desk.Click("btnQueryProd"));
            Assert.Equal(Db.Count("IIDCORPNO = '0001' AND IIDPRODNO = '00101' AND IIDRECFLG = '1' AND IIDAMT < 100 " +
                "AND IIDBEGDATE BETWEEN @p0 AND @p1", Db.Day(-300), Db.Day(-200)), desk.Count);
            // Keeps the count comparison from passing with both sides zero.
            Assert.NotEqual("共有 0 条记录", desk.Count);
        }
    }

    [Fact]
    public void ChoosingACompany_FillsItsProducts()
    {
        using (Desk desk = new Desk())
        {
            ComboBox company = desk.Get<ComboBox>("cBComp");
            // Selecting by StrValue keeps the test independent of list order; the product list
            // starts with the all-products entry, followed by "[code]name" items.
            company.SelectedIndex = company.Items.Cast<ComboxDataItem>().ToList().FindIndex(i => i.StrValue == "0002");
            Assert.Equal(new[] { "全部险种", "[00201]鑫利两全保险", "[00202]平安福终身寿险" },
                desk.Get<ComboBox>("cBProd").Items.Cast<object>().Select(i => i.ToString()));
        }
    }

    [Fact]
    public void Paging_ShowsEachPageInKeyOrder()
    {
        // This order matches the grid's paging order. Pages round up, e.g. 250 rows give
        // (250+99)/100 = 3, and at least three are needed so that pages-2 is a real page.
        var keys = Db.Column("SELECT IIDSLIPNO FROM IID ORDER BY IIDCORPNO, IIDPRODNO, IIDSLIPNO, IIDPROCOD");
        int pages = (keys.Count + 99) / 100;
        Assert.True(pages >= 3);
        using (Desk desk = new Desk())
        {
            desk.Click("btnQueryInform");
            Assert.Equal(pages.ToString(), desk.Get<TextBox>("tBPageCount").Text);
            // Checks both the page number box and that exactly that 100-key slice is shown.
            Action<int> shows = page =>
            {
                Assert.Equal(page.ToString(), desk.Get<TextBox>("tBPageNum").Text);
                Assert.Equal(keys.Skip((page - 1) * 100).Take(100), desk.Column("IIDSLIPNO"));
            };
            shows(1);
            desk.Click("btnNextPage");
            shows(2);
            desk.Click("btnLastPage");
            shows(pages);
            desk.Click("btnPrevPage");
            shows(pages - 1);
            desk.Click("btnPrevPage");
            shows(pages - 2);
            desk.Click("btnNextPage");
            shows(pages - 1);
            desk.Click("btnFirstPage");
            shows(1);
        }
    }

    [Fact]
    public void Save_WritesTheWholeResultAsAnHtmlTable()
    {
        using (Desk desk = new Desk())
        {
            desk.Click("btnQueryInform");
            desk.Click("btnNextPage");
            // Read from page 2, the HTML still holds all 250 rows, counted by their row tag, so it
            // covers the whole result and not the current page.
            string html = desk.Query.GetHtmlString();
            Assert.Equal(250, html.Split(new[] { "<tr height=19" }, StringSplitOptions.None).Length - 1);
            Assert.Contains(">P000000250</td>", html);
        }
    }

    [Fact]
    public void SaveResult_WritesTheVisibleColumnsUnderTheirHeadings()
    {
        string file = Path.GetTempFileName();
        using (Desk desk = new Desk())
        {
            desk.Get<TextBox>("tB_QIIDSLIPNO").Text = "P000000007";
            desk.Click("btnQueryInform");
            // Desk.Run captures the message shown while saving.
            Assert.Equal(new[] { "保存成功" }, Desk.Run(() => desk.Query.SaveResult(file)));

            string[] lines = File.ReadAllLines(file);
            // One heading line and one data line, tab-separated, with only visible columns in
            // collection order.
            Assert.Equal(2, lines.Length);
            string[] headings = lines[0].Split('\t');
            string[] cells = lines[1].Split('\t');
            DataGridViewColumn[] visible = desk.Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToArray();
            Assert.Equal(visible.Select(c => c.HeaderText), headings);
            Assert.Equal(visible.Select(c => desk.Grid.Rows[0].Cells[c.Index].Value.ToString()), cells);
        }
        File.Delete(file);
    }

    [Fact]
    public void OfficeSelection_NarrowsTheExpiryQuery()
    {
        using (Desk desk = new Desk())
        {
            desk.Click("btnOrganList1", onDialog: form =>
            {
                Desk.Field<RadioButton>(form, "radioButtonLowest").Checked = true;
                ListBox offices = Desk.Field<ListBox>(form, "listboxAllOrgan");
                offices.SelectedIndex = offices.Items.Cast<OrganItem>().ToList().FindIndex(o => o.OrganID == "1101");
                Desk.Field<Button>(form, "btnAdd").PerformClick();
                Desk.Field<Button>(form, "btnSubmit").PerformClick();
            });
            // Choosing office 1101 at the lowest level sets level 2; the month query then filters
            // province 11 and city 01 from today to one month ahead.
            Assert.Equal(2, desk.Query.reportOrganLevelID);
            desk.Get<RadioButton>("rBMonth").Checked = true;
            desk.Click("btnQueryEndDate");
            Assert.Equal(Db.Count("IIDENDDATE BETWEEN @p0 AND @p1 AND IIDPROCOD = '11' AND IIDCITYNO = '01'",
                Db.Day(0), DateTime.Today.AddMonths(1).ToString("yyyyMMdd")), desk.Count);
        }
    }

    [Fact]
    public void DoubleClick_OpensTheClickedPolicyOnEveryPageAndAfterANewQuery()
    {
        using (Desk desk = new Desk())
        {
            desk.Click("btnQueryInform");
            desk.Click("btnLastPage");
            string shown = null;
            // Open takes a row index on the current page; row 3 of the last page must show that
            // row's slip, not row 3 of the whole result.
            desk.Open(3, d => shown = Desk.Field<TextBox>(d, "tB_IIDSLIPNO").Text);
            Assert.Equal(desk.Column("IIDSLIPNO")[3], shown);

            desk.Click("btnPrevPage");
            desk.Open(5, d => shown = Desk.Field<TextBox>(d, "tB_IIDSLIPNO").Text);
            Assert.Equal(desk.Column("IIDSLIPNO")[5], shown);

            // A new query reuses the same details window instance instead of creating another.
            Display first = Display.DisplayRef;
            desk.Get<TextBox>("tB_QIIDSLIPNO").Text = "P000000042";
            desk.Click("btnQueryInform");
            desk.Open(0, d => shown = Desk.Field<TextBox>(d, "tB_IIDSLIPNO").Text);
            Assert.Same(first, Display.DisplayRef);
            Assert.Equal("P000000042", shown);
        }
    }

    [Fact]
    public void MainWindowSave_OffersTheDetailsEditsAndClosingTheScreenClosesTheDetails()
    {
        using (Desk desk = new Desk())
        {
            desk.Get<TextBox>("tB_QIIDSLIPNO").Text = "P000000003";
            desk.Click("btnQueryInform");
            desk.Open(0, d => { });
            Display details = Display.DisplayRef;
            // A tick-based value differs between runs, so an earlier run's stored value cannot
            // satisfy the database check.
            string agent = "M" + DateTime.Now.Ticks % 100000;
            Desk.Field<TextBox>(details, "tB_IIDAGENTNO").Text = agent;
            // The main menu's save item asks a yes/no question about the details edits; answering
            // Yes writes them to IID.
            Assert.Equal(new[] { "保单标志更改是否保存?" }, Desk.Run(desk.Main.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "保存").PerformClick, DialogResult.Yes));
            Assert.Equal(new[] { agent }, Db.Column("SELECT IIDAGENTNO FROM IID WHERE IIDSLIPNO = 'P000000003'"));

            // Closing the query screen disposes the open details window even when its question is
            // answered No.
            Desk.Run(desk.Query.Close, DialogResult.No);
            Assert.True(details.IsDisposed);
        }
    }
}
