using System.Windows.Forms;

namespace SOLMEREN.B2I.CommonLib
{
    /// <summary>A screen that the main window opens for the signed-in user.</summary>
    public class ChildForm : Form
    {
        protected User user;

        public ChildForm()
        {
        }

        public ChildForm(IMainForm iMainForm, string nodeID, User user, bool IsNew)
        {
            this.user = user;
        }

        public User User
        {
            get { return user; }
        }

        public string TabText { get; set; }
    }

    /// <summary>The main window.</summary>
    public interface IMainForm
    {
    }

    /// <summary>A screen whose pending edits the main window's save command stores.</summary>
    public interface IChildForm
    {
        int Save(object item);
    }
}
