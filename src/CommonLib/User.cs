using System.Collections.Generic;

namespace SOLMEREN.B2I.CommonLib
{
    /// <summary>The signed-in user.</summary>
    public class User
    {
        public string UserID { get; set; }

        /// <summary>"01" head office, "02" province, "03" city, "04" and "05" branches.</summary>
        public string LevelID { get; set; }

        public string ProviceCode { get; set; }
        public string CityCode { get; set; }

        /// <summary>The branch numbers of the user's office, joined by ','.</summary>
        public string OrganCode { get; set; }

        public string OrganID { get; set; }
        public List<string> RightList { get; set; }
    }
}
