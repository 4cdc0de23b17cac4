/*
 * Gives derived totalers quarter date helpers and a lookup that reads an optional decimal from an
 * employee record, falling back to 0 when the key is missing.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP {
    public abstract class EFPTotaler {
        protected DateTime GetFirstDayOfQuarter ( DateTime date ) {
            while ( date.Month % 3 != 1 ) date = date.AddMonths ( -1 );
            return new DateTime ( date.Year , date.Month , 1 );
        }

        protected DateTime GetLastDayOfQuarter ( DateTime date ) {
            // For August the quarter is 3 and the end month is 9, so the result is 30 September of
            // the same year.
            int endOfQuarterMonth = GetQuarter ( date.Month ) * 3;
            return new DateTime ( date.Year , endOfQuarterMonth , DateTime.DaysInMonth ( date.Year , endOfQuarterMonth ) );
        }

        protected int GetQuarter ( int month ) {
            return ( month - 1 ) / 3 + 1;
        }

        protected decimal GetOptionalDecimalField ( Dictionary<string , object> employee , string field ) {
            decimal retVal = 0.0M;
            // A key that is present must hold a boxed decimal, or the cast throws.
            if ( employee.ContainsKey ( field ) ) retVal = ( decimal ) employee [ field ];
            return retVal;
        }
    }
}
