/*
 * String constants for table and column names, each holding exactly its own name as text, so SQL
 * and row lookups can name a table or column through a member instead of a bare string. Tablename
 * gathers the table names, and each other class gathers the columns of the table it shares its
 * name with.
 */
namespace SOLMEREN.B2I.CommonLib
{
    /// <summary>The names of the tables.</summary>
    public class Tablename
    {
        /// <summary>
        /// The constant Tablename.IID is only the text "IID", the table's name; the class IID below
        /// is a different member that holds that table's column names.
        /// </summary>
        public const string IID = "IID";
        public const string IAI = "IAI";
        public const string ICD = "ICD";
        public const string IPD = "IPD";
        public const string ICM = "ICM";
    }

    /// <summary>Policies.</summary>
    public class IID
    {
        public const string IIDCORPNO = "IIDCORPNO";
        public const string IIDPRODNO = "IIDPRODNO";
        public const string IIDSLIPNO = "IIDSLIPNO";
        public const string IIDPROCOD = "IIDPROCOD";
        public const string IIDCITYNO = "IIDCITYNO";
        /// <summary>
        /// The tests read IIDDATE as yyyyMMdd text and expect the details window's begin date to be
        /// the day after it.
        /// </summary>
        public const string IIDDATE = "IIDDATE";
        public const string IIDSIGNNO = "IIDSIGNNO";
        public const string IIDSTATUS = "IIDSTATUS";
        /// <summary>
        /// The columns ending in 1 and 2 hold two people on one policy, each by certificate type,
        /// certificate number and name; the tests expect the IIDRELAT combo box to show a
        /// relationship such as 子女.
        /// </summary>
        public const string IIDCERTYP1 = "IIDCERTYP1";
        public const string IIDCERNO1 = "IIDCERNO1";
        public const string IIDNAME1 = "IIDNAME1";
        public const string IIDRELAT = "IIDRELAT";
        public const string IIDCERTYP2 = "IIDCERTYP2";
        public const string IIDCERNO2 = "IIDCERNO2";
        public const string IIDNAME2 = "IIDNAME2";
        public const string IIDAMT = "IIDAMT";
        public const string IIDBILAMT = "IIDBILAMT";
        public const string IIDMOD = "IIDMOD";
        public const string IIDEXPDATE = "IIDEXPDATE";
        public const string IIDENDDATE = "IIDENDDATE";
        public const string IIDBRNO = "IIDBRNO";
        public const string IIDTLID = "IIDTLID";
        public const string IIDAGENTNO = "IIDAGENTNO";
        public const string IIDNUMS = "IIDNUMS";
    }

    /// <summary>Customers.</summary>
    public class ICM
    {
        /// <summary>
        /// ICM names a certificate by the same type and number pair that IID keeps twice, as
        /// IIDCERTYP1/IIDCERNO1 and IIDCERTYP2/IIDCERNO2, under another prefix.
        /// </summary>
        public const string ICMCERTYP = "ICMCERTYP";
        public const string ICMCERNO = "ICMCERNO";
        public const string ICMSEX = "ICMSEX";
        public const string ICMBTHDATE = "ICMBTHDATE";
        public const string ICMWKCODE = "ICMWKCODE";
        public const string ICMADDR1 = "ICMADDR1";
        public const string ICMPOSTCODE = "ICMPOSTCODE";
        public const string ICMTEL1 = "ICMTEL1";
        public const string ICMTEL2 = "ICMTEL2";
    }

    /// <summary>Loan data of a policy.</summary>
    public class IAI
    {
        /// <summary>
        /// Unlike the other column classes, these names carry no table prefix; the tests delete and
        /// read a policy's loan row by SLIPNO alone, given the value that IIDSLIPNO holds.
        /// </summary>
        public const string CORPNO = "CORPNO";
        public const string PRODUCTNO = "PRODUCTNO";
        public const string SLIPNO = "SLIPNO";
        public const string DOUSLIP = "DOUSLIP";
        public const string RIMIND = "RIMIND";
        public const string BARGAINNO1 = "BARGAINNO1";
        public const string BARGAINNO2 = "BARGAINNO2";
        public const string MANAGERNO = "MANAGERNO";
        public const string MANAGERNAME = "MANAGERNAME";
    }

    /// <summary>Insurance companies.</summary>
    public class ICD
    {
        public const string ICDCORPNAM = "ICDCORPNAM";
    }

    /// <summary>Products of the companies.</summary>
    public class IPD
    {
        public const string IPDNAME = "IPDNAME";
    }
}
