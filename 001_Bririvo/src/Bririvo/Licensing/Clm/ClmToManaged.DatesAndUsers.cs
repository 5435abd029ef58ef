/*
 * Converts native dates and user records into managed values, giving null for a zero time or a
 * null record pointer.
 */
using System;

namespace Bririvo.Licensing.Clm
{
    internal sealed partial class ClmToManaged
    {
        // time_t (seconds since 1970, UTC) to DateTime; 0 means no date.
        internal static DateTime? ConvertDateTime(long time)
        {
            if (time == 0)
            {
                return null;
            }
            // For example, time 90 gives the epoch plus 90 seconds in UTC, which ToLocalTime then
            // moves into the machine's zone.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time).ToLocalTime();
        }

        internal static unsafe User ConvertUser(NativeUser* psrc)
        {
            if (psrc == null)
            {
                return null;
            }
            User dst = new User();
            dst.Name = psrc->Name != null ? new string(psrc->Name) : null;
            dst.Node = psrc->Node != null ? new string(psrc->Node) : null;
            dst.LicensesInUse = psrc->LicensesInUse;
            return dst;
        }

        internal static unsafe Users ConvertBorrowingUsers(NativeBorrowingUser* psrc, uint srcNum)
        {
            // The cast relies on NativeBorrowingUser matching NativeUser field for field.
            return ConvertUsers((NativeUser*)psrc, srcNum);
        }
    }
}
