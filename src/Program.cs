// The start and the main window. Sign-in is a service that is not rebuilt here: its stand-in,
// SignedInUser, reads the signed-in user from App.config's appSettings.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using SOLMEREN.B2I.CommonLib;

namespace SOLMEREN.B2I
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(SignedInUser()));
        }

        /// <summary>Stand-in for the sign-in service: the user set in App.config.</summary>
        static User SignedInUser()
        {
            var settings = ConfigurationManager.AppSettings;
            User user = new User();
            user.UserID = settings["UserID"];
            user.LevelID = settings["LevelID"];
            user.ProviceCode = settings["ProviceCode"];
            user.CityCode = settings["CityCode"];
            user.OrganCode = settings["OrganCode"];
            user.OrganID = settings["OrganID"];
            user.RightList = new List<string>(settings["RightList"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            return user;
        }
    }

    /// <summary>The main window: it opens the policy query screen for the user.</summary>
    public class MainForm : Form, IMainForm
    {
        public MainForm(User user)
        {
            Text = "银行保险业务";
            IsMdiContainer = true;
            ClientSize = new System.Drawing.Size(1000, 700);
            MenuStrip menu = new MenuStrip();
            menu.Items.Add("保存", null, delegate
            {
                IChildForm child = ActiveMdiChild as IChildForm;
                if (child != null)
                {
                    child.Save(null);
                }
            });
            MainMenuStrip = menu;
            Controls.Add(menu);

            InsuranceManaForm queryForm = new InsuranceManaForm(this, "", user, true);
            queryForm.MdiParent = this;
            queryForm.WindowState = FormWindowState.Maximized;
            queryForm.Show();
        }
    }
}
