namespace SOLMEREN.B2I.CommonLib
{
    /// <summary>An office, as the office selection window lists it.</summary>
    public class OrganItem
    {
        public OrganItem(string OrganID, string OrganName, string OrganValue, string OrganLevel, int OrderID)
        {
            this.OrganID = OrganID;
            this.OrganName = OrganName;
            this.OrganValue = OrganValue;
            this.OrganLevel = OrganLevel;
            this.OrderID = OrderID;
        }

        public string OrganID { get; set; }
        public string OrganName { get; set; }

        /// <summary>Province, city and branch codes joined by '+'.</summary>
        public string OrganValue { get; set; }

        public string OrganLevel { get; set; }
        public int OrderID { get; set; }
    }
}
