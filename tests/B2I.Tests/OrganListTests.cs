/*
 * Exercises the office selection dialog that the expiry tab opens, driving it through the Desk
 * harness. Choose opens the dialog, lets each test act on the form, and then presses submit so the
 * dialog closes with that state. The tests check three things: which level radio buttons are
 * enabled for given Desk arguments, how the chosen list reacts to add and remove, and which
 * OrganCondition strings and reportOrganLevelID the query screen holds afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SOLMEREN.B2I;
using SOLMEREN.B2I.CommonLib;
using Xunit;

public class OrganListTests
{
    /// <summary>Opens the office selection window from the expiry tab and hands it to choose.</summary>
    private static void Choose(Desk desk, Action<Form> choose)
    {
        // The callback runs while the dialog is open, and submit is pressed only after choose
        // returns, so the test's selections are complete before the form closes.
        desk.Click("btnOrganList1", onDialog: form =>
        {
            choose(form);
            Desk.Field<Button>(form, "btnSubmit").PerformClick();
        });
    }

    private static ListBox List(Form form, string name)
    {
        return Desk.Field<ListBox>(form, name);
    }

    private static string[] Names(ListBox list)
    {
        // Items are cast to OrganItem, so any other item type would throw InvalidCastException;
        // the array keeps list order, so assertions check order as well as content.
        return list.Items.Cast<OrganItem>().Select(o => o.OrganName).ToArray();
    }

    [Fact]
    public void LevelButtons_FollowTheUsersLevel()
    {
        using (Desk desk = new Desk("04", "11", "01", "110111,110112", "110110"))
        {
            Choose(desk, form =>
            {
                Assert.Equal(new[] { "东城营业部[1101]" }, Names(List(form, "listboxAllOrgan")));
                Assert.False(Desk.Field<RadioButton>(form, "radioButtonLowest").Enabled);
                Assert.True(Desk.Field<RadioButton>(form, "radioButtonLower").Enabled);
                Assert.True(Desk.Field<RadioButton>(form, "radioButtonAll").Enabled);
            });
        }
        // With these Desk arguments, lower and all are both disabled as well as lowest.
        using (Desk desk = new Desk("05", "11", "01", "110111", "110111"))
        {
            Choose(desk, form =>
            {
                Assert.False(Desk.Field<RadioButton>(form, "radioButtonLower").Enabled);
                Assert.False(Desk.Field<RadioButton>(form, "radioButtonAll").Enabled);
            });
        }
    }

    [Fact]
    public void ChosenList_AddsOnceKeepsOrderAndRemoves()
    {
        using (Desk desk = new Desk())
        {
            Choose(desk, form =>
            {
                ListBox all = List(form, "listboxAllOrgan");
                ListBox chosen = List(form, "listboxSelectedOrgan");
                Desk.Field<RadioButton>(form, "radioButtonLowest").Checked = true;
                Assert.Equal(new[] { "东城支行[1101]", "西城支行[1102]", "浦东支行[3101]" }, Names(all));

                // Index 2 (3101) is added first by double-click, then index 0 (1101) twice by
                // btnAdd, yet the result is 1101 then 3101 with no duplicate: the chosen list
                // follows the order of the full list and ignores repeats.
                all.SelectedIndex = 2;
                Desk.Call(form, "listboxAllOrgan_DoubleClick");
                // Clearing first ensures only index 0 is selected when btnAdd runs.
                all.ClearSelected();
                all.SelectedIndex = 0;
                Desk.Field<Button>(form, "btnAdd").PerformClick();
                Desk.Field<Button>(form, "btnAdd").PerformClick();
                Assert.Equal(new[] { "东城支行[1101]", "浦东支行[3101]" }, Names(chosen));

                chosen.SelectedIndex = 1;
                Desk.Field<Button>(form, "btnRemove").PerformClick();
                Assert.Equal(new[] { "东城支行[1101]" }, Names(chosen));

                // Remove-all empties the list even with an item selected, and index 0 of the full
                // list stays selected, so the next btnAdd re-adds 1101.
                Desk.Field<Button>(form, "btnAddAll").PerformClick();
                Assert.Equal(Names(all), Names(chosen));
                chosen.SelectedIndex = 2;
                Desk.Field<Button>(form, "btnRemoveAll").PerformClick();
                Assert.Empty(Names(chosen));
                Desk.Field<Button>(form, "btnAdd").PerformClick();
                Assert.Equal(new[] { "东城支行[1101]" }, Names(chosen));
            });
        }
    }

    [Fact]
    public void Closing_HandsBackOneConditionPerChosenOfficeAndTheLevel()
    {
        using (Desk desk = new Desk())
        {
            // With default arguments and every office chosen at the default level, the result is a
            // single match-all condition with level 0.
            Choose(desk, form => Desk.Field<Button>(form, "btnAddAll").PerformClick());
            Assert.Equal(" 1=1 ", desk.Query.OrganCondition.Single()[0]);
            Assert.Equal(0, desk.Query.reportOrganLevelID);

            // At the lower level each chosen office yields its own province condition, and the
            // level becomes 1.
            Choose(desk, form =>
            {
                Desk.Field<RadioButton>(form, "radioButtonLower").Checked = true;
                Desk.Field<Button>(form, "btnAddAll").PerformClick();
            });
            Assert.Equal(new[] { " IIDPROCOD='11' ", " IIDPROCOD='31' " }, desk.Query.OrganCondition.Select(c => c[0]));
            Assert.Equal(1, desk.Query.reportOrganLevelID);
        }
        // With these arguments at the all level there are four conditions: the city, one OR of
        // both branches, then each branch; level becomes 3. The exact spacing is part of the
        // expected strings.
        using (Desk desk = new Desk("03", "11", "01", "", "1101"))
        {
            Choose(desk, form =>
            {
                Desk.Field<RadioButton>(form, "radioButtonAll").Checked = true;
                Desk.Field<Button>(form, "btnAddAll").PerformClick();
            });
            Assert.Equal(new[]
            {
                " IIDPROCOD='11' AND IIDCITYNO='01' ",
                " IIDPROCOD='11' AND IIDCITYNO='01' AND(IIDBRNO='110111'  OR IIDBRNO='110112' )",
                " IIDPROCOD='11' AND IIDCITYNO='01' AND IIDBRNO='110111'",
                " IIDPROCOD='11' AND IIDCITYNO='01' AND IIDBRNO='110112'"
            }, desk.Query.OrganCondition.Select(c => c[0]));
            Assert.Equal(3, desk.Query.reportOrganLevelID);
        }
    }
}
