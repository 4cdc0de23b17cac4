/*
 * Holds a reporting year, quarter, file type and file location as public fields, with an empty
 * constructor.
 */
using System;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// Summary description for TaxTypeData.
	/// </summary>
    public class TaxTypeData
    {
        #region Fields
        public int ReportingYear;
        public int ReportingQuarter;
        public String FileType;
        public String FileLocation;
		#endregion

		#region Constructors

        public TaxTypeData()
        {
        }

		#endregion
    }
}
